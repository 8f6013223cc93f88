/*
 * Shows a user's function categories and, for the first category, that user's button permission
 * grid. Page_Load reads UserID from the query string and calls InitFunTypeEMGrid. That method
 * fetches the categories from the server as XML, stores them in FunTypeDs and renders them in an
 * EMGrid. If any category came back, the first one goes into HidFunType and WFBtnShowByFun builds
 * the permission grid. Each grid registers its script block under a fresh GUID key, so both blocks
 * get registered. GetEMGridPopedomDS and its copy helpers build a category-filtered copy of a
 * stored permission table.
 */
using System;
using System.Data;
using System.Web;
using MilaVan;
using MinoLix.Common;
using MinoLix.BeldeVex;
using MinoLix.Javascript;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

public partial class WebPage_ConfigModuleProperty_ConfigBtnPopedom : EMSessionPage
{
    /// <summary>
    /// InitFunTypeEMGrid fills this and Page_Load reads it afterwards, so that call must come
    /// first.
    /// </summary>
    private DataSet FunTypeDs = new DataSet();

    public string type;
    public string keyValue;
    public string operatorType;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Because type is set to "0" here, operatorType becomes "user".
        type = "0";
        keyValue = Request.QueryString["UserID"];
        HidUserID.Value = keyValue;

        if (type == "0")
        {
            operatorType = "user";
        }
        else
        {
            operatorType = "role";
        }
        EMGrid GridFunType = new EMGrid();
        InitFunTypeEMGrid(operatorType, keyValue, GridFunType);
        this.div_FunType.Controls.Add(GridFunType.FatherDiv);
        // An empty or missing result skips the permission grid. Only the first row's first column
        // is used as the selected category.
        if (!DataSetUtil.IsNullOrEmpty(FunTypeDs))
        {
            HidFunType.Value = FunTypeDs.Tables[0].Rows[0][0].ToString();

            WFBtnShowByFun EMBtnFun = new WFBtnShowByFun();
            EMGrid GridPopedom = EMBtnFun.GetFunList(HidFunType.Value, keyValue);
            // This is assigned before the registration on the next lines, which goes through this
            // property.
            GridPopedom.ClientScript = this.ClientScript;
            GridPopedom.RegScrollJs();
            GridPopedom.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), GridPopedom.GetEMGridJs(), true);
            this.div_Popedom.Controls.Add(GridPopedom.FatherDiv);
        }
    }
    /// <summary>
    /// 获取模块或按钮权限表
    /// </summary>
    /// <param name="fileName">存储键前缀</param>
    /// <param name="funType">功能类别</param>
    /// <returns></returns>
    private DataSet GetEMGridPopedomDS(string fileName, string funType)
    {
        DataSet dsReal = new DataSet();
        string sErrMsg = "";
        // The store key joins the prefix, "Popedom" and the operator type; for example, prefix
        // "Btn" with "user" gives "BtnPopedomuser". Any non-empty error message aborts with an
        // exception.
        dsReal = CreateInstance(fileName + "Popedom" + this.operatorType, DataStoreTypeManager.PopdomOperatorContainer, DataStoreTypeManager.PopdomOperatorStoreType).Load(out sErrMsg);
        if (!string.IsNullOrEmpty(sErrMsg))
        {
            throw new Exception(sErrMsg);
        }
        DataSet dsAim = new DataSet();
        DataTable dtAim = new DataTable();
        NewDataTableColCreate(dsReal, dtAim);

        // Single quotes are doubled for DataTable.Select syntax, so a category a'b becomes the
        // filter 功能类别='a''b'.
        NewDataTableNeedRowAdd(dtAim, dsReal.Tables[0].Select("功能类别='" + funType.Replace("'", "''")+"'"));
        dsAim.Tables.Add(dtAim);

        return dsAim;
    }
    /// <summary>
    /// 选取的行创建
    /// </summary>
    /// <param name="NewTable"></param>
    /// <param name="drList"></param>
    private void NewDataTableNeedRowAdd(DataTable NewTable, DataRow[] drList)
    {
        // Values are copied by column position, so the new table must have the source's columns in
        // the same order, which NewDataTableColCreate produces.
        foreach (DataRow item in drList)
        {
            DataRow dr = NewTable.NewRow(); 
            for (int i = 0; i < NewTable.Columns.Count; i++)
            {
                dr[i] = item[i];
            }
            NewTable.Rows.Add(dr);
        }
    }
    /// <summary>
    /// 新列的创建
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="NewTable"></param>
    private void NewDataTableColCreate(DataSet ds, DataTable NewTable)
    {
        // Only type, name and caption are copied, not constraints or keys, and the table stays
        // empty until rows are added.
        foreach (DataColumn dcOld in ds.Tables[0].Columns)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = dcOld.DataType;
            dc.ColumnName = dcOld.ColumnName;
            dc.Caption = dcOld.Caption;
            NewTable.Columns.Add(dc);
        }
    }
    /// <summary>
    /// 产生功能类别
    /// </summary>
    /// <param name="operatorType">user或者role</param>
    /// <param name="keyValue">主键值</param>
    /// <param name="GridFunType">功能类别表格</param>
    /// <returns></returns>
    private void InitFunTypeEMGrid(string operatorType, string keyValue, EMGrid GridFunType)
    {
        AccessROServer asserver = new AccessROServer();
        string xmlRes = "";
        string sErrMsg = "";
        // Resetting here means a failed GetFunType leaves an empty DataSet, which Page_Load treats
        // as having no category.
        this.FunTypeDs = new DataSet();
        if (asserver.GetUserAndRoleManager().GetFunType(operatorType, keyValue, out xmlRes, out sErrMsg))
        {
            this.FunTypeDs = DSXmlConvertor.GetDSFromXml(xmlRes);
        }
        //构建权限对话框
        GridFunType.SourceData = this.FunTypeDs;
        GridFunType.Width = 130;
        GridFunType.ContentHeight = 346;
        GridFunType.IsEditGrid = false;
        GridFunType.ID = "GridFunType";
        GridFunType.ClientInstanceName = "GridFunType";
        // The key field and the header style both refer to the 功能类别 column of the server result.
        GridFunType.KeyFieldName = "功能类别";
        //传入字段样式
        ControlStyle ContStyle = new ControlStyle();
        ContStyle.Width = 112;
        ControlStyleSet ShowControlStyles = new ControlStyleSet();
        ShowControlStyles.Add("功能类别", ContStyle);
        GridFunType.ControlHeadStyleSet = ShowControlStyles;

        GridFunType.ClientScript = this.ClientScript;
        // Create runs after every setting is assigned and before the scroll and grid scripts are
        // registered.
        GridFunType.Create();
        GridFunType.RegScrollJs();
        GridFunType.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), GridFunType.GetEMGridJs(), true);
    }
    /// <summary>
    /// 创建内存临时DataSet存储对象
    /// </summary>
    /// <param name="Key">DataStore的键</param>
    /// <param name="GridPage">页对象</param>
    /// <param name="InstanceType">存储类型</param>
    /// <returns></returns>
    private ITempDataSetStore CreateInstance(string Key, object GridPage, DataStoreType? InstanceType)
    {
        //返回存储对象
        ITempDataSetStore tempDS = null;
        DataSetStoreFactory factory = new DataSetStoreFactory();
        // The factory picks the store from InstanceType; Key names the stored set and GridPage is
        // passed along.
        tempDS = factory.Instance(InstanceType, Key, GridPage);

        return tempDS;
    }
}
