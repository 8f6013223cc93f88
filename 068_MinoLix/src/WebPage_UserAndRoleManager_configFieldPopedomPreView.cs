/*
 * Previews one field-permission list for a post and a function. Page_Load reads the post,
 * function, operation type, field key and detail id, and looks the function up in the application
 * cache. initializeField fetches the post's field-permission data and stores the comma-separated
 * list named by the key in ConfigStr. initializeControl must run after it, because it fetches the
 * function's field schema and uses ConfigStr. It renders a label and a text box for each column,
 * two columns per table row, with listed columns greyed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.EMData;


public partial class WebPage_UserAndRoleManager_configFieldPopedomPreView : EMSessionPage, IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl MainDiv;    
    protected System.Web.UI.HtmlControls.HtmlForm form1;


    public string PostID;//岗位ID
    public string FunID;//功能ID
    public string DataField;//某字段名
    /// <summary>
    /// "Main" reads the main-table data; any other value is treated as the detail table.
    /// </summary>
    public string SearchType;//配置的类型，查未分配( "Main"主表,"Detail"明细表)
    public string ConfigStr = "";//子串集合
    private string Err = "系统出错，请联系系统管理员！";

    public string StrClose = "关闭";
    public string ShowTitle = "";
    public string DetailGUID;
    public string FunName = "";

    #region 初始化
    /// <summary>
    /// SessionProfile。
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// 应用程序实例化
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    AccessROServer serverAcc = new AccessROServer();
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    MinoLix.EMData.SysModuleList funList = null;


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        FunID = XmlParam.GetParamValue("FunID");
        PostID = XmlParam.GetParamValue("PostID");
        SearchType = XmlParam.GetParamValue("OperationType");//配置的类型，查未分配( "Main"主表,"Detail"明细表)
        this.DataField = XmlParam.GetParamValue("keyVal");
        DetailGUID = XmlParam.GetParamValue("DetailGUID");

        // Only these three keys set a title; any other key leaves ShowTitle empty.
        switch (DataField)
        {
            case "NoVisibleFieldList":
                ShowTitle = "不显示";
                break;
            case "NoModifyFieldList":
                ShowTitle = "不可修改";
                break;
            case "NoRenewFieldList":
                ShowTitle = "不可补充";
                break;
            default:
                break;
        }

        clientCache.DataCacheContainer = Application;
        // funList is the cached module record for FunID, and both init methods use it. int.Parse
        // throws if FunID is not integer text.
        funList = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(FunID));

        this.GetEMLanguageRef(103, ref this.Err, ref this.Err);
        this.GetEMLanguageRef(124, ref StrClose, ref StrClose);

        initializeField();
        this.initializeControl();
    }

    /// <summary>
    /// 定义对界面上DataGrid列表的操作过程
    /// </summary>
    public void initializeField()
    {
        DataSet DataSetToTabExample = new DataSet();

        string DS_Field = "";
        string xml; string xml1;
        string errorInfo;
        // The first XML holds main-table permissions and the second holds detail-table
        // permissions.
        if (serverAcc.GetUserAndRoleManager().GetFieldPopedomData(PostID, int.Parse(this.FunID), out xml, out xml1, out errorInfo))
        {
            if (SearchType == "Main")//查主表

            {

                DataSetToTabExample = DSXmlConvertor.GetDSFromXml(xml);
                FunName = funList.FunctionName;

            }
            else
            {
                DataSetToTabExample = DSXmlConvertor.GetDSFromXml(xml1);

                // For detail tables DetailGUID is parsed as a function id, to find the name shown.
                MinoLix.EMData.SysModuleList funList2 = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(this.DetailGUID));
                FunName = funList2.FunctionName;
            }
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(DataSetToTabExample))
            {
                DS_Field = "";
            }
            else
            {
                if (SearchType == "Main")//查主表

                {
                    // The main table holds one relevant row, so the first row's value for the
                    // chosen key is used.
                    DS_Field = DataSetToTabExample.Tables[0].Rows[0][this.DataField].ToString();
                }
                else
                {
                    // For detail tables the row is chosen by DetailTableGNID equal to DetailGUID;
                    // with no match the field stays empty.
                    DataRow[] detailRows = DataSetToTabExample.Tables[0].Select("DetailTableGNID=" + int.Parse(this.DetailGUID));
                    if (detailRows.Length > 0)
                    {
                        DS_Field = detailRows[0][this.DataField].ToString();
                    }
                }
            }
            // ConfigStr is a comma-separated list of column names, for example "Name,Code"; it
            // stays empty when there is no data.
            this.ConfigStr = DS_Field;
        }
        else
        {
            // On failure an alert script with the Err text is written to the response, and
            // ConfigStr stays empty.
            Response.Write("<script>alert(\"" + Err + "\")</script>");
        }
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    public void initializeControl()
    {
        // Captions are always looked up under the main function's view name, even for a detail
        // table.
        string tableName = funList.DataViewName;
        string functionID;
        if (SearchType == "Main")//查主表
        {
            functionID = this.FunID;
        }
        else
        {
            functionID = this.DetailGUID;
        }
        string xml; string errorInfo = "";
        if (serverAcc.GetUserAndRoleManager().GetFiledPopedomSchemaXml(int.Parse(functionID), out xml, out errorInfo))
        {
            // Splitting an empty ConfigStr gives one empty entry, so no column is greyed.
            string[] arr = this.ConfigStr.Split(',');
            DataSet ds = new DataSet();
            ds = DSXmlConvertor.GetDSFromXml(xml);
            int i = 0;
            HtmlTable tb = new HtmlTable();
            HtmlTableRow tr = new HtmlTableRow();
            Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> ESv = clientCache.SysBaseViewFindConfig.SelectEntitySet("ViewName", tableName);
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                HtmlTableCell cell = new HtmlTableCell();
                bool ret = false;
                for (int j = 0; j < arr.Length; j++)
                {
                    if (arr[j] == dc.ColumnName)
                    {
                        ret = true;
                        break;
                    }
                }
                MinoLix.EMData.SysBaseViewFindConfig strModel=ESv.FindFirst("FieleName",dc.ColumnName);
                // The label uses the FanTi or English caption when Language matches, and the
                // Chinese one otherwise. It falls back to the column name when there is no config
                // entry or the caption is null.
                string fieldName = strModel == null ? dc.ColumnName : (Language == "FanTi" ? strModel.FanTi : (Language == "English" ? strModel.English : strModel.Chinese));
                if(fieldName==null){
                    fieldName = dc.ColumnName;
                }
                cell.InnerHtml = fieldName + ":";
                cell.Align = "left";
                cell.Width = "165px";
                tr.Controls.Add(cell);
                cell = new HtmlTableCell();

                if (ret)
                {
                    cell.InnerHtml = "<input type='text' style=\" background-color:gray;\" />";
                }
                else
                {
                    cell.InnerHtml = "<input type='text'/>";
                }
                cell.Align = "left";
                cell.Width = "80px";
                tr.Controls.Add(cell);
                // A table row is closed after every second column. With 5 columns, rows hold 2, 2
                // and then 1 column.
                if ((i + 1) % 2 == 0)
                {
                    tb.Controls.Add(tr);
                    tr = new HtmlTableRow();
                }
                i++;
            }
            // An odd column count leaves the last row open, so it is padded with an empty cell and
            // added.
            if (i % 2 == 1)
            {
                HtmlTableCell cell = new HtmlTableCell();
                tr.Controls.Add(cell);
                tb.Controls.Add(tr);
            }
            MainDiv.Controls.Add(tb);
        }
    }
}
