/*
 * Code-behind for a page that shows one post's field-level restriction for one function as a grid
 * of checkboxes. Page_Load reads FunID, PostID, OperationType, keyVal and DetailGUID from
 * XmlParam, copies them into hidden fields and looks up the function in the application-wide
 * module cache. It then calls initializeField, which fills ConfigStr with the comma-separated
 * field names stored for the chosen column, before initializeControl, which builds one checkbox
 * per schema column and checks those named in ConfigStr. OperationType "Main" works on the
 * function itself; any other value uses DetailGUID as a detail table number in both methods.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.Javascript;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using MinoLix.LoginLogic;
using EMDataCache;

public partial class WebPage_UserAndRoleManager_EditFiledAttributePage : EMSessionPage
{
    public string PostID;
    public string FunID;
    public string DataField;
    public string SearchType;
    /// <summary>
    /// Comma-separated names of the currently restricted columns; stays empty unless
    /// initializeField succeeds, in which case no box starts checked.
    /// </summary>
    public string ConfigStr = "";
    string Err = "系统出错，请联系系统管理员！";
    public string StrSave = "保存";
    public string StrClose = "关闭";
    public string DetailGUID;
    public string FunName = "";
    public string ConfigField = "";
    private AccessROServer serverAcc = new AccessROServer();
    /// <summary>
    /// Its DataCacheContainer is set to Application at load, so lookups read the cache held for the
    /// whole application.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    /// <summary>
    /// Cached module row for FunID; initializeControl uses its DataViewName, and the main branch of
    /// initializeField its FunctionName.
    /// </summary>
    private SysModuleList funList;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        clientCache.DataCacheContainer = Application;
        FunID = XmlParam.GetParamValue("FunID");
        PostID = XmlParam.GetParamValue("PostID");
        SearchType = XmlParam.GetParamValue("OperationType");
        DataField = XmlParam.GetParamValue("keyVal");
        DetailGUID = XmlParam.GetParamValue("DetailGUID");
        HidOperationField.Value = DataField;
        HidFunID.Value = FunID;
        HidPostID.Value = PostID;
        HidDeatilGUID.Value = DetailGUID;
        HidSearchType.Value = SearchType;
        GetEMLanguageRef(103, ref  Err, ref Err);
        GetEMLanguageRef(101, ref  StrSave, ref StrSave);
        GetEMLanguageRef(124, ref  StrClose, ref StrClose);
        funList = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(FunID));
        // Maps keyVal to a label in ConfigField; keyVal is also the column read in
        // initializeField, and any value other than the three listed leaves the label empty.
        switch (DataField)
        {
            case "NoVisibleFieldList":
                ConfigField = "不可见";
                break;
            case "NoModifyFieldList":
                ConfigField = "不可修改";
                break;
            case "NoRenewFieldList":
                ConfigField = "不可补充";
                break;
            default:
                break;
        }
        // Order matters: initializeControl splits ConfigStr, which initializeField sets.
        initializeField();
        initializeControl();
    }
    public void initializeControl()
    {
        string viewName = funList.DataViewName;
        bool blSuccess = false;

        string strDataSetXml;
        string strMsg;
        if (SearchType == "Main")
        {
            // The schema is fetched by function number or, for a detail, by DetailGUID parsed as
            // an integer; only its column list is used, one checkbox per column.
            blSuccess = serverAcc.GetUserAndRoleManager().GetFiledPopedomSchemaXml(int.Parse(FunID), out strDataSetXml, out strMsg);
        }
        else
        {
            blSuccess = serverAcc.GetUserAndRoleManager().GetFiledPopedomSchemaXml(int.Parse(DetailGUID), out strDataSetXml, out strMsg);
        }
        if (blSuccess)
        {
            // Splitting an empty ConfigStr yields one empty entry, which matches no column name,
            // so nothing is checked.
            string[] strConfigs = ConfigStr.Split(',');
            DataSet ds = new DataSet();
            ds = DSXmlConvertor.GetDSFromXml(strDataSetXml);
            int i = 0;
            HtmlTable tab = new HtmlTable();
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            EntitySet<SysBaseViewFindConfig> sysBaseViewFindConfigSet = clientCache.SysBaseViewFindConfig.SelectEntitySet("ViewName", viewName);
            foreach (DataColumn tmpCol in ds.Tables[0].Columns)
            {
                cell = new HtmlTableCell();
                bool isChecked = false;
                for (int j = 0; j < strConfigs.Length; j++)
                {
                    if (strConfigs[j] == tmpCol.ColumnName)
                    {
                        isChecked = true;
                        break;
                    }
                }
                // The label comes from the view's config entry for the column. FanTi and English
                // choose those texts and any other Language the Chinese text; a missing entry or
                // missing text falls back to the raw column name.
                SysBaseViewFindConfig sysBaseViewFindConfig = sysBaseViewFindConfigSet.FindFirst("FieleName", tmpCol.ColumnName);

                String LabContent;
                if (sysBaseViewFindConfig == null)
                {
                    LabContent = tmpCol.ColumnName; //没有找到对应的列名，取其字段名
                }
                else
                {
                    switch (Language)
                    {
                        case "FanTi":
                            LabContent = sysBaseViewFindConfig.FanTi;
                            break;
                        case "English":
                            LabContent = sysBaseViewFindConfig.English;
                            break;
                        default:
                            LabContent = sysBaseViewFindConfig.Chinese;
                            break;
                    }
                }
                if (LabContent == null)   //如果语言文章未配置
                {
                    LabContent = tmpCol.ColumnName;
                }
                if (isChecked)
                {
                    // The checkbox value is the column name and the label follows the box.
                    cell.InnerHtml = "<input type='checkbox' checked='checked' value='"+tmpCol.ColumnName+"'/>"+LabContent;
                }
                else
                {
                    cell.InnerHtml = "<input type='checkbox' value='" + tmpCol.ColumnName + "'/>" + LabContent;
                }
                cell.Align = "left";
                cell.Width = "245px";
                row.Controls.Add(cell);
                
                // Two cells per row: a row is attached after every second cell, so columns 1–2
                // form row one and 3–4 row two.
                if ((i + 1) % 2 == 0)
                {
                    tab.Controls.Add(row);
                    row = new HtmlTableRow();
                }
                i++;
            }
            //把最后一行挂上去 :)
            if (i % 2 == 1)
            {
                // An odd column count leaves the last one-cell row unattached after the loop; an
                // empty cell pads it before it is attached. With 5 columns, rows one and two are
                // attached in the loop and the fifth cell's row here.
                cell = new HtmlTableCell();
                row.Controls.Add(cell);
                tab.Controls.Add(row);
            }
            MainDiv.Controls.Add(tab);
        }
    }

    public void initializeField()
    {
        DataSet sysPopDs = new DataSet();
        String FieldStr = "";

        string strDataSetXml;
        string strDataSetXmlDetail;
        string strMsg;
        // One call returns both the main and the detail data; SearchType decides which of the two
        // is read.
        if (serverAcc.GetUserAndRoleManager().GetFieldPopedomData(PostID, int.Parse(FunID),
                    out strDataSetXml, out strDataSetXmlDetail, out strMsg))
        {
            if (SearchType == "Main")
            {
                sysPopDs = DSXmlConvertor.GetDSFromXml(strDataSetXml);
                FunName = funList.FunctionName;
            }
            else
            {
                sysPopDs = DSXmlConvertor.GetDSFromXml(strDataSetXmlDetail);
                SysModuleList DetailList=clientCache.SysModuleList.FindFirst("FunctionID",int.Parse(DetailGUID));
                FunName = DetailList.FunctionName;
            }
            if (!DataSetUtil.IsEmptyRows(sysPopDs))
            {
                if (SearchType == "Main")
                {
                    // Main mode takes the keyVal column from the first row only.
                    FieldStr = sysPopDs.Tables[0].Rows[0][DataField].ToString();
                }
                else
                {
                    // Detail mode filters on DetailTableGNID using the integer parsed from
                    // DetailGUID, so a non-numeric DetailGUID throws before the filter runs; the
                    // first matching row wins.
                    DataRow[] detailRows = sysPopDs.Tables[0].Select("DetailTableGNID=" + int.Parse(DetailGUID));
                    if (detailRows.Length > 0)
                    {
                        FieldStr = detailRows[0][DataField].ToString();
                    }
                }
            }
            ConfigStr = FieldStr;
        }
        else
        {
            // On failure the error text is written as an inline alert and ConfigStr stays empty.
            Response.Write("<script>alert(\"" + Err + "\")</script>");
        }
    }
}
