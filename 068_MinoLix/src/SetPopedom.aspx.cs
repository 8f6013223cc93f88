/*
 * Shows a permission-setting dialog for one user or one role as three grids: a list of function
 * types and two permission grids for the first type. Page_Load reads the Type, UserID and
 * page-size parameters, runs Translate on every request, and builds the grids only on the first
 * load. InitFunTypeEMGrid must run before the permission data is loaded, because it fills the
 * FunTypeDs field from which the first function type is read. GetEMGridPopedomDS loads stored
 * permission data through CreateInstance and copies only the rows of that type into a fresh table,
 * which then feeds both permission grids.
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
using MilaVan;
using System.Web.SessionState;





public partial class ContractSoftWare_OtherModule_UserAndRoleManager_SetPopedom : EMSessionPage, IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_FunType;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_PopedomLeft;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_PopedomRight;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 页面英文
    /// <summary>
    /// Filled by InitFunTypeEMGrid; Page_Load reads its first cell to pick which function type to
    /// show first.
    /// </summary>
    DataSet FunTypeDs = new DataSet();
    public string type;
    public string keyValue;
    //页面弹出框标题
    public string StrTitle = "设置权限";
    //设定模块权限
    public string StrSetPopedom = "设定模块权限"; 
    //保存配置
    public string StrSave = "保存配置";
    public string StrSaveTit = "保存配置"; //保存配置
    //关闭
    public string StrClose = "关闭";
    public string StrCloseTit = "关闭";
    //提示信息
    public string StrRemindInfo = "你是否已保存了所做的修改";
    public string strShare = "共享";


    public string strTitle = "设置权限";
    public string strFunType = "功能类别";
    public string strFunItem = "权限项";
    public string strAdd = "增加";
    public string strDelete = "删除";
    public string strModify = "修改";
    public string strBrowse = "浏览";
    public string strOutput = "输出";
    public string strZhiXing = "执行";
    public string strHuiZong = "汇总";
    public string strDesign = "设计";
    public string strBuChong = "补充";
    public string strDYSHPD = "打印审批单";
    public string strOutPutFiles = "输出文件";
    public string strSHDJBB = "设计单据报表";
    public string strDYDJBB = "打印单据报表";
    public string strSHCDJBB = "输出单据报表";
    public string strXDZDQXX = "选定指定操作";
    public string strQXZDQXX = "取消指定操作";
    public string strSelAll = "全选";
    public string strDelAll = "全清";
    public string strDBClickInfo = "请双击选择功能类别";
    public string strRemindInfo1 = "读取XML出错";
    public string strRemindInfo2 = "权限设置成功";
    public string strRemindInfo3 = "权限设置失败";
    public string StrScript="";
    public string strLevel = "权限级别";


    /// <summary>
    /// "user" when Type is "0", otherwise "role"; also forms part of the storage key in
    /// GetEMGridPopedomDS.
    /// </summary>
    public string operatorType;
    public int strPageWidth = 0;
    public int strPageHeight = 0;
    #endregion
	
	protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
	protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected new void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        type = XmlParam.GetParamValue("Type");
        keyValue = XmlParam.GetParamValue("UserID");
        // Both sizes are the passed values minus 5, e.g. pageWidth 800 gives 795; a missing or
        // non-numeric value makes int.Parse throw.
        strPageWidth = int.Parse(XmlParam.GetParamValue("pageWidth")) - 5;
        strPageHeight = int.Parse(XmlParam.GetParamValue("pageHeight")) - 5;
        // Translation and script registration run on postbacks too, while the grids below are
        // built only on the first load.
        Translate();
        if (!IsPostBack)
        {
            // Any Type other than "0", including an empty one, is treated as a role.
            if (type == "0")
            {
                operatorType = "user";
            }
            else
            {
                operatorType = "role";
            }
            EMGrid TypeEmGrid = new EMGrid();
            // Must come first: it fills FunTypeDs, which the next line reads.
            InitFunTypeEMGrid(operatorType, keyValue, TypeEmGrid);
            this.div_FunType.Controls.Add(TypeEmGrid.FatherDiv);

            // Takes column 0 of the first function-type row; with no rows it falls back to "", so
            // only rows whose category is empty are selected.
            string firstFunType = !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(FunTypeDs) ? FunTypeDs.Tables[0].Rows[0][0].ToString() : "";
            DataSet ds = GetEMGridPopedomDS(keyValue, firstFunType);

            EMGrid popedomEmGrid = new EMGrid();
            EMAssistanceServer assServer = new EMAssistanceServer();
            string xmlSource, errMsg;
            // If caption lookup fails, the grid keeps the dataset's own captions.
            if (assServer.GetGridFieldCaption("PopedomOperate", Language, out xmlSource, out errMsg))
            {
                DataSet dsModel = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlSource);
                TranslateDataSet.ModifyDataSetCaption_Language(ds, dsModel);
            }
            popedomEmGrid = new SetPopdom().CreatPopdomGrid(ds, "PopdomGridLeft", strPageWidth, strPageHeight);
            popedomEmGrid.ClientScript = this.ClientScript;
            popedomEmGrid.RegScrollJs();
            // Each grid script is registered under a fresh GUID key, so none of them is
            // deduplicated against another.
            this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), popedomEmGrid.GetEMGridJs(), true);
            this.div_PopedomLeft.Controls.Add(popedomEmGrid.FatherDiv);

            EMGrid popedomGridRight = new EMGrid();
            // Built from the same dataset as the left grid; only the grid ID differs.
            popedomGridRight = new SetPopdom().CreatPopdomGrid(ds, "PopdomGridRight", strPageWidth, strPageHeight);
            popedomGridRight.ClientScript = this.ClientScript;
            popedomGridRight.RegScrollJs();
            this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), popedomGridRight.GetEMGridJs(), true);
            this.div_PopedomRight.Controls.Add(popedomGridRight.FatherDiv);
            
        }
       


    }

    private void Translate()
    {
        // StrTitle and strTitle both come from key 231; StrSave and StrSaveTit share key 101013,
        // as do StrClose and StrCloseTit with 124.
        GetEMLanguageRef(231, ref this.StrTitle, ref this.StrTitle);
        GetEMLanguageRef(101012, ref this.StrSetPopedom, ref this.StrSetPopedom);
        GetEMLanguageRef(101013, ref this.StrSave, ref this.StrSaveTit);
        GetEMLanguageRef(124, ref this.StrClose, ref this.StrCloseTit);
        GetEMLanguageRef(101029, ref this.StrRemindInfo, ref this.StrRemindInfo);

        GetEMLanguageRef(231, ref this.strTitle, ref this.strTitle);
        GetEMLanguageRef(101022, ref this.strFunType, ref this.strFunType);
        GetEMLanguageRef(101023, ref this.strFunItem, ref this.strFunItem);
        GetEMLanguageRef(102, ref this.strAdd, ref this.strAdd);
        GetEMLanguageRef(106, ref this.strDelete, ref this.strDelete);
        GetEMLanguageRef(104, ref this.strModify, ref this.strModify);
        GetEMLanguageRef(105, ref this.strBrowse, ref this.strBrowse);
        GetEMLanguageRef(120, ref this.strOutput, ref this.strOutput);
        GetEMLanguageRef(988, ref this.strZhiXing, ref this.strZhiXing);
        GetEMLanguageRef(108, ref this.strHuiZong, ref this.strHuiZong);
        GetEMLanguageRef(143, ref this.strDesign, ref this.strDesign);
        GetEMLanguageRef(122, ref this.strBuChong, ref this.strBuChong);
        GetEMLanguageRef(993, ref this.strDYSHPD, ref this.strDYSHPD);
        GetEMLanguageRef(129, ref this.strOutPutFiles, ref this.strOutPutFiles);
        GetEMLanguageRef(919, ref this.strSHDJBB, ref this.strSHDJBB);
        GetEMLanguageRef(920, ref this.strDYDJBB, ref this.strDYDJBB);
        GetEMLanguageRef(921, ref this.strSHCDJBB, ref this.strSHCDJBB);
        GetEMLanguageRef(362, ref this.strXDZDQXX, ref this.strXDZDQXX);
        GetEMLanguageRef(365, ref this.strQXZDQXX, ref this.strQXZDQXX);
        GetEMLanguageRef(101024, ref this.strSelAll, ref this.strSelAll);
        GetEMLanguageRef(101025, ref this.strDelAll, ref this.strDelAll);
        GetEMLanguageRef(101026, ref this.strDBClickInfo, ref this.strDBClickInfo);
        GetEMLanguageRef(101030, ref this.strRemindInfo1, ref this.strRemindInfo1);
        GetEMLanguageRef(101031, ref this.strRemindInfo2, ref this.strRemindInfo2);
        GetEMLanguageRef(101032, ref this.strRemindInfo3, ref this.strRemindInfo3);
        GetEMLanguageRef(101044, ref this.strLevel, ref this.strLevel);
        GetEMLanguageRef(3004001, ref this.strShare, ref this.strShare);


        // The four reminder strings are bundled into one client script so browser code can show
        // them in the current language.
        MinoLix.Language.EMLanguageRemindInfo strRemindInfo = new MinoLix.Language.EMLanguageRemindInfo();
        strRemindInfo.Add(101030, this.strRemindInfo1); 
        strRemindInfo.Add(101031, this.strRemindInfo2);
        strRemindInfo.Add(101032, this.strRemindInfo3); 
        strRemindInfo.Add(101029, this.StrRemindInfo);//你是否已保存了所做的修改
        this.StrScript =  strRemindInfo.JsRemindInfo();
        // Uses the same fixed "strScript" key as other pages, so it is registered once per page.
        if (!this.ClientScript.IsClientScriptBlockRegistered("strScript"))
        {
            this.ClientScript.RegisterClientScriptBlock(typeof(string), "strScript", this.StrScript);
        }
    }

    private DataSet GetEMGridPopedomDS(string fileName, string funType)
    {
        DataSet ds = new DataSet();
        string errorMsg = "";
        // The store key joins the user or role ID with "Popedom" and operatorType, e.g.
        // "U01Popedomuser" for user U01.
        ds = CreateInstance(fileName + "Popedom" + operatorType, MinoLix.BeldeVex.DataStoreTypeManager.PopdomOperatorContainer,
        MinoLix.BeldeVex.DataStoreTypeManager.PopdomOperatorStoreType).Load(out errorMsg);
        // Any error text from Load aborts the page with an exception.
        if (!string.IsNullOrEmpty(errorMsg))
        {
            throw (new Exception(errorMsg));
        }
        DataSet newDs = new DataSet();      
        DataTable newTable = new DataTable();
        NewDataTableColCreate(ds, newTable);
        // Quotes in the function type are doubled for the filter literal; only rows of that type
        // are copied.
        DataRow[] drList = ds.Tables[0].Select("功能类别='" + funType.Replace("'", "''")+ "'");
        NewDataTableNeedRowAdd(newTable, drList);
        newDs.Tables.Add(newTable);
        return newDs;
    }
    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="NewTable"></param>
    /// <param name="drList"></param>
    private void NewDataTableNeedRowAdd(DataTable NewTable, DataRow[] drList)
    {
        // Copies values by column index, which relies on NewTable having been built by
        // NewDataTableColCreate from the same source table, in the same order.
        foreach (DataRow dr in drList)
        {
            DataRow newRow = NewTable.NewRow();
            for (int colIndex = 0; colIndex < NewTable.Columns.Count; colIndex++)
            {
                newRow[colIndex] = dr[colIndex];
            }
            NewTable.Rows.Add(newRow);
        }
    }
    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="NewTable"></param>
    private void NewDataTableColCreate(DataSet ds, DataTable NewTable)
    {
        // Copies name, type and caption of each column, so translated captions survive into the
        // new table; no rows are copied here.
        foreach (DataColumn dc in ds.Tables[0].Columns)
        {
            DataColumn newDc = new DataColumn();
            newDc.DataType = dc.DataType;
            newDc.ColumnName = dc.ColumnName;
            newDc.Caption = dc.Caption;
            NewTable.Columns.Add(newDc);
        }
    }





    /// <summary>
    /// 初始化功能类别
    /// </summary>
    /// <param name="operatorType"></param>
    /// <param name="keyValue"></param>
    /// <param name="GridFunType"></param>
    private void InitFunTypeEMGrid(string operatorType, string keyValue, EMGrid GridFunType)
    {
        AccessROServer serverAcc = new AccessROServer();
        string dataXml = "";
        string errMsg = "";
        FunTypeDs = new DataSet();
        // Unlike the caption lookup below, a failed function-type query throws rather than leaving
        // an empty grid.
        if (serverAcc.GetUserAndRoleManager().GetFunType(operatorType,keyValue, out dataXml, out errMsg))
        {
            FunTypeDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw (new Exception(errMsg));
        }

        EMAssistanceServer assServer = new EMAssistanceServer();
        string xmlSource, errorMsg;
        if (assServer.GetGridFieldCaption("SysModuleList", Language, out xmlSource, out errorMsg))
        {
            DataSet dsModel = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlSource);
            TranslateDataSet.ModifyDataSetCaption_Language(FunTypeDs, dsModel);
        }

        GridFunType.SourceData = FunTypeDs;
        GridFunType.Width = 160;
        // strPageHeight already has 5 removed, so a pageHeight of 600 gives a content height of
        // 495.
        GridFunType.ContentHeight = strPageHeight-100;
        GridFunType.IsEditGrid = false;

        GridFunType.ID = "GridFunType";
        GridFunType.ClientInstanceName = "GridFunType";
        // The function-type column is both the grid key and the only column given a header width
        // (142 inside a 160-wide grid).
        GridFunType.KeyFieldName = "功能类别";

        MilaVan.ControlStyle newControlStyle = new MilaVan.ControlStyle();
        newControlStyle.Width = 142;
        ControlStyleSet cs = new ControlStyleSet();
        cs.Add("功能类别", newControlStyle);
        GridFunType.ControlHeadStyleSet = cs;
        GridFunType.ClientScript = this.ClientScript;
        // Create runs before RegScrollJs and before GetEMGridJs reads the grid's script.
        GridFunType.Create();
        GridFunType.RegScrollJs();
        GridFunType.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), GridFunType.GetEMGridJs(), true);
    }

    /// <summary>
    /// 创建实例
    /// </summary>
    /// <param name="Key">实例Key值</param>
    /// <param name="GridPage">页面实例</param>
    /// <param name="InstanceType">生成临时数据类型</param>
    /// <returns></returns>
    private MinoLix.BeldeVex.ITempDataSetStore CreateInstance(string Key, object GridPage,
    System.Nullable<MinoLix.BeldeVex.DataStoreType> InstanceType)
    {
        MinoLix.BeldeVex.ITempDataSetStore tpData = null;

        MinoLix.BeldeVex.DataSetStoreFactory factory = new MinoLix.BeldeVex.DataSetStoreFactory();
        // The factory picks the store by InstanceType; Key names the stored data and GridPage is
        // passed through as the container.
        tpData = factory.Instance(InstanceType, Key, GridPage);
        return tpData;

    }

}
