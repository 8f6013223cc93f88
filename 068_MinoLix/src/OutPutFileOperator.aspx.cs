/*
 * Exports the current module's grid data as a downloadable file. Each load rebuilds the
 * split-scheme radio buttons from the row-split configuration for the module's function code. It
 * also rebuilds the DataSet to export, taken from session XML or fetched by GUID. On postback,
 * Button1_ServerClick acts on the chosen option. Excel streams an .xls built cell by cell, and
 * HTML opens a separate page for the same GUID. The text option exports a split dataset as Excel
 * when a split scheme is ticked, and writes comma-separated text otherwise. Column headings use
 * the caption configured for the module's view where one exists.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using FlexCel.XlsAdapter;
using FlexCel.Core;
using System.Collections.Generic;
using Mirono.DEO.Typed;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using System.Xml.Xsl;
using System.Xml;
using MinoLix.Util.Xml;

public partial class AlviNo_OtherModule_OutPutFile_OutPutFileOperator : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    protected RadioButton rbExcel;
    protected RadioButton rbHtml;
    protected RadioButton rbText;
    protected HtmlGenericControl SplitOutExcel;
    protected HtmlButton cmcExport;
    protected HtmlForm form1;

    /// <summary>
    /// Rebuilt on every load by GetOutputDataDS. The export methods read only Tables[0], and the
    /// text branch may replace it with a split copy before exporting.
    /// </summary>
    public DataSet outPutDataSet;
    public string titleText;
    public string outputType;
    public string closeText = "关闭";
    public string closeTitle;
    public string enterText = "确定";
    /// <summary>
    /// IDs of the split schemes whose radio buttons were built in this request; the click handler
    /// walks this list to find the checked one.
    /// </summary>
    public List<string> splitSchemeIDList = new List<string>();

    #region 利于VS开发使用，可以不使用Session对象的代理属性
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GUID = GUID;
        if (!Page.IsPostBack)
        {
            //初始化语言
            InitializationLanguage();
        }
        //调用拆分导出配置方法
        OutExcelSplitConfig(EMModuleInfo.FunCode);
        // Like the split radio buttons built just above, the DataSet is rebuilt on every request,
        // postbacks included. The dynamically added radios must exist again before the click
        // handler runs, or FindControl cannot find them and their posted checked state is lost.
        outPutDataSet = GetOutputDataDS();
    }

    /// <summary>
    /// 多语言处理
    /// </summary>
    protected void InitializationLanguage()
    {
        // Each GetEMLanguageRef call takes a code and two ref strings, and the first one is used
        // as the caption afterwards. LanguageRef is shared by all calls and is read back only for
        // the export button's title attribute and closeTitle.
        string LanguageRef = "";
        string DefaultLanguageRef = "";

        //引用语言
        GetEMLanguageRef(502, ref titleText, ref LanguageRef); //标题
        GetEMLanguageRef(503, ref outputType, ref LanguageRef); //导出类型
        DefaultLanguageRef = "导出2003版EXCEL";
        rbExcel.Text = DefaultLanguageRef;
        DefaultLanguageRef = "导出HTML网页文件";
        GetEMLanguageRef(507, ref DefaultLanguageRef, ref LanguageRef);
        rbHtml.Text = DefaultLanguageRef;
        DefaultLanguageRef = "导出文本文件";
        GetEMLanguageRef(510, ref DefaultLanguageRef, ref LanguageRef);
        rbText.Text = DefaultLanguageRef;
        
        GetEMLanguageRef(100, ref enterText, ref LanguageRef); //按钮文本
        cmcExport.Attributes["title"] = LanguageRef;

        GetEMLanguageRef(124, ref closeText, ref LanguageRef);
        closeTitle = LanguageRef;
    }

    /// <summary>
    /// 输出Excel按行拆分方案配置
    /// </summary>
    /// <param name="funCode"></param>
    public void OutExcelSplitConfig(int funCode)
    {
        // One table row per split scheme configured for the function code; an empty result leaves
        // the container holding an empty table.
        DataSet ds = new DatasetRowSpliterDAO().GetDatasetRowSpliterConfig(funCode);
        int n = 0;
        HtmlGenericControl splitTable = new HtmlGenericControl();
        splitTable.TagName = "table";
        splitTable.Style.Add("width", " 100%");
        splitTable.Style.Add("height", " 100%");
        foreach (DataRow item in ds.Tables[0].Rows)
        {
            // A null project name falls back to a fixed placeholder caption.
            string projectName = item["ProjectName"] == DBNull.Value ? "未定义" : item["ProjectName"].ToString();
            HtmlGenericControl schemeRow = new HtmlGenericControl();
            schemeRow.TagName = "tr";
            schemeRow.Style.Add("display", "block"); //解决位置显示问题
            HtmlGenericControl schemeData = new HtmlGenericControl();
            schemeData.TagName = "td";
            RadioButton rd = new RadioButton();
            // Button1_ServerClick looks up the radio with FindControl using SplitRadio plus the
            // scheme ID, so this pattern must stay in step on both sides.
            rd.ID = "SplitRadio" + item["ID"].ToString();
            // A shared group name makes the radios mutually exclusive, so at most one scheme can
            // be checked.
            rd.GroupName = "a";
            rd.Text = projectName;
            rd.Attributes.Add("Name", item["ID"].ToString());
            schemeData.Controls.Add(rd);
            schemeRow.Controls.Add(schemeData);
            splitTable.Controls.Add(schemeRow);
            n += 1;
            splitSchemeIDList.Add(item["ID"].ToString());
        }
        SplitOutExcel.Controls.Add(splitTable);
    }
    /// <summary>
    /// 获取输出的数据集DataSet
    /// </summary>
    /// <returns></returns>
    public DataSet GetOutputDataDS()
    {
        DataSet ds = new DataSet();
        // Session XML takes priority: if it contains a DataXml node, the first one's inner XML
        // becomes the DataSet and the grid is not fetched.
        XmlDocument xml = this.SessionXml;
        if (XmlOperator.GetNodeList(xml, "DataXml").Count > 0)
        {
            ds = DSXmlConvertor.GetDSFromXml(XmlOperator.GetNodeList(xml, "DataXml").Item(0).InnerXml);
        }
        else
        {
            int rowCount = 0;
            MinoLix.EMDBDControl.EMDBOperateDController DBController = new MinoLix.EMDBDControl.EMDBOperateDController();
            string columnCaption = null;
            string columnType = null;
            string refXml;
            // Otherwise the grid data is fetched by this page's GUID. Only the XML result is used;
            // the row count, captions and column types are discarded.
            DBController.getGridData(GUID, -100, out rowCount, out columnCaption, out refXml, out columnType);
            ds = DSXmlConvertor.GetDSFromXml(refXml);
        }
        return ds;
    }

    #region 导出EXCEL
    /// <summary>
    /// 导出文件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_ServerClick(object sender, EventArgs e)
    {
        string LanguageRef = "导入Excel";
        string DefaultLanguageRef = "导入Excel";
        GetEMLanguageRef(936, ref LanguageRef, ref DefaultLanguageRef);

        #region 分组定义
        //分组，导出功能
        StringBuilder groupName = new StringBuilder("");
        //输出数据的文件
        StringBuilder groupValue = new StringBuilder("");
        #endregion

        //导出Excel
        if (rbExcel.Checked == true)
        {
            //导出xls格式的文档
            ExportExcel(false);
            // Response.End stops page processing here, so the close-window script at the end is
            // not written after a file download.
            Response.Close();
            Response.End();
        }
        //导出HTML
        else if (rbHtml.Checked == true)
        {
            // The HTML export is not streamed here. Instead a script opens
            // OutPutFileHTMLOperator.aspx in a new window, passing this page's GUID in the query
            // string.
            string strCloseWindow = "<script language='javascript'>" +
                "window.open(\"OutPutFileHTMLOperator.aspx?GUID=" + GUID + "\",'','')" +
                "</script>";
            Response.Write(strCloseWindow);
        }
        //文本
        else
        {
            // The text option checks the split schemes first. If a checked radio is found, the
            // data is split by that scheme and exported as Excel instead. Plain text export runs
            // only when no scheme is checked.
            foreach (string item in splitSchemeIDList)
            {
                // An exception for one scheme ID, such as a failed int.Parse, is swallowed and the
                // loop continues with the next ID.
                try
                {
                    var rt = (RadioButton)SplitOutExcel.FindControl("SplitRadio" + item); 
                    if (rt != null && rt.Checked)
                    { 
                        DataSet dsr = new DatasetRowSpliterDAO().GetDatasetRowSpliterConfigByID(int.Parse(item));
                        DataRow rowConfig;
                        if (!DataSetUtil.IsNullOrEmpty(dsr) && !DataSetUtil.IsEmptyRows(dsr))
                        {  
                            rowConfig = dsr.Tables[0].Rows[0]; 
                        }
                        else {
                            // A checked scheme whose configuration row is missing ends the handler
                            // without writing any file or script.
                            return;
                        }
                        outPutDataSet=new DatasetRowSpliter().SplitDatasetRowByConfig(outPutDataSet, rowConfig);
                        ExportExcel(false);
                        Response.Close();
                        Response.End();
                    }
                }
                catch (Exception)
                {

                }
            }
            // groupName and groupValue are still empty here; ExportText uses them as its header
            // and row buffers.
            ExportText(groupName, groupValue);
            Response.Close();
            Response.End();
        }
        // Only the HTML branch normally reaches this, since the other branches end the response.
        string strCloseHandler = "<script language='javascript'>" +
              "window.close();" +
              "</script>";
        Response.Write(strCloseHandler);
    }
   
    #region 导出Excel
    /// <summary>
    /// Builds a one-sheet workbook from outPutDataSet.Tables[0] and streams it through
    /// ResponseToFile. Sheet row 1 holds the header captions, data row i goes to sheet row i + 2,
    /// and column j goes to sheet column j + 1. Passing true would produce .xlsx instead of .xls.
    /// </summary>
    private void ExportExcel(bool isExcel2007)
    {
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = Application;
        // Read through the Application-backed cache; these entries map a view name and a field
        // name to a display caption.
        EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewList = dataCache.SysBaseViewFindConfig;
        //用于获取配置精确度
        MinoLix.EMData.SysEMGlobalConfig SysEMGlobalConfi = (MinoLix.EMData.SysEMGlobalConfig)dataCache.SysEMGlobalConfig.Items[0];
        string viewName = EMModuleInfo.ViewName;


        XlsFile Xls = new XlsFile(true);//导出对象
        Xls.NewFile(1);
        TFlxFormat fmtHeader = Xls.GetDefaultFormat;
        fmtHeader.FillPattern.Pattern = TFlxPatternStyle.Solid;
        fmtHeader.FillPattern.BgColor = System.Drawing.Color.White;

        // With a solid fill the foreground color is the one shown. Header cells therefore come out
        // gray with white Times New Roman text, centered, with a thin light-gray left border.
        fmtHeader.FillPattern.FgColor = System.Drawing.Color.FromArgb(111, 111, 111);
        fmtHeader.HAlignment = THFlxAlignment.center;
        fmtHeader.Borders.Left.Style = TFlxBorderStyle.Thin;
        fmtHeader.Borders.Left.Color = System.Drawing.Color.LightGray;
        fmtHeader.Font.Name = "Times New Roman";
        fmtHeader.Font.Color = System.Drawing.Color.White;
        int formatHeader = Xls.AddFormat(fmtHeader);

        #region 导出数据至Excel文件

        DataTable dt = outPutDataSet.Tables[0];
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                // Headers are written while the first data row is handled, so a table with no rows
                // yields a workbook with no header either.
                if (i == 0)
                {
                    //查看是否有对应数据，有则将字段名改成中文名，无则直接输出字段名
                    MinoLix.EMData.SysBaseViewFindConfig chineseConfig = 
                        baseViewList.FindFirst(new string[]{"ViewName","FieleName"},new object[]{viewName,outPutDataSet.Tables[0].Columns[j].ToString() });
                    if (chineseConfig == null)
                    {
                        Xls.SetCellValue(i + 1, j + 1, dt.Columns[j].ColumnName, formatHeader);
                    }
                    else {
                        Xls.SetCellValue(i + 1, j + 1, chineseConfig.Chinese, formatHeader);
                    }
                }
                // Date columns are written as text. A value at exactly 00:00:00 keeps only its
                // short date, while one at 14:30:00 keeps the full date and time. Values that do
                // not parse are written as their plain string.
                if (dt.Columns[j].DataType == typeof(DateTime))
                {
                    DateTime dt1;
                    if (DateTime.TryParse(dt.Rows[i][j].EMToString(), out dt1))
                    {
                        if (dt1.Hour == 0 && dt1.Minute == 0 && dt1.Second == 0)
                        {
                            Xls.SetCellValue(i + 2, j + 1, dt1.ToShortDateString());
                        }
                        else { Xls.SetCellValue(i + 2, j + 1, dt1.ToString()); }
                    }
                    else { Xls.SetCellValue(i + 2, j + 1, dt.Rows[i][j].ToString()); }
                }
                else if (dt.Columns[j].DataType == typeof(decimal))
                {
                    //对通过XML结构传递的decimal类型小数精确度进行操作
                    Xls.SetCellValue(i + 2, j + 1, StripDecimal(dt.Rows[i][j].ToString(), SysEMGlobalConfi.DecimalAccuracy));
                }
                else
                {
                    Xls.SetCellValue(i + 2, j + 1, dt.Rows[i][j].ToString());
                }
                // Autofit runs on the last data row, when each column holds all its values. With a
                // single row, this happens in the same pass that writes the header.
                if (i == (outPutDataSet.Tables[0].Rows.Count - 1))
                {
                    Xls.AutofitCol(j + 1, false, 1f);
                }

            }
        }
        #endregion
        ResponseToFile(isExcel2007, Xls);
    }

    /// <summary>
    /// 去除小数点后无用位数，否则截取位数   
    /// </summary>
    /// <param name="decimalStr">需要截取的数字</param>
    /// <param name="count">小数位数</param>
    /// <returns></returns>
    private string StripDecimal(string decimalStr, int count)
    {
        // Uses the fixed-point format with count places and parses in the current culture. This
        // pads as well as cuts: with count 3, "1.5" becomes "1.500", and with count 2, "3.14159"
        // becomes "3.14". Text that does not parse, including the empty string from a null cell,
        // is returned unchanged.
        string str = null;
        decimal returnDeci;
        if (decimal.TryParse(decimalStr, out returnDeci))
        {
            str = returnDeci.ToString("F" + count.ToString());
        }
        else { str = decimalStr; }
        return str;
    }
    /// <summary>
    /// 页面输出Excel
    /// </summary>
    /// <param name="isExcel2007"></param>
    /// <param name="Xls"></param>
    private void ResponseToFile(bool isExcel2007, XlsFile Xls)
    {
        // The workbook is saved to memory first so its byte length can be sent as Content-Length.
        using (MemoryStream objmemstream = new MemoryStream())
        {
            if (isExcel2007)//2007
            {
                Xls.Save(objmemstream, TFileFormats.Xlsx);
                objmemstream.Position = 0;
                // Clearing drops whatever was already buffered for the page, so the download holds
                // only the workbook bytes.
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment;filename=gridData.xlsx");
                Response.AddHeader("Content-Length", objmemstream.Length.ToString());
            }
            else//2003
            {
                Xls.Save(objmemstream);
                objmemstream.Position = 0;
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment;filename=gridData.xls");
                Response.AddHeader("Content-Length", objmemstream.Length.ToString());

            }
            Response.ContentType = "application/excel";
            Response.BinaryWrite(objmemstream.ToArray());
            // Ending the response keeps the rest of the page from being rendered into the
            // download.
            Response.End();
        }
    }
    #endregion
    #region 分组操作内容
    /// <summary>
    /// Writes outPutDataSet.Tables[0] as comma-separated text in the system default encoding: a
    /// header line of captions, then one line per row. The two builders serve as scratch buffers,
    /// and callers pass them in empty.
    /// </summary>
    private void ExportText(StringBuilder columnsName, StringBuilder columnsContent)
    {
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = Application;
        EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewList = dataCache.SysBaseViewFindConfig;
        string viewName = EMModuleInfo.ViewName;

        Response.Clear();
        Response.ContentEncoding = System.Text.Encoding.Default;
        Response.Buffer = true;
        Response.AppendHeader("Content-Disposition",
           "attachment;FileName=AspGridView.txt");
        for (int j = 0; j < outPutDataSet.Tables[0].Columns.Count; j++)
        {
            //判断是否有配置翻译
            MinoLix.EMData.SysBaseViewFindConfig chineseConfig =
                        baseViewList.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { viewName, outPutDataSet.Tables[0].Columns[j].ToString() });
            if (chineseConfig==null)
            {
                columnsName.Append(this.outPutDataSet.Tables[0].Columns[j].ColumnName.ToString());
            }
            else {
                columnsName.Append(chineseConfig.Chinese);
            }
            columnsName.Append(",");
        }
        //去掉多余的“，”
        columnsName.Remove(columnsName.Length - 1, 1);
        // After the trailing comma is trimmed, three columns A, B and C give the header line
        // A,B,C.
        Response.Write(columnsName.ToString());

        for (int i = 0; i < outPutDataSet.Tables[0].Rows.Count; i++)
        {
            columnsContent.Remove(0, columnsContent.Length);
            for (int j = 0; j < outPutDataSet.Tables[0].Columns.Count; j++)
            {
                // Empty values are written as empty fields, so every row has as many fields as
                // the header.
                columnsContent.Append(outPutDataSet.Tables[0].Rows[i][j].ToString() + ",");

            }
            //去掉多余的“，”
            columnsContent.Remove(columnsContent.Length - 1, 1);
            // The line break is written before each row, so the output ends without a trailing
            // newline.
            Response.Write("\r\n" + columnsContent.ToString());
        }
        Response.Flush();
    }


    /// <summary>
    /// Streams outPutDataSet.Tables[0] as an HTML table download with a gray header row. It returns
    /// the last cell's text as written, or an empty string when there are no cells.
    /// </summary>
    private string ExportHtml()
    {
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = Application;
        EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewList = dataCache.SysBaseViewFindConfig;
        string viewName = EMModuleInfo.ViewName;

        string tableTemp = "";
        Response.Clear();
        Response.ContentEncoding = System.Text.Encoding.Default;
        Response.Buffer = true;
        Response.ContentType = "application/html";
        Response.AppendHeader("Content-Disposition",
                               "attachment;FileName=AspGridView.html");
        Response.Write("<table border='1' cellpadding='0' cellspacing='0' style='font-size:13px'>");
        Response.Write("<tr style='background-color:#808080; color:white'>");
        for (int j = 0; j < this.outPutDataSet.Tables[0].Columns.Count; j++)
        {
            Response.Write("<td nowrap='nowrap'>");
            //判断是否有配置翻译
            MinoLix.EMData.SysBaseViewFindConfig chineseConfig =
                        baseViewList.FindFirst(new string[] { "ViewName", "FieleName" }, new object[] { viewName, outPutDataSet.Tables[0].Columns[j].ToString() });
            if (chineseConfig == null)
            {
                Response.Write("&nbsp;&nbsp;&nbsp" + this.outPutDataSet.Tables[0].Columns[j].ColumnName + "&nbsp;&nbsp;&nbsp");
            }
            else
            {
                Response.Write("&nbsp;&nbsp;&nbsp" + chineseConfig.Chinese + "&nbsp;&nbsp;&nbsp");
            }
            Response.Write("</td>");
        }
        Response.Write("</tr>");

        for (int i = 0; i < outPutDataSet.Tables[0].Rows.Count; i++)
        {
            Response.Write("<tr>");
            for (int j = 0; j < outPutDataSet.Tables[0].Columns.Count; j++)
            {

                // Null or empty cells become a non-breaking space so the bordered cell still
                // renders; other values are HTML-encoded before writing.
                if (DBNull.Value == outPutDataSet.Tables[0].Rows[i][j] || string.IsNullOrEmpty(outPutDataSet.Tables[0].Rows[i][j].ToString()))
                {
                    tableTemp = "&nbsp;";
                }
                else
                {
                    tableTemp = HttpUtility.HtmlEncode(outPutDataSet.Tables[0].Rows[i][j].ToString());
                }
                Response.Write("<td nowrap='nowrap'>");
                Response.Write(tableTemp + "&nbsp;&nbsp;</td>");
            }
            Response.Write("</tr>");
        }
        Response.Write("</table>");
        Response.Flush();
        return tableTemp;
    }
    #endregion
    #endregion
}
