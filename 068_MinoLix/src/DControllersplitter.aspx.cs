using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Text;
using DevExpress.Web;
using MinoLix.Util.Xml;
using MinoLix.frameworkCommon.DAL;
using System.Web.SessionState;
using System.Resources;
using MinoLix.Language;
using MinoLix.EMData;
using MinoLix.Javascript;
using MinoLix.ProjectTree;
using DevExpress.Web.ASPxTreeList;
using Mirono.DEO.Typed;
using MinoLix.Util.DS;
using MinoLix.Util;
using EMDataCache;
using MinoLix.GridView;

public partial class WebPage_DController_DControllersplitter : DControlBasePage, IRequiresSessionState
{
    #region 页面变量
    /// <summary>
    /// Sets the Profile property used by the Profile object being
    /// accessed.
    /// </summary>
    protected new DefaultProfile Profile
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("WebProfilesFileCodeGenerator", "9.0.0.0")]
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Gets a reference to the default Application object instance.
    /// </summary>
    protected global::System.Web.HttpApplication ApplicationInstance {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("AutoGenWebControlCreator", "9.0.0.0")]
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    /// <summary>
    /// Head1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    /// <summary>
    /// txtPageCount 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtPageCount;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_contextMenu;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtRelationFunOpen;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPageMode;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtextTab;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCurrentPage;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtMainGridHeight;
    public int iPageW;
    public int iPageH;
    public int iMaingridH;
    public string DetailPageTitle = "快捷操作";
    public string RelationTitle = "关联功能";
    public string ProbjectTitle = "项目树";
    public string configTitle = "配置";
    public string PhotoTitle = "图形";
    public string SearchTreeTitle = "辅助查询";
    public string masterGridTitle = "主数据 ";
    public string MasterGridHidTitle = "主表区高度";
    public string RelationClass = "panel-headerCh";
    bool ExpandSearchTree = true;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtPageHeight;

    string zhanglifangan = "";
   DataSet viewSchemaDS = new DataSet();
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchGUID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyField;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyFieldVal;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFormGUID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HideLinkDivFlag;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HideFloatDivPosition;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtOutExcelMode;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidRowCountAppKey;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtAppID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtDate;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTreeType;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtParentFieldName;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtReportVersion;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidtxtTelbeVikFangAn;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidfirstloadsearchtree;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtTitle;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HideIsNewOpen;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidInputFunctionID;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidBolExistFastStat;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEMTabsScripts;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ExportMenu;
    
    /// <summary>
    /// btnGroupExcel 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnGroupExcel;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_funName;
    
    protected global::KdGoodsCat.EMFastSearchPanel EMFastSearchPanel1;
    
    /// <summary>
    /// OperatorBtnMenu 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.ASPxMenu OperatorBtnMenu;
    
    /// <summary>
    /// btnMainBizAss 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputButton btnMainBizAss;
    
    /// <summary>
    /// tdTreeSearch 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdTreeSearch;
    
    /// <summary>
    /// Td1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell Td1;
    
    /// <summary>
    /// TreeMode 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TreeMode;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SearchControl;
    
    /// <summary>
    /// SplitterContentControl1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.SplitterContentControl SplitterContentControl1;
    
    /// <summary>
    /// MainGridData 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.ASPxGridView MainGridData;
    
    /// <summary>
    /// gridMode 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl gridMode;
    
    /// <summary>
    /// SplitterContentControl2 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.SplitterContentControl SplitterContentControl2;
    
    /// <summary>
    /// detailgrid 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl detailgrid;
    
    /// <summary>
    /// tdGroupingScheme 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdGroupingScheme;
    
    /// <summary>
    /// tdJSAP 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdJSAP;
    
    /// <summary>
    /// trJSAP 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trJSAP;
    
    /// <summary>
    /// tdYJJZ 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdYJJZ;
    
    /// <summary>
    /// trYJJZ 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trYJJZ;
    
    /// <summary>
    /// divCompareChart 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divCompareChart;
    
    /// <summary>
    /// tdCompareChart 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCompareChart;
    
    /// <summary>
    /// tabFastStat 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTable tabFastStat;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ShortPanel;
    
    /// <summary>
    /// SplitterContentControl3 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.SplitterContentControl SplitterContentControl3;
    
    /// <summary>
    /// SplitterContentControl5 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.SplitterContentControl SplitterContentControl5;
    
    /// <summary>
    /// ASPxSplitter1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DevExpress.Web.ASPxSplitter ASPxSplitter1;
    
    /// <summary>
    /// div_MainGridAndDetailGrid 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_MainGridAndDetailGrid;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDCPage;
    
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDVPage;
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    MinoLix.EMData.SysModuleList module;
    private EMClientDataCache clientCache = new EMClientDataCache();
    private MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    public int iContentHeight = 600;
    private int iSearchHeight = 30;
    public string strGroupingScheme;//分组汇总
    public string strAcrossScheme;     //交叉汇总
    bool ExistFastStat;
    int gridPageCount;

    private DControlMenu dcMenu = new DControlMenu();    
    public string EMTabsScripts = "";
    private DataSet RowStyleDs = new DataSet(); // 自定义字段颜色Ds
    private DataSet CellStyleDs = new DataSet(); // 自定义字段格式Ds
    private List<string> StyleFieldList = new List<string>();//自定义字段

    IDCGridView DCgrid;
    string MasterKeyVal = "";//如果是查看明细，用来获取主表Key    
    #region 统计图变量
    /// <summary>
    /// 内容区高
    /// </summary>
    public int WebWidth;
    public int WebHeight;
    public int StatWebWidth;
    public int StatWebHeight;
    public string GroupStat = "";
    public string GroupingScheme = "分组汇总";
    public string AcrossScheme = "交叉汇总";
    #endregion
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.js.Initiator = this.Response;
        this.clientCache.DataCacheContainer = this.Application;

        string sUserID, sLanguage, strGUID;
        int iFunCode;
        iFunCode = int.Parse(XmlParam.GetParamValue("FunCode"));
        iPageH = this.PageHeight;
        iPageW = this.PageWidth - 28;
        bool isNewWinOpen = false;
        if (XmlParam.Contains("isNewWinOpen"))
        {
            bool.TryParse(XmlParam.GetParamValue("isNewWinOpen"), out isNewWinOpen);

        }
        //标志区分是否打开新的浏览器窗口【1】
        this.HideIsNewOpen.Value = isNewWinOpen.ToString().ToLower();
        if (isNewWinOpen)
        {
            this.iPageH = int.Parse(Application.Get(this.UserID + "-ScreenHeight").ToString());
            this.PageHeight = this.iPageH;
            this.iPageW = int.Parse(Application.Get(this.UserID + "-ScreenWidth").ToString());
            this.PageWidth = this.iPageW;
        }
        else
        {
            if (iPageW <= 0)
            {
                this.iPageW = int.Parse(Application.Get(this.UserID + "-tabWidth").ToString()) - 28;
                this.PageWidth = this.iPageW;
            }
            if (iPageH == 0)
            {
                this.iPageH = int.Parse(Application.Get(this.UserID + "-tabHeight").ToString());
                this.PageHeight = this.iPageH;
            }

        }


        iContentHeight = iPageH - 38;
        txtPageHeight.Value = iPageH.ToString();

        sUserID = this.UserID;
        sLanguage = this.Language;
        strGUID = this.GUID;
        string strEMSessionID = this.EMSessionID;
        this.EMSessionID = strEMSessionID;
        this.txtAppID.Value = this.EMSessionBaseInfo.AppID;

        string vGUID;
        vGUID = strGUID;
        this.txtGUID.Value = vGUID;
        this.txtUserCode.Value = this.UserID;
        this.txtLanguage.Value = this.Language;

        module = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);
        if (module == null)
        {
            js.Alert("运行错误!");
            Logger.Debug("没有找到sysmodulelist表中的数据");
            Response.Redirect(strErrPageUrl);//可用此种方法装入错误页
            return;
        }

        hidInputFunctionID.Value = (module.InputFunctionID == 0 ? iFunCode : module.InputFunctionID).ToString();
        Title = module.FunctionName;
        txtKeyField.Value = module.KeyFieldName;
        txtParentFieldName.Value = module.SuperiorCodeName;
        txtFunCode.Value = iFunCode.ToString();
        txtTitle.Value = Title;

        if (Title.Length > 8)
        {
            div_funName.InnerHtml = Title.Substring(0, 8) + "...";
            div_funName.Attributes.Add("title", Title);
        }
        else
        {
            div_funName.InnerHtml = Title;
        }
        this.txtReportVersion.Value = EMCommonConst.GetReportVersion(iFunCode);
        XmlDocument doc = SessionXml;
        if (!this.Page.IsPostBack)
        {

            this.hidfirstloadsearchtree.Value = "true";
            if (this.EMSessionBaseInfo.Language == "English")
                RelationClass = "panel-header";
            txtDate.Value = DateTime.Now.AddDays(-3).ToString();

            HidRowCountAppKey.Value = Guid.NewGuid().ToString();
            this.dcMenu.FunCode = iFunCode;
            this.dcMenu.Language = sLanguage;
            this.dcMenu.UserCode = sUserID;
            this.dcMenu.UILanguageEntity = this.UILanguageEntity;
            LoadCurFunViewDataSchema();
            txtSearchGUID.Value = strGUID;
            Load_UserControl(iFunCode, this.UserID, this.module.DataViewName, sLanguage);

            Guid fId = Guid.NewGuid();
            string sFormGUID = fId.ToString();
            txtFormGUID.Value = sFormGUID;
            string ip = Request.ServerVariables.Get("REMOTE_ADDR");
            if (ip == "::1")
            {
                ip = "127.0.0.1";
            }

            string hostName = ip;
             new MinoLix.DataVindicationServer.EMDataVindicatorSer().OpenPageLog(sFormGUID, module.FunctionName + "数据展示页面", this.EMSessionBaseInfo.CurrentUserID, ip, hostName);

            EMPersonalityData();

            InitFastStat(out ExistFastStat);
            InitControl(iFunCode, iPageH, UserID, sLanguage, module);
            hidEMTabsScripts.Value = EMTabsScripts;
            EntitySet<PopedomOperate> poEntitySet;
            clientCache.LoadPersonalData("Popedom" + EMSessionID, out poEntitySet);

            PopedomOperate PopedomOp = poEntitySet.FindFirst("FunctionID", module.FunctionID);            
            this.LoadContextMenuList(poEntitySet, div_contextMenu, true, module, sLanguage, this.UILanguageEntity);
          
            if (PopedomOp == null)
            {
                js.Alert("您没有权限使用!");
                Response.Redirect(strErrPageUrl);
                return;
            }           
            LoadExportMenu(PopedomOp, module);
            UILanguageTitle();
            EMDController.CreateButtonMenu(OperatorBtnMenu, sLanguage, this.UILanguageEntity, PopedomOp, module, this.Application);
            this.HideLinkDivFlag.Value = System.Configuration.ConfigurationManager.AppSettings["HideLinkDiv"].ToString();
            this.HideFloatDivPosition.Value = System.Configuration.ConfigurationManager.AppSettings["FloatDivPosition"].ToString();
            AssTreeOP();
            EMSysModuleExtendConfig exColumn = clientCache.EMSysModuleExtendConfig.FindFirst("EMGNID", module.FunctionID);
            if (exColumn != null)
            {
                zhanglifangan = exColumn.TelbeVikFangAn;
                if (!string.IsNullOrEmpty(zhanglifangan))
                {
                    hidtxtTelbeVikFangAn.Value = zhanglifangan;

                    OperatorBtnMenu.Items.Add("转置报表", "Transformreport");
                }
            }
        }
        else
        {
            strGUID = txtSearchGUID.Value;
            string xml = string.Empty;
            string vFunCode = string.Empty;
            new MinoLix.frameworkCommon.DAL.EMSessionManager().ReadEMSessionXML(strGUID, out vFunCode, out xml);
            doc = XmlOperator.Load(xml);

            MainGridData.Settings.VerticalScrollableHeight =    int.Parse(txtMainGridHeight.Value);
        }
        BindGridData(iFunCode, this.module, UserID, doc, strGUID);

        //设置所有的header都有筛选链接已经，是否有筛选条件的区别
        foreach (GridViewDataColumn column in MainGridData.Columns)
        {
            column.Settings.HeaderFilterMode = HeaderFilterMode.CheckedList;
        }

    }

    /// <summary>
    /// 加载导出菜单按钮
    /// </summary>
    private void LoadExportMenu(PopedomOperate PopedomOp, MinoLix.EMData.SysModuleList module)
    {
        div_ExportMenu.Controls.Add(this.dcMenu.LoadExportMenu(PopedomOp, module));
    }

    /// <summary>
    /// 个性化设置
    /// </summary>
    private void EMPersonalityData()
    {
        EntitySet<SysEMPersonalityConfig> es = null;
        clientCache.LoadPersonalData("SysEMPersonalityConfig" + this.EMSessionBaseInfo.SessionID
            , out es);
        if (es != null)
        {
            SysEMPersonalityConfig personalityConfig = es.FindFirst("UserID", this.EMSessionBaseInfo.CurrentUserID);
            if (personalityConfig != null)
            {
                this.txtRelationFunOpen.Value = personalityConfig.DefaultAssociatePanelOpen.ToString();
                this.ExpandSearchTree = personalityConfig.DefaultSearchTreeOpen ? false : true;
            }

        }
    }
    /// <summary>
    /// 合计配置菜单
    /// </summary>
    private void LoadConfigMenu(string strUserID, MinoLix.EMData.SysModuleList module)
    {
    }

    /// <summary>
    /// 辅助树的类型
    /// </summary>
    private void AssTreeOP()
    {
        MinoLix.ProjectTree.ProjectTreeType treeType;
        if (IsShowAssistTree(out treeType))
        {
            this.hidTreeType.Value = treeType.ToString();
        }
    }
    #region 动态加载控件--展示数据字典元数据
    /// <summary>
    ///  读取字典元数据
    /// </summary>
    private void LoadCurFunViewDataSchema()
    {
        string viewSchemaXml = "";
        string addViewSchemaXml = "";
        MinoLix.CommonService.CalnoTro emCommonSrv = new MinoLix.CommonService.CalnoTro();
        if (emCommonSrv.GetViewSchemaXml(EMModuleInfo.FunCode, out viewSchemaXml, out addViewSchemaXml))
        {
            viewSchemaDS = DSXmlConvertor.GetDSFromXml(viewSchemaXml);
        }
    }
    /// <summary>
    /// 是否显示辅助树
    /// </summary>
    /// <param name="treeType"></param>
    /// <returns></returns>
    bool IsShowAssistTree(out MinoLix.ProjectTree.ProjectTreeType treeType)
    {
        treeType = MinoLix.ProjectTree.ProjectTreeType.None;
        bool IsShowAssistTree = false;
        System.Data.DataColumnCollection columns = viewSchemaDS.Tables[0].Columns;
        //项目字段项目编号和项目名称
        bool isExistPID = columns.Contains("项目编号");

        //合同字段合同编号和合同名称
        bool isExistCID = columns.Contains("合同编号");

        #region 判断显示树的类型
        if (isExistPID)
        {
            treeType = ProjectTreeType.PTree;
            IsShowAssistTree = true;
        }

        if (isExistCID)
        {
            treeType = ProjectTreeType.CTree;
            IsShowAssistTree = true;
        }

        if (isExistPID && isExistCID)
        {
            treeType = ProjectTreeType.PCTree;
            IsShowAssistTree = true;
        }
        #endregion
        return IsShowAssistTree;
    }
    #endregion

    /// <summary>
    /// 标题设置为多语言
    /// </summary>
    private void UILanguageTitle()
    {
        DetailPageTitle = "快捷操作";
        GetEMLanguageRef(9810005, ref DetailPageTitle, ref DetailPageTitle);

        RelationTitle = "关联功能";
        GetEMLanguageRef(929, ref RelationTitle, ref RelationTitle);

        ProbjectTitle = "项目树";
        GetEMLanguageRef(9810006, ref ProbjectTitle, ref ProbjectTitle);

        configTitle = "配置";
        GetEMLanguageRef(123, ref configTitle, ref configTitle);

        PhotoTitle = "图形";
        GetEMLanguageRef(951, ref PhotoTitle, ref PhotoTitle);

        SearchTreeTitle = "辅助查询";
        GetEMLanguageRef(230, ref SearchTreeTitle, ref SearchTreeTitle);

        GetEMLanguageRef(9810007, ref masterGridTitle, ref masterGridTitle);
        GetEMLanguageRef(9810008, ref MasterGridHidTitle, ref MasterGridHidTitle);

        LanguageBase languageBase = new LanguageBase();
        languageBase.Add(9810017, "您没有选择任何共享人!");
        languageBase.Add(929, "关联功能");
        languageBase.Add(230, "辅助查询");
        languageBase.Add(123, "配置");
        languageBase.Add(951, "图形");
        languageBase.Add(9810006, "项目树");
        languageBase.Add(9810009, "当前");
        languageBase.Add(697, "页");
        languageBase.Add(9810010, "请激活要查看的明细数据!");
        languageBase.Add(1500, "分组汇总");
        languageBase.Add(1501, "交叉汇总");
        //批量业务共享使用的字符串
        languageBase.Add(9810011, "这些数据处于锁定状态");
        languageBase.Add(9810012, "请等待解锁后操作");
        languageBase.Add(9810013, "批量共享成功!");
        languageBase.Add(9810014, "您确定要将主网格全部数据批量共享给选择的员工?");
        languageBase.Add(169, "业务共享");
        languageBase.Add(9810015, "批量移交");
        languageBase.Add(140, "批量反审核");
        languageBase.Add(107, "高级查询");
        languageBase.Add(9810016, "请选择要操作的数据!");
        languageBase.Add(193, "配置视图字段标题!");
        languageBase.Add(202, "配置网格显示字段!");
        languageBase.Add(199, "配置网格运算!");
        languageBase.Add(239, "配置多条件查询字段!");
        languageBase.Add(135, "配置关联功能!");
        languageBase.Add(9810138, "页面设计!");
        languageBase.Add(139001, "配置控件属性!");
        languageBase.Add(236, "配置明细视图字段标题!");
        languageBase.Add(696, "配置明细网格显示字段!");
        languageBase.Add(139, "配置明细网格运算!");

        RegisterLanguageVariableOperator regVarOps = new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, Language);
        this.ClientScriptBlockRegister("remindjs", regVarOps.GetJsVarList());
    }


 

    #region 初始化面板和控制控件
    /// <summary>
    /// 初始化面板和布局
    /// </summary>
    /// <param name="iFunCode"></param>
    /// <param name="iPageH"></param>
    /// <param name="strUserID"></param>
    /// <param name="sLanguage"></param>
    /// <param name="module"></param>
    private void InitControl(int iFunCode, int iPageH, string strUserID, string sLanguage, MinoLix.EMData.SysModuleList module)
    {
        if (module != null)
        {
            divDCPage.Style.Add("height", iPageH + "px");
            iPageH = iPageH - iSearchHeight;

            int splitterHeight = 5;
            //初始化分栏
            if (module.InputMode == "单表多级模式")
            {
                string strGridMode = "网格模式";
                GetEMLanguageRef(1586, ref strGridMode, ref strGridMode);

                string strTreeMode = "树模式";
                GetEMLanguageRef(1587, ref strTreeMode, ref strTreeMode);
                tdTreeSearch.InnerText = strTreeMode;

                tdTreeSearch.Visible = true;
            }
            else
            {
                tdTreeSearch.Visible = false;
                Td1.Visible = false;
            }

            this.ASPxSplitter1.Panes[0].Collapsed = ExpandSearchTree;
            if (!ExpandSearchTree)
            {
                this.hidfirstloadsearchtree.Value = "false";
            }
            if (module.ExecuteMode == "管理中心" || (module.ExecuteMode == "录入数据" && module.InputMode == "主从模式"))
            {
                DetailPageTitle = "明细数据";                
                int CurrentTabIndex = 0;
                int grdHeight = iPageH / 2 + 200;

                string EMTabsScript = EMDataControllerDetailTabsCreator.CreateDetailEMTabs(iFunCode, sLanguage, grdHeight, strUserID, div_ShortPanel, out CurrentTabIndex);
                this.EMTabsScripts = EMTabsScript;
                if (CurrentTabIndex > 0)
                {
                    this.ASPxSplitter1.Height = iPageH - 10;

                    this.detailgrid.Visible = true;
                    if (this.Page.Request.Browser.Version == "6.0")
                    {
                        this.ASPxSplitter1.Panes[1].Panes[1].PaneStyle.Paddings.PaddingRight = Unit.Parse("20px");
                    }
                    iMaingridH = iPageH - grdHeight + 200;

                    this.div_MainGridAndDetailGrid.Style.Add("height", iPageH - 15 + "px");

                }
                else
                {
                    this.ASPxSplitter1.Panes[1].Panes[1].Visible = false;
                    iMaingridH = iPageH - 150;
                    this.div_MainGridAndDetailGrid.Style.Add("height", iPageH - 15 + "px");


                }

            }
            else if (ExistFastStat)
            {
                this.ASPxSplitter1.Panes[1].Panes[0].ShowCollapseBackwardButton = DevExpress.Utils.DefaultBoolean.False;
                this.ASPxSplitter1.Panes[1].Panes[1].Visible = false;
                iMaingridH = iPageH - 150;
                this.div_MainGridAndDetailGrid.Style.Add("height", iPageH - 15 + "px");

            }
            else
            {
                this.ASPxSplitter1.Panes[1].Panes[0].ShowCollapseBackwardButton = DevExpress.Utils.DefaultBoolean.False;
                this.ASPxSplitter1.Panes[1].Panes[1].Visible = false;
                this.div_ShortPanel.Style.Add("display", "none");
                iMaingridH = iPageH - 25;

                this.div_MainGridAndDetailGrid.Style.Add("height", iPageH - 15 + "px");
            }

            TreeMode.Style.Add("height", iMaingridH - splitterHeight + "px");
            iMaingridH = iMaingridH - 77 - splitterHeight;
            MainGridData.Settings.VerticalScrollableHeight = iMaingridH;
            txtMainGridHeight.Value = iMaingridH.ToString();

        }
        else
        {
            Response.Redirect(strErrPageUrl);
        }

        if (this.Page.Request.Browser.Version == "6.0")
        {
            this.ASPxSplitter1.Panes[1].Panes[0].PaneStyle.Paddings.PaddingRight = Unit.Parse("20px");
        }
    }
    #endregion

    #region 显示主空间主网格内容
    private void GetGridStyleDs(int iFunCode)
    {
        if (clientCache.EMCustomStyleForGridRow != null)
        {
            EMCustomStyleForGridRow[] rows = clientCache.EMCustomStyleForGridRow.FindAll("GNID", iFunCode);
            if (rows != null && rows.Length > 0)
            {
                RowStyleDs = clientCache.EMCustomStyleForGridRow.FindAllToDataSet("GNID", iFunCode);
            }
        }

        if (clientCache.EMCustomStyleForGridCell != null)
        {
            EMCustomStyleForGridCell[] cells = clientCache.EMCustomStyleForGridCell.FindAll("GNID", iFunCode);
            if (cells != null && cells.Length > 0)
            {
                CellStyleDs = clientCache.EMCustomStyleForGridCell.FindAllToDataSet("GNID", iFunCode);
            }
        }

        if (clientCache.EMCustomStyleFields != null)
        {
            EMCustomStyleFields[] fields = clientCache.EMCustomStyleFields.FindAll("GNID", iFunCode);
            if (fields != null && fields.Length > 0)
            {
                foreach (DataRow dr in clientCache.EMCustomStyleFields.FindAllToDataSet("GNID", iFunCode).Tables[0].Rows)
                {
                    StyleFieldList.Add(dr["FieldName"].ToString());
                }
            }
        }
    }

    /// <summary>
    /// 显示主网格的数据
    /// </summary>
    /// <param name="iFunCode"></param>
    /// <param name="module"></param>
    /// <param name="strUserID"></param>
    /// <param name="ConditionXml"></param>
    /// <param name="sGUID"></param>
    private void BindGridData(int iFunCode, MinoLix.EMData.SysModuleList module, string strUserID, XmlDocument ConditionXml, string sGUID)
    {
        try
        {
            GetGridStyleDs(iFunCode);
            DCgrid = new MinoLix.GridView.DCGridViewImpl();
            DCgrid.Grid = MainGridData;
            DCgrid.module = module;
            DCgrid.iFunCode = iFunCode;
            DCgrid.MasterKeyFieldValue = MasterKeyVal;
            DCgrid.KeyFieldName = module.KeyFieldName;
            DCgrid.ClientCache = this.clientCache;
            DCgrid.sUserID = strUserID;
            DCgrid.Language = Language;
            DCgrid.ViewName = module.DataViewName;
            DCgrid.ConditionXml = ConditionXml;
            DCgrid.SearchGUID = sGUID;
            DCgrid.RowStyleDs = this.RowStyleDs;
            DCgrid.CellStyleDs = this.CellStyleDs;
            DCgrid.StyleFieldList = this.StyleFieldList;
            DCgrid.CurrentPage = -100;
            try
            {
                DCgrid.BindGridData();
            }
            catch (EMBusinessRuleException eMBusinessRuleException)
            {
                this.MainGridData.JSProperties["cptxtRemindInfo"] = eMBusinessRuleException.Message.Replace("'", "").Replace("\"", "");
            }
            //设置每页显示的记录数
            MainGridData.SettingsPager.PageSize = EMModuleInfo.ReaderDataNumber;

            MainGridData.SettingsPager.Visible = true;

            MainGridData.Settings.VerticalScrollBarMode = ScrollBarMode.Auto;
            MainGridData.Settings.HorizontalScrollBarMode = ScrollBarMode.Auto;

            if (!DataSetUtil.IsEmptyRows(DCgrid.DetailDataSet))
            {
                MainGridData.SettingsDetail.ShowDetailRow = true;//显示明细数据

                MainGridData.SettingsDetail.AllowOnlyOneMasterRowExpanded = true;//只有一条明细数据
                //创建明细
                MainGridData.Templates.DetailRow = new MinoLix.GridView.ASPxTemplateImpl(CreatorDetailTabs(DCgrid.DetailDataSet));

                MainGridData.SettingsDetail.ExportMode = GridViewDetailExportMode.All;


                txtOutExcelMode.Value = "ZLReport";//导出Excel
                this.div_ShortPanel.Style.Add("display", "none");//隐藏明细操作

            }
            DCgrid.GridViewCount(iFunCode, iFunCode, strUserID);

            if (!MainGridData.Settings.ShowFooter)
            {
                MainGridData.Settings.VerticalScrollableHeight = (int.Parse(txtMainGridHeight.Value)) + 20;
            }
            gridPageCount = DCgrid.PageCount;

            txtPageCount.Text = DCgrid.PageCount.ToString();
            txtCurrentPage.Value = DCgrid.CurrentPage.ToString();


            Guid rowCountKey;
            if (Guid.TryParse(this.HidRowCountAppKey.Value, out rowCountKey))
                Application[this.HidRowCountAppKey.Value] = gridPageCount;

            if (!this.Page.IsPostBack)
            {
                DCgrid.GridCaption();
                //设置网格分组面板文字
                string strInfo = "拖放列标题到这个区域以进行分组显示与统计";
                GetEMLanguageRef(323, ref strInfo, ref strInfo);
                this.MainGridData.SettingsText.GroupPanel = strInfo;
                this.MainGridData.SettingsText.EmptyDataRow = "没有您要显示的数据";
                DCgrid.SetGridViewLayout();
            }

            #region ..隐藏列
            EntitySet<EMSysMasterFieldAccessLimitConfig> columnConfig = clientCache.EMSysMasterFieldAccessLimitConfig;
            if (columnConfig != null && columnConfig.Items.Count > 0)
            {
                EMSysMasterFieldAccessLimitConfig entity = columnConfig.FindFirst(new string[] { "PostID", "EMGNID" }, new object[] { this.Application.Get("Post_" + this.EMSessionBaseInfo.CurrentUserID).ToString(), iFunCode });

                if (entity != null)
                {
                    string[] noVisibleFieldList = string.IsNullOrEmpty(entity.NoVisibleFieldList) ? null : entity.NoVisibleFieldList.Split(',');
                    if (noVisibleFieldList != null)
                    {
                        foreach (string column in noVisibleFieldList)
                        {
                            try
                            {
                                MainGridData.Columns[column].Visible = false;
                            }
                            catch
                            { }
                        }
                    }

                }
            }
            #endregion           
        }
        catch (Exception ex)
        {
            js.Alert("运行时错误,请与管理员联系!");
            Logger.Debug(ex.Message);
            return;
        }
    }

    private ASPxPageControl CreatorDetailTabs(DataSet ds)
    {

        ASPxPageControl pageControl = new ASPxPageControl();
        pageControl.ID = "ASPxPageControl1";
        pageControl.ClientInstanceName = "detailTabPage";
        pageControl.ActiveTabIndex = 0;
        pageControl.CssFilePath = "~/App_Themes/Aqua/{0}/styles.css";
        pageControl.CssPostfix = "Aqua";
        pageControl.EnableTabScrolling = true;
        pageControl.EncodeHtml = false;
        pageControl.Height = Unit.Parse("100%");
        pageControl.RightToLeft = DevExpress.Utils.DefaultBoolean.False;
        pageControl.SpriteCssFilePath = "~/App_Themes/Aqua/{0}/sprite.css";
        pageControl.TabSpacing = Unit.Parse("3px");
        pageControl.Width = Unit.Parse("100%");
        pageControl.ContentStyle.Paddings.Padding = Unit.Parse("0px");
        pageControl.ContentStyle.Border.BorderStyle = BorderStyle.Solid;
        pageControl.ContentStyle.Border.BorderWidth = Unit.Parse("1px");

        foreach (DataTable dt in ds.Tables)
        {
            TabPage tabPage = new TabPage();
            tabPage.Name = dt.TableName;
            tabPage.Text = dt.TableName.Split('-')[1].ToString();
            tabPage.Controls.Add(CreateDetailGrid(dt));
            pageControl.TabPages.Add(tabPage);
        }
        return pageControl;
    }
    /// <summary>
    /// 获取多条数据读取条数，如果没有设置，返回30
    /// </summary>
    /// <returns></returns>
    private int getReaderNum()
    {
        int ReaderNum = 30;
        SysEMPersonalityConfig personalityConfig = null;
        EntitySet<SysEMPersonalityConfig> es = null;
        clientCache.LoadPersonalData("SysEMPersonalityConfig" + EMSessionBaseInfo.SessionID,
            out es);

        if (es != null)
        {
            personalityConfig = es.FindFirst("UserID", this.UserID);
            if (personalityConfig != null)
            {
                ReaderNum = personalityConfig.DefaultSearchPageSize;
                if (ReaderNum <= 0)
                {
                    ReaderNum = 30;
                }
            }
        }
        return ReaderNum;
    }


    /// <summary>
    /// 创建明细表
    /// </summary>
    /// <param name="dt"></param>
    private ASPxGridView CreateDetailGrid(DataTable dt)
    {
        ASPxGridView gridView = new ASPxGridView();
        gridView.Attributes.Add("EMTableName", dt.TableName);//用于定位
        gridView.ID = Guid.NewGuid().ToString();
        gridView.Width = Unit.Parse("100%");
        gridView.ClientInstanceName = dt.TableName;
        DataView dt_view = new DataView(dt);
        gridView.KeyFieldName = dt.PrimaryKey[0].ColumnName.ToString();
        gridView.SettingsPager.PageSize = Int32.MaxValue;
        gridView.Settings.ShowStatusBar = GridViewStatusBarMode.Auto;
        gridView.Paddings.Padding = Unit.Parse("0px");
        gridView.SettingsBehavior.AllowDragDrop = false;
        gridView.SettingsBehavior.AllowSort = false;
        gridView.SettingsBehavior.ColumnResizeMode = DevExpress.Web.ColumnResizeMode.Control;
        gridView.DataSource = dt_view;
        gridView.DataBind();
        gridView.BeforePerformDataSelect += new EventHandler(detailGrid_DataSelect);
        gridView.DataBinding += new EventHandler(detailGrid_DataBinding);
        return gridView;
    }

    /// <summary>
    /// 载入用户任务空间中定制的快捷查询面板+本页面所用到的用户控件
    /// 应该只在第一次启动时才载入，post back时，直接从session变量中获取
    /// </summary>
    private void Load_UserControl(int ifuncode, string sUserID, string strViewName, string language)
    {
        this.EMFastSearchPanel1.ViewName = strViewName;
        this.EMFastSearchPanel1.Language = language;
        this.EMFastSearchPanel1.FunCode = ifuncode;
        this.EMFastSearchPanel1.ViewSchemaXml = viewSchemaDS;
    }

    /// <summary>
    /// 回调方法(切换页面、排序)后保存布局
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void MainGridData_CustomCallback(object sender, DevExpress.Web.ASPxGridViewCustomCallbackEventArgs e)
    {
        //分页之后保存Layout
        string list = MainGridData.SaveClientLayout();
        EMWebGridLayoutConfig layoutConfig = new EMWebGridLayoutConfig();
        layoutConfig.SaveWebGridLayout(this.EMSessionBaseInfo.CurrentUserID, this.EMModuleInfo.FunCode, list, WebGridType.DevGrid);
    }
    /// <summary>
    /// 回到回调之前的操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void MainGridData_BeforeGetCallbackResult(object sender, EventArgs e)
    {
        try
        {
            txtPageCount.Text = gridPageCount.ToString();


            int iRowVisibleIndex = (MainGridData.PageIndex) * MainGridData.SettingsPager.PageSize;
            if (!string.IsNullOrEmpty(txtKeyFieldVal.Value))
            {
                iRowVisibleIndex = MainGridData.FindVisibleIndexByKeyValue(txtKeyFieldVal.Value);
            }
            if (iRowVisibleIndex < 0)
                iRowVisibleIndex = 0;

            if (MainGridData.GroupCount > 0)
            {
                MainGridData.Settings.VerticalScrollableHeight -= 10;
            }
            else
            {
                MainGridData.Settings.VerticalScrollableHeight = MainGridData.Settings.VerticalScrollableHeight;
            }
        }
        catch
        { }

    }
    #endregion

    protected void MainGridData_HtmlRowPrepared(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
    {
        if (DCgrid != null)
            DCgrid.GridHtmlRowPrepared(e);
    }
    protected void MainGridData_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridViewTableDataCellEventArgs e)
    {
        if (DCgrid != null)
            DCgrid.GridHtmlDataCellPrepared(e);
    }
    #region 明细表事件
    protected void detailGrid_DataSelect(object sender, EventArgs e)
    {
        MasterKeyVal = (sender as ASPxGridView).GetMasterRowKeyValue().ToString();
    }

    /// <summary>
    /// 数据绑定
    /// 主要设置哪些字段可以看到
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void detailGrid_DataBinding(object sender, EventArgs e)
    {
        ASPxGridView detailGrid = (ASPxGridView)sender;
        DataTable dt = DCgrid.DetailDataSet.Tables[detailGrid.ClientInstanceName];
        if (dt.Rows.Count > 0)
        {
            DataRow[] dt_new = dt.Select(EMModuleInfo.KeyField + "='" + MasterKeyVal.Replace("'", "''") + "'");
            DataTable dt_Details = dt.Copy();
            dt_Details.Clear();
            foreach (DataRow dr in dt_new)
            {
                dt_Details.ImportRow(dr);
            }

            detailGrid.DataSource = dt_Details;
        }
    }
    #endregion



    //导出Excel
    protected void btnTest_Click(object sender, System.EventArgs e)
    {

        ASPxGridViewExporter export = new ASPxGridViewExporter();
        export.ID = "Exporter1";
        export.GridViewID = "MainGridData";
        export.DataBind();
        Page.Controls.Add(export);
        export.WriteXlsToResponse();

    }

    /// <summary>
    /// 分组导出Excel
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnMainExcel_Click(object sender, System.EventArgs e)
    {

        ASPxGridViewExporter export = new ASPxGridViewExporter();
        export.ID = "Exporter1";
        export.GridViewID = "MainGridData";

        MainGridData.SettingsDetail.ShowDetailRow = false;
        MainGridData.SettingsDetail.AllowOnlyOneMasterRowExpanded = false;
        MainGridData.Templates.DetailRow = null;
        MainGridData.SettingsDetail.ExportMode = GridViewDetailExportMode.None;
        export.DataBind();
        Page.Controls.Add(export);
        export.WriteXlsToResponse();

    }
    #region 统计图控制
    private void InitFastStat(out bool bolExistFastStat)
    {
        bolExistFastStat = true;
        this.txtGUID.Value = this.GUID;
        int intFunCode = EMModuleInfo.FunCode;
        switch (intFunCode)
        {
            case 301:
            case 302:
                this.tdCompareChart.Visible = true;
                break;
            case 308:
            case 310:
                this.tdCompareChart.Visible = true;
                this.tdJSAP.Visible = false;
                this.trJSAP.Visible = false;
                this.tdYJJZ.Visible = true;
                this.trYJJZ.Visible = true;
                break;
            case 309:
            case 311:
                this.tdCompareChart.Visible = true;
                this.tdJSAP.Visible = true;
                this.trJSAP.Visible = true;
                this.tdYJJZ.Visible = false;
                this.trYJJZ.Visible = false;
                break;
            default:
                this.tdCompareChart.Visible = false;
                break;
        }
        GetEMLanguageRef(1500, ref this.GroupingScheme, ref this.GroupingScheme);// "分组汇总";
        GetEMLanguageRef(1501, ref this.AcrossScheme, ref this.AcrossScheme);// "交叉汇总";
        string UserID = this.UserID;
        string sViewName = this.EMModuleInfo.ViewName;
        int iFunCode = this.EMModuleInfo.FunCode;
        DataSet ds_grouping, ds_across;
        MinoLix.frameworkCommon.DAL.EMTongJiFangAnDAL EMTongji = new MinoLix.frameworkCommon.DAL.EMTongJiFangAnDAL();
        EMTongji.GetFastStatConfigAccordToUserId(UserID, sViewName, iFunCode.ToString(), out ds_grouping, out ds_across);
        int iGroupingItemNum = 0;
        int iAcrossItemNum = 0;
        this.strGroupingScheme = CreatFieldSetString(ds_grouping, "GroupingScheme", out iGroupingItemNum);
                
        tdGroupingScheme.InnerHtml = "<div id=\"divGroupingScheme\" style=\"overflow: auto;\"><div  class=\"faststatTitleTxt\" >分组汇总</div>" +
         "<table class=\"faststatContent\" id=\"tabGroupingScheme\" style=\"width: 100%;\">" +
               this.strGroupingScheme + "</table>" +
         "</div>";

        if (iGroupingItemNum == 0 && iAcrossItemNum == 0 && !this.tdCompareChart.Visible)
        {
            bolExistFastStat = false;
        }
        this.hidBolExistFastStat.Value = bolExistFastStat.ToString();

    }

    private string CreatFieldSetString(DataSet ds, string operateWay, out int itemnum)
    {
        StringBuilder sb = new StringBuilder();
        string schemeString = "";
        string valString = "";
        int itemNum = 0;
        DataRow[] drAry = ds.Tables[0].Select("常用标志=1");
        if (drAry.Length > 0)
        {
            foreach (DataRow row in drAry)
            {
                string trClass = "";

                itemNum++;
                sb.Append("<tr height=\"20px\" class=\"" + trClass + "\">");
                if (operateWay == "GroupingScheme")
                {
                    sb.Append("<td width=\"100%\"  align=\"left\" title='" + HttpUtility.HtmlEncode(row["说明"].ToString()) + "'>" +
                                  "<img src='../images/P_leftbtn.gif'>" +
                                  "<a href=\"javascript:SearchScheme('" + ScriptLinkArgument(operateWay) + "','" +
                                          ScriptLinkArgument(row["编号"].ToString()) + "','" + ScriptLinkArgument(valString) + "');\" >" + HttpUtility.HtmlEncode(row["方案名称"].ToString()) + "</a>" +
                              "</td>");
                }
                else
                {
                    StringBuilder strXML = new StringBuilder();
                    strXML.Append("<table>");
                    strXML.Append("<X轴数据字段>");
                    strXML.Append(row["X轴数据字段"].ToString());
                    strXML.Append("</X轴数据字段>");
                    strXML.Append("<Y轴数据字段>");
                    strXML.Append(row["Y轴数据字段"].ToString());
                    strXML.Append("</Y轴数据字段>");
                    strXML.Append("<计算字段>");
                    strXML.Append(row["计算字段"].ToString());
                    strXML.Append("</计算字段>");
                    strXML.Append("</table>");
                    string strAcross = strXML.ToString();
                    sb.Append("<td width=\"100%\"  align=\"left\" title=\"" + HttpUtility.HtmlEncode(row["说明"].ToString()) + "\">" +
                                  "<img src='../images/P_leftbtn.gif'>" +
                                  "<a href=\"javascript:SearchScheme('" + ScriptLinkArgument(operateWay) + "','" +
                                          ScriptLinkArgument(row["编号"].ToString()) + "','" + ScriptLinkArgument(strAcross) + "');\" >" + HttpUtility.HtmlEncode(row["方案名称"].ToString()) + "</a>" +
                               "</td>");
                }
                sb.Append("</tr>");
            }
        }
        if (itemNum == 0)
        {
            sb.Append("<tr height=\"30px\">");
            sb.Append("<td width=\"100%\"  align=\"left\">&nbsp;</td>");
            sb.Append("</tr>");
        }

        itemnum = itemNum;
        schemeString = sb.ToString();
        return schemeString;
    }

    private static string ScriptLinkArgument(string value)
    {
        string script = HttpUtility.JavaScriptStringEncode(value ?? string.Empty).Replace("%", "\\u0025");
        return HttpUtility.HtmlEncode(script);
    }
    #endregion
}
