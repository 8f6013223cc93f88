/*
 * Builds the HTML for a field-permission configuration page for one post and one function module.
 * For each of three restricted field categories (not visible, not modifiable, not renewable) it
 * renders a titled widget with preview, config and collapse icons. Page_Load reads sizes and IDs
 * from XmlParam, points the client cache at Application, localizes the error text and then calls
 * CeatContentDiv. CeatContentDiv looks the module up by FunID and chooses the main-only builder or
 * the master-detail builder. Both builders fetch XML from the application server, convert it to
 * DataSets and build the markup in a StringBuilder whose final text is stored in ShowHtml.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.EMData;
using MinoLix.ZalvoTra;

public partial class WebPage_UserAndRoleManager_ConfigPopedomIfrm : EMSessionPage
{

    public int FunID; //模块功能ID
    public string PostID; //岗位ID
    public int IfrmWidth; //iframe 的宽度
    public int IfrmHeight;
    public string StrTable;
    /*
     * 用于保存从应用服务器传过来的数据
     */
    string MainDataXml; 
    /// <summary>
    /// Both XML strings are filled as out parameters of GetFieldPopedomData.
    /// </summary>
    string DetailDataXml;

    string errMsg;
    /// <summary>
    /// Default alert text: Page_Load replaces it with language entry 103, and both builders show it
    /// when the server call fails.
    /// </summary>
    string Err = "系统出错，请联系系统管理员！";

    //控件上的标题部分的内容
    public string MainTableDisplay = "主表不可见字段";
    public string MainTableUnEdit = "主表不可修改字段";
    public string MainTableUnRecruit = "主表不可补充字段";
    public string DeatilTableDisplay = "不可见字段";
    public string DeatilTableUnEdit = "不可修改字段";
    public string DeatilTableUnRecruit = "不可补充字段";

    public string ShowHtml = ""; //最终生成的 Html页面，用于配置控件。

    /// <summary>
    /// Used as the title attributes of the collapse, preview and config icons in each widget.
    /// </summary>
    public string StrHide = "隐藏";
    public string StrShow = "显示";
    public string StrPreview = "预览";
    public string StrConfig = "配置";

    private AccessROServer serverAcc = new AccessROServer();
    /// <summary>
    /// Its lookups depend on DataCacheContainer, which Page_Load sets before CeatContentDiv runs.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This must come before CeatContentDiv, because the module and detail-table lookups read
        // the cache from this container.
        clientCache.DataCacheContainer = Application;
        //主模块Iframe模块的大小
        IfrmWidth = int.Parse(XmlParam.GetParamValue("IFrmW"));
        IfrmHeight = int.Parse(XmlParam.GetParamValue("IFrmH"));
        FunID = int.Parse(XmlParam.GetParamValue("FunId"));
        PostID = XmlParam.GetParamValue("PostId");
        // The post and function IDs are copied into hidden fields so they go back to the server
        // with the form.
        HidPostID.Value = PostID;
        HidFunID.Value = XmlParam.GetParamValue("FunId");
        GetEMLanguageRef(103, ref Err, ref Err);
        HidGUID.Value = GUID;

        CeatContentDiv();
    }

    /// <summary>
    /// The first cached module whose FunctionID equals FunID decides which builder fills ShowHtml.
    /// </summary>
    public void CeatContentDiv()
    {
        SysModuleList module = this.clientCache.SysModuleList.FindFirst("FunctionID", FunID);
        string StrInputMode = module.InputMode;
        switch (StrInputMode)
        {
            // Only this exact input-mode text, meaning master-detail, adds the detail-table
            // widgets; any other value builds the main widgets alone.
            case "主从模式":
                {
                    CreatMainAndDeatilTable();
                    break;
                }
            default:
                CreatMainTable();
                break;
        }
    }

    /// <summary>
    /// Emits the three main-table widgets and then three widgets for each detail table, all into
    /// one StringBuilder.
    /// </summary>
    public void CreatMainAndDeatilTable()
    {
        DataSet ds = new DataSet();
        DataSet dsd = new DataSet();
        StringBuilder stb = new StringBuilder();

        // The three arrays are parallel: index 0 is the invisible list, 1 the unmodifiable list
        // and 2 the non-renewable list. The column name at each index is also passed to the client
        // ShowPreview and ShowConfig handlers.
        string[] TitleVariat = new string[] { "NoVisibleFieldList", "NoModifyFieldList", "NoRenewFieldList" };
        string[] MainTable = new string[] { MainTableDisplay, MainTableUnEdit, MainTableUnRecruit };
        string[] DeatilTable = new string[] { DeatilTableDisplay, DeatilTableUnEdit, DeatilTableUnRecruit };

        // When the call fails, only an alert script is written and ShowHtml stays empty.
        if (!serverAcc.GetUserAndRoleManager().GetFieldPopedomData(PostID, FunID, out MainDataXml, out DetailDataXml, out errMsg))
        { Response.Write("<script>alert(\"" + Err + "\")</script>"); }
        else
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MainDataXml);
            dsd = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DetailDataXml);
            // Each pass emits one widget sized from the iframe: IfrmWidth 600 gives a 578px title
            // bar, 480px title text and 573px content boxes, which are 50px tall here.
            for (int i = 0; i < 3; i++)
            {
                //主表的操作
                stb.Append("<div class=\"emWidget\"><div class=\"emWidgetTitle\" style=\"width: " + (IfrmWidth - 22) + "px;\"><div class=\"emWidgetTitleTxt\" style=\"width: " + (IfrmWidth - 120) + "px;\">" + MainTable[i] + ":</div><div style=\"float:left;margin-left:10px; \" id=\"previewDivMain" + i + "\" title=" + StrPreview + " onclick=\"ShowPreview('" + TitleVariat[i] + "','','Main')\" class=\" ui-icon ui-icon-image \" ></div><div style=\"float:left;margin-left:10px;\" id=\"configDivMain" + i + "\" title=" + StrConfig + " onclick=\"ShowConfig('" + TitleVariat[i] + "','','Main')\" class=\" ui-icon ui-icon-wrench \" ></div><div style=\"float:left;margin-left:10px;\" id=\"shrinkDivMain" + i + "\" showstate=\"showstate\" onclick=\"shrinkDiv(this)\" title=" + StrHide + " class=\" ui-icon ui-icon-circle-triangle-n \" ></div></div><div class=\"emWidgetContent\" style=\"width: " + (IfrmWidth - 27) + "px;\"><div  style=\"width: " + (IfrmWidth - 27) + "px;  height:50px; background-color: White; overflow: auto;\">");

                // An empty DataSet and an empty field list both show the same not-configured text.
                if (DataSetUtil.IsEmptyRows(ds)) stb.Append("没有配置");
                else
                {
                    // Field lists are always read from the first row of the first table.
                    string StrFieldNames = ds.Tables[0].Rows[0][TitleVariat[i]].ToString();
                    if (StrFieldNames == "") stb.Append("没有配置"); else
                    {
                        StringBuilder stb1 = new StringBuilder();
                        // The stored value is a comma-separated list of fields, laid out three
                        // cells per row.
                        string[] StrFields = StrFieldNames.Split(',');
                        stb1.Append("<table  cellpadding=\"0\" cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse;width:100%;\"><tr>");
                        for (int j = 0; j < StrFields.Length; j++)
                        {
                            stb1.Append("<td style=\"width:30%;\">" + StrFields[j] + "</td>");
                            // After every third cell the row is closed and a new one is opened.
                            if ((j + 1) % 3 == 0) stb1.Append("</tr><tr>");
                            if (j == StrFields.Length - 1 && (j + 1) % 3 != 0)
                            {
                                // Pads the last row to three cells: with 4 fields, j is 3, (j+1)%3
                                // is 1 and fillcount is 2.
                                int fillcount = 3 - (j + 1) % 3;
                                for (int k = 0; k < fillcount; k++)
                                {
                                    stb1.Append("<td style=\"width:30%;\"></td>");
                                    if (k == fillcount - 1)
                                        stb1.Append("</tr><tr>");
                                }
                            }

                        }
                        // Every path above ends the last row with "</tr><tr>", so dropping the
                        // final four characters removes the dangling "<tr>"; with 3 fields the
                        // markup ends in "c</td></tr>".
                        stb1.Remove(stb1.Length - 4, 4);
                        stb1.Append("</table>");
                        stb.Append(stb1.ToString());
                    }
                }
                stb.Append(" </div></div></div>");
                ShowHtml = stb.ToString();
            }

            //往stb中继续写子表的字段权限
            EMSysModuleDetailConfig[] itemArrayDetailConfig = clientCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", FunID);
            for (int k = 0; k < itemArrayDetailConfig.Length; k++)
            {
                // Detail widgets put the detail table's name in the title and pass its
                // DetailTableGNID to the preview and config calls.
                for (int j = 0; j < 3; j++)
                {
                    //子表的操作
                    stb.Append("<div class=\"emWidget\"><div class=\"emWidgetTitle\" style=\"width: " + (IfrmWidth - 22) + "px;\"><div class=\"emWidgetTitleTxt\" style=\"width: " + (IfrmWidth - 120) + "px;\">" + itemArrayDetailConfig[k].DetailTableName + DeatilTable[j] + ":</div><div style=\"float:left;margin-left:10px; \" id=\"previewDivMain" + k + j + "\" title=" + StrPreview + " onclick=\"ShowPreview('" + TitleVariat[j] + "','" + itemArrayDetailConfig[k].DetailTableGNID + "','Detail')\" class=\" ui-icon ui-icon-image \" ></div><div style=\"float:left;margin-left:10px;\" id=\"configDivMain" + j + "\" title=" + StrConfig + " onclick=\"ShowConfig('" + TitleVariat[j] + "','" + itemArrayDetailConfig[k].DetailTableGNID + "','Deatil')\" class=\" ui-icon ui-icon-wrench \" ></div><div style=\"float:left;margin-left:10px;\" id=\"shrinkDivDetail" + j + "\" showstate=\"showstate\" onclick=\"shrinkDiv(this)\" title=" + StrHide + " class=\" ui-icon ui-icon-circle-triangle-n \" ></div></div><div class=\"emWidgetContent\" style=\"width: " + (IfrmWidth - 27) + "px;\"><div  style=\"width: " + (IfrmWidth - 27) + "px;  height:50px; background-color: White; overflow: auto;\">");

                    // each detail table reads its own row, the one of its DetailTableGNID
                    DataRow[] detailRows = DataSetUtil.IsEmptyRows(dsd) ? new DataRow[0] : dsd.Tables[0].Select("DetailTableGNID=" + itemArrayDetailConfig[k].DetailTableGNID);
                    // Only the first matching row is used, and when no row matches the
                    // not-configured text is shown.
                    if (detailRows.Length == 0) stb.Append("没有配置");
                    else
                    {
                        string StrFieldNames = detailRows[0][TitleVariat[j]].ToString();
                        if (StrFieldNames == "") stb.Append("没有配置"); else
                        {
                            // Uses the same three-per-row layout, padding and removal of the
                            // trailing "<tr>" as the main widgets.
                            StringBuilder stb1 = new StringBuilder();
                            string[] StrFields = StrFieldNames.Split(',');
                            stb1.Append("<table  cellpadding=\"0\" cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse;width:100%;\"><tr>");
                            for (int n = 0; n < StrFields.Length; n++)
                            {
                                stb1.Append("<td style=\"width:30%;\">" + StrFields[n] + "</td>");
                                if ((n + 1) % 3 == 0) stb1.Append("</tr><tr>");
                                if (n == StrFields.Length - 1 && (n + 1) % 3 != 0)
                                {
                                    int fillcount = 3 - (n + 1) % 3;
                                    for (int t = 0; t < fillcount; t++)
                                    {
                                        stb1.Append("<td style=\"width:30%;\"></td>");
                                        if (t == fillcount - 1)
                                            stb1.Append("</tr><tr>");
                                    }
                                }

                            }
                            stb1.Remove(stb1.Length - 4, 4);
                            stb1.Append("</table>");
                            stb.Append(stb1.ToString());
                        }
                    }
                    stb.Append(" </div></div></div>");
                    ShowHtml = stb.ToString();
                }
            }


            // This final assignment holds every main and detail widget; the assignments inside the
            // loops are overwritten.
            ShowHtml = stb.ToString();
        }
    }

    /// <summary>
    /// Emits the same three main-table widgets as CreatMainAndDeatilTable, but with 100px-tall
    /// content boxes, and it never reads DetailDataXml.
    /// </summary>
    public void CreatMainTable()
    {
        DataSet ds = new DataSet();
        StringBuilder stb = new StringBuilder();


        string[] TitleVariat = new string[] { "NoVisibleFieldList", "NoModifyFieldList", "NoRenewFieldList" };
        string[] MainTable = new string[] { MainTableDisplay, MainTableUnEdit, MainTableUnRecruit };

        // When the server call fails, the page only gets the alert script and ShowHtml keeps its
        // previous value.
        if (!serverAcc.GetUserAndRoleManager().GetFieldPopedomData(PostID, FunID, out MainDataXml, out DetailDataXml, out errMsg))
        { Response.Write("<script>alert(\"" + Err + "\")</script>"); }
        else
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(MainDataXml);

            for (int i = 0; i < 3; i++)
            {
                //主表的操作
                stb.Append("<div class=\"emWidget\"><div class=\"emWidgetTitle\" style=\"width: " + (IfrmWidth - 22) + "px;\"><div class=\"emWidgetTitleTxt\" style=\"width: " + (IfrmWidth - 120) + "px;\">" + MainTable[i] + ":</div><div style=\"float:left;margin-left:10px; \" id=\"previewDivMain" + i + "\" title=" + StrPreview + " onclick=\"ShowPreview('" + TitleVariat[i] + "','','Main')\" class=\" ui-icon ui-icon-image \" ></div><div style=\"float:left;margin-left:10px;\" id=\"configDivMain" + i + "\" title=" + StrConfig + " onclick=\"ShowConfig('" + TitleVariat[i] + "','','Main')\" class=\" ui-icon ui-icon-wrench \" ></div><div style=\"float:left;margin-left:10px;\" id=\"shrinkDivMain" + i + "\" onclick=\"shrinkDiv(this)\" showstate=\"showstate\" title=" + StrHide + " class=\" ui-icon ui-icon-circle-triangle-n \" ></div></div><div class=\"emWidgetContent\" style=\"width: " + (IfrmWidth - 27) + "px;\"><div  style=\"width: " + (IfrmWidth - 27) + "px;  height:100px; background-color: White; overflow: auto;\">");

                if (DataSetUtil.IsEmptyRows(ds)) stb.Append("没有配置");
                else
                {
                    // Only the first row of the first table supplies the field lists.
                    string StrFieldNames = ds.Tables[0].Rows[0][TitleVariat[i]].ToString();
                    if (StrFieldNames == "") stb.Append("没有配置"); else
                    {
                        StringBuilder stb1 = new StringBuilder();
                        string[] StrFields = StrFieldNames.Split(',');
                        stb1.Append("<table  cellpadding=\"0\" cellspacing=\"0\" border=\"1\" style=\"border-collapse:collapse; width:100%;\"><tr>");
                        for (int j = 0; j < StrFields.Length; j++)
                        {
                            stb1.Append("<td style=\"width:30%;\">" + StrFields[j] + "</td>");
                            if ((j + 1) % 3 == 0) stb1.Append("</tr><tr>");
                            // For the last field, padding fills the row to three cells, so 5
                            // fields get one empty cell.
                            if (j == StrFields.Length - 1 && (j + 1) % 3 != 0)
                            {
                                int fillcount = 3 - (j + 1) % 3;
                                for (int k = 0; k < fillcount; k++)
                                {
                                    stb1.Append("<td style=\"width:30%;\"></td>");
                                    if (k == fillcount - 1)
                                        stb1.Append("</tr><tr>");
                                }
                            }

                        }
                        // Removes the "<tr>" left open after the last "</tr>" before the table is
                        // closed.
                        stb1.Remove(stb1.Length - 4, 4);
                        stb1.Append("</table>");
                        stb.Append(stb1.ToString());
                    }
                }
                stb.Append(" </div></div></div>");
                // ShowHtml is refreshed after each widget, so once the loop ends it holds all
                // three.
                ShowHtml = stb.ToString();

            }
        }
    }
}
