/*
 * Builds a configuration page that shows a module's field list as an editable grid, so field
 * captions and related settings can be edited. Every request reads two flags, IsVindicator and
 * IsDetail, from XmlParam. On the first load the page sets up the Application-backed cache,
 * registers client message texts, fills the caption strings and header, then fetches the field
 * rows and adds the grid. GetDs picks a service call by IsVindicator, turns its JSON into a
 * DataSet and relabels columns with the captions InitalTitle filled, so InitalTitle must run
 * before InitalMainFieldCaptionControl. GetCitedGrid builds the grid through
 * GetCitedDataEMGridIns.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using MilaVan;
using MinoLix.EMData;
using MinoLix.Language;
using NLog;
public partial class ContractSoftWare_Config_GridColumnCaptionConfig : EMSessionPage 
{
    public string Title;
    private EMDataCache.EMClientDataCache EMCDC = null;
    /// <summary>
    /// Caption texts that start empty and are filled by InitalTitle from numbered language entries;
    /// GetDs copies FieldName, ViewOrder and SAllowSearch onto column captions.
    /// </summary>
    public string ConfigViewFieldTitle = "";
    public string SelectAll = "";
    public string ClearAll = "";
    public string Save = "";
    public string FieldName = "";
    public string FieldTitle = "";
    public string SAllowSearch = "";
    public string ViewOrder = "";
    public string IsVisible = "";
    public string SIsReadOnly = "";
    public string SIsMustFill = "";
    /// <summary>
    /// Both flags are read again from XmlParam on every request; they choose the data source, grid
    /// width and button visibility.
    /// </summary>
    public bool IsVindicator; 
    public bool IsDetail;
    /// <summary>
    /// The default message lasts only until InitalTitle runs, because the out argument of
    /// GetEMLanguage always overwrites it; on postbacks InitalTitle is skipped and the default
    /// stays.
    /// </summary>
    public string ErrMsg = "系统出错！请联系系统管理员";
    private SysModuleList _moduleList;

    public SysModuleList ModuleList
    {
        get { return _moduleList; }
        set { _moduleList = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // These flags are parsed before the first-load block because GetDs and
        // GetCitedDataEMGridIns branch on them.
        IsVindicator = Convert.ToBoolean(XmlParam.GetParamValue("IsVindicator"));
        IsDetail = Convert.ToBoolean(XmlParam.GetParamValue("IsDetail"));
        // The grid and the texts are built only on the first load; InitalCache must come before
        // InitalTitle, which reads EMCDC.
        if (!this.Page.IsPostBack)
        {
            this.InitalCache();
            this.InitalJsLangVar();
            this.InitalTitle();//初始化标题
            this.InitalCache();//初始缓存数据
            this.InitalMainFieldCaptionControl();
        }
        // These lines run on every request: in detail mode the select-all and clear-all buttons
        // are hidden, and the hidden fields are refreshed.
        cmdAllChecked.Visible = !IsDetail;
        cmdAllClear.Visible = !IsDetail;
        this.HidGUID.Value = this.GUID;
        // ToLower turns "True"/"False" into "true"/"false".
        this.txtIsDetail.Value = this.IsDetail.ToString().ToLower();
        this.txtIsVindicator.Value = this.IsVindicator.ToString().ToLower();
    }
    public void InitalMainFieldCaptionControl()
    {
        DataSet TDs = GetDs();
        // GetDs returns null after a failed service call, and this check then stops before any
        // grid is added.
        if (MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(TDs)) { return; }
        this.ConfigTabContent.Controls.Add(GetCitedGrid(this.ClientScript, TDs));
    }
    public void InitalTitle()
    {
        //ConfigViewFieldTitle表头标题
        GetEMLanguage(193, out this.ConfigViewFieldTitle, out this.ConfigViewFieldTitle);
        //SelectAll
        GetEMLanguage(191, out this.SelectAll, out this.SelectAll);
        //ClearAll
        GetEMLanguage(192, out this.ClearAll, out this.ClearAll);
        //Save
        GetEMLanguage(101, out this.Save, out this.Save);
        //FieldName
        GetEMLanguage(195, out this.FieldName, out this.FieldName);
        //FieldTitle
        GetEMLanguage(196, out this.FieldTitle, out this.FieldTitle);
        //SAllowSearch
        GetEMLanguage(197, out this.SAllowSearch, out this.SAllowSearch);
        //ViewOrder
        GetEMLanguage(198, out this.ViewOrder, out this.ViewOrder);
        //IsVisible
        GetEMLanguage(655, out this.IsVisible, out this.IsVisible);
        GetEMLanguage(1600, out this.SIsReadOnly, out this.SIsReadOnly);
        GetEMLanguage(1602, out this.SIsMustFill, out this.SIsMustFill);
        GetEMLanguage(103, out this.ErrMsg, out this.ErrMsg);
        // The module row is looked up by the current function code; the header shows its
        // FunctionName followed by the localized title.
        _moduleList = EMCDC.SysModuleList.FindFirst("FunctionID", EMModuleInfo.FunCode);
        this.tdConfigViewFieldTitle.InnerText = _moduleList.FunctionName + ConfigViewFieldTitle;

    }
    public void InitalJsLangVar()
    {
        
        // Two message ids are registered with default Chinese text; the operator resolves them for
        // the current UI language and emits them as script variables.
        LanguageBase HandleLan = new LanguageBase();
        //输入不能为空
        HandleLan.Add(129011, "输入不能为空！");
        HandleLan.Add(129012, "显示顺序必须是整数！");
        RegisterLanguageVariableOperator OPVarLang = new RegisterLanguageVariableOperator(HandleLan, this.UILanguageEntity, this.Language);
        // A new GUID as the key keeps this block from colliding with any other registered block.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), OPVarLang.GetJsVarList());
    }
    public void InitalCache()
    {
        // Each call makes a fresh cache wrapper over the application-wide Application state, so
        // the cached lists are not per user.
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = Application;
    }
    /// <summary>
    /// 主表
    /// </summary>
    /// <returns></returns>
    public EMGrid GetCitedDataEMGridIns(ClientScriptManager csm, DataSet ds)
    {

        MilaVan.EMGrid MainEMGrid = new MilaVan.EMGrid();
        MainEMGrid.ClientScript = csm;
        MainEMGrid.ID = "CaptionConfigGrid";
        MainEMGrid.SourceData = ds;
        MainEMGrid.IsEditGrid = true;
        // The first column of the first table is used as the row key, so the service data must put
        // its key column first.
        MainEMGrid.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;
        MainEMGrid.ClientInstanceName = "CaptionConfigGrid";
        MainEMGrid.IsAppendDbClick = false;
        // Main-table mode is 587 wide and sizes the "EMFieldName" column; find-view mode is 487
        // wide and sizes "字段名称". Both size the current language's column to 150.
        if (IsVindicator) //组件为主表,详情列为/Column字段名
        {
            MainEMGrid.Width = 587;
            MainEMGrid.ContentHeight = 360;
            MilaVan.ControlStyle TempStyleFieldName = new MilaVan.ControlStyle();
            TempStyleFieldName.Width = 150;
            MainEMGrid.AddControlStyleSet("EMFieldName", TempStyleFieldName);

            MilaVan.ControlStyle TempStyleLang = new MilaVan.ControlStyle();
            TempStyleLang.Width = 150;
            MainEMGrid.AddControlStyleSet(this.Language, TempStyleLang);
        }
        else//组件为查找视图
        {
            MilaVan.ControlStyle TempStyleFieldName = new MilaVan.ControlStyle();
            TempStyleFieldName.Width = 150;
            MainEMGrid.AddControlStyleSet("字段名称", TempStyleFieldName);

            MilaVan.ControlStyle TempStyleLang = new MilaVan.ControlStyle();
            TempStyleLang.Width = 150;
            MainEMGrid.AddControlStyleSet(this.Language, TempStyleLang);
            MainEMGrid.Width = 487;
            MainEMGrid.ContentHeight = 360;
        }
        //字段名只读
        MilaVan.ControlCreateRule CreateRule = new MilaVan.ControlCreateRule();
        CreateRule.IsReadOnly = true;
        // In both modes the "字段名称" column is read-only, so only the other columns can be edited.
        MainEMGrid.AddControlRuleSet("字段名称", CreateRule);
        return MainEMGrid;
    }
    public HtmlGenericControl GetCitedGrid(ClientScriptManager csm, DataSet ds)
    {
        MilaVan.EMGrid GridView = this.GetCitedDataEMGridIns(csm, ds);
        // The grid's script is registered before Create and RegScrollJs; the FatherDiv returned is
        // the container that InitalMainFieldCaptionControl adds to the tab.
        csm.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), GridView.GetEMGridJs(), true);
        GridView.Create();
        GridView.RegScrollJs();
        return GridView.FatherDiv;
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    /// <returns></returns>
    private DataSet GetDs()
    {
        DataSet ds = new DataSet();
        AccessROServer ro = new AccessROServer();
        string strJsonData, strJsonCols;
        if (IsVindicator) //组件为主表,详情列为/Column字段名
        {
            // Main-table mode loads field data by function code; find-view mode below loads it by
            // view name and passes IsDetail on.
            if (ro.GetGridColumnCaptionConfigService().GetFormDetailGridUIControlData(Language, EMModuleInfo.FunCode, out strJsonData, out strJsonCols))
            {
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strJsonData);
            }
            else 
            {
                // On failure an alert with ErrMsg is written to the response and null is returned,
                // so no grid is built.
                Response.Write("<script>alert('" + this.ErrMsg + "');</script>");
                return null;
            }
        }
        else//组件为查找视图
        {
            if (ro.GetGridColumnCaptionConfigService().GetSysBaseViewFindConfigData(Language, EMModuleInfo.ViewName, IsDetail, out strJsonData, out strJsonCols))
            {
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strJsonData);
            }
            else
            {
                Response.Write("<script>alert('" + this.ErrMsg + "');</script>");
                return null;
            }
            // Outside detail mode the table must contain "序号" and "用作查找字段"; indexing a missing
            // column returns null and setting Caption then throws NullReferenceException.
            if (!IsDetail)
            {
                ds.Tables[0].Columns["序号"].Caption = this.ViewOrder;
                ds.Tables[0].Columns["用作查找字段"].Caption = this.SAllowSearch;
            }
        }
        // These captions use texts InitalTitle has already set, which holds because Page_Load
        // calls it before building the grid.
        ds.Tables[0].Columns["字段名称"].Caption = this.FieldName;
        // Only "Chinese" and "FanTi" get a fixed caption for the column named after the language;
        // other languages keep the caption the conversion produced.
        switch (this.Language)
        {
            case "Chinese":
                ds.Tables[0].Columns[this.Language].Caption = "中文";
                break;
            case "FanTi":
                ds.Tables[0].Columns[this.Language].Caption = "繁体";
                break;
        }
        return ds;
    }
}
