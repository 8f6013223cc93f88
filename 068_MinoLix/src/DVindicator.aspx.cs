/*
 * Builds the server side of a page that shows, adds, edits or deletes one record of a module. It
 * reads the open mode and key value from the parameter set, loads module, permission and personal
 * settings from the shared client cache, and fetches the record as a DataSet. From these it
 * renders toolbars, context menus and a stack of accordion panels, and fills many hidden inputs so
 * client script can read modes, keys and sizes. Page_Load runs a fixed sequence whose steps mostly
 * talk through fields, not return values. The Init*Panel methods only create panel objects and set
 * expand flags; CreatePanel later fills each non-null panel and adds it to div_Accordion.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;
using Mirono.DEO;
using Mirono.DEO.Typed;

public partial class WebPage_DVindication_DVindicator : EMSessionPage
{
    /// <summary>
    /// The mode the page was opened in, such as Add, Edit, Browse or Delete. CreateOperatorBtn may
    /// change it through a ref argument, and every later step uses the changed value.
    /// </summary>
    private string OpenMode;
    /// <summary>
    /// A sub-mode that picks the layout in Browse. CheckedApporeData can clear it to empty, which
    /// then falls into the default Browse branch.
    /// </summary>
    private string ExecOpenMode;
    /// <summary>
    /// Compared against SysModuleOp.InputMode in InitDetailPanel. The detail panel exists only
    /// while the two match, so this default decides the layout when InitValue returns before
    /// reassigning it.
    /// </summary>
    private string InputMode = "主从模式";
    public string strclose = "关闭";
    public string RelationTitle = "关联功能";
    private string RelationFunCode;
    private string KeyFieldVal;
    private bool bolNewWinOpen;
    private int EMGNID;
    private int iPageWidth;
    public int iPageHeight;
    /// <summary>
    /// Public, so the markup can read it. The 500 default is replaced by PageHeight - 50 near the
    /// end of Page_Load.
    /// </summary>
    public int ifraHeight = 500;
    public string RelationClass = "panel-headerCh";
    /// <summary>
    /// The cache is bound to the Application object in Page_Load before any lookup. All module,
    /// permission and configuration reads in this page go through it.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private PopedomOperate PopeDomOp;
    private EntitySet<PopedomOperate> EntitySetPopedomOperate;
    private SysModuleList SysModuleOp;
    private EMLanguageManage lang;
    private MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    private EntitySet<EMUILanguage> languageOp;
    /// <summary>
    /// Height in pixels of the main tab area. InitValue sets it from the page height, then
    /// InitDetailPanel, InitRelationPanel and InitAppMootPanel may overwrite it in that order.
    /// CreatePanel uses whatever value was written last.
    /// </summary>
    private int dtabH = 300;
    /// <summary>
    /// PageWidth - 40, set in InitValue. It is the width handed to every panel and the base for
    /// iframe and tab widths.
    /// </summary>
    private int panelWidth;
    private EMLayOutPannel mainDVPanel;
    private EMLayOutPannel detailPanel;
    private EMLayOutPannel relationPanel;
    private EMLayOutPannel appFilesPanel;
    private EMLayOutPannel imgFiledPanel;
    private EMLayOutPannel appMootPanel;
    private EMLayOutPannel BizRevertPanel;
    private EMLayOutPannel GuidancePanel;
    private DataSet DVDataSet;
    public string ImgFieldName;
    /// <summary>
    /// Script produced by InitRelationPanel and registered later by createRelationContent, so both
    /// methods must run in that order on the same request.
    /// </summary>
    private string tabScriptStr = string.Empty;
    private string tabHtmlStr = string.Empty;
    /// <summary>
    /// Set by CreateAccordionPanels and passed to the extension buttons as the page status. It
    /// stays empty when the open mode matches no case.
    /// </summary>
    private string strPageOPStatus = string.Empty;
    private string strPageOPAction = string.Empty;
    private string formGuid = string.Empty;
    private bool DVExpand;
    private bool ImgFieldExpand;
    private bool DetailExpand;
    private bool AppendExpand;
    private bool RelationExpand;
    private bool AppMootExpand;
    private bool ImgFieldDisplay;
    private bool AppMootDisplay;
    private DataSet PersonalityDataSet;
    /// <summary>
    /// One panel per related-detail configuration of this module, built in the same order as
    /// FindAll returns the configurations. CreatePanel pairs this list with the configurations by
    /// position.
    /// </summary>
    private List<EMLayOutPannel> RelationBizDetailList = new List<EMLayOutPannel>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The base page runs first, so session, module info and the parameter set are ready before
        // this method uses them.
        base.Page_Load(sender, e);
        js.Initiator = Response;
        clientCache.DataCacheContainer = Application;
        string templateConfigXml, errorMessage;
        // If the module has a template configuration, the FieldName of its first row becomes
        // ImgFieldName. With no configuration or no rows, the field stays null and the hidden
        // input gets that value.
        if (new MinoLix.DataVindicationServer.EMDataVindicatorSer().GetEMModuleWordTemplateConfigData(EMModuleInfo.FunCode, out templateConfigXml, out errorMessage) && !string.IsNullOrEmpty(templateConfigXml))
        {
            DataSet templateConfig = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(templateConfigXml);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(templateConfig))
            {
                ImgFieldName = templateConfig.Tables[0].Rows[0]["FieldName"].ToString();
            }
        }
        txtImgFieldName.Value = ImgFieldName;
        txtGUID.Value = GUID;
        txtUserCopmanyCode.Value = EMCommonConst.UserCompanyCode;
        // The order below matters. InitValue loads the module and permissions everything else
        // needs, CreateOperatorBtn may rewrite OpenMode before the panels are chosen, and
        // CreatExtendBtnHtml reads the status set by CreateAccordionPanels. An exception stops the
        // remaining steps and shows up only as a log entry and an alert.
        try
        {
            LoadRemindInfo();
            InitValue();
            if (OpenMode == "Browse")
            {
                // This reads the raw query string, not the parameter set used elsewhere. The
                // button appears only for a Browse page reached from a previous AidanceData
                // execution.
                string lastExecOpenMode = Request.QueryString["LastExecOpenMode"];
                if (lastExecOpenMode == "AidanceData")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(string), "setAidanceOver", "$(function(){ $(\"#btnAidanceOver\").show(); });", true);
                }
            }
            initDVDataSet();
            CreateOperatorBtn();
            CreateAccordionPanels();
            CreateMenu();
            ifraHeight = PageHeight - 50;
            // A missing WorkFlowMode app setting gives the client an empty string instead of null.
            txtWFMode.Value = ConfigurationManager.AppSettings["WorkFlowMode"] == null ? "" : ConfigurationManager.AppSettings["WorkFlowMode"].ToString();
            LockEditRecord();
            CreatExtendBtnHtml();
        }
        catch (Exception ex)
        {
            Logger.Error(ex);
            js.Alert(ex.Message);
        }
    }

    /// <summary>
    /// Locks the record for the current user and application, but only on the first load of an Edit
    /// or Supply page. Postbacks do not lock again, and the lock result message is not read.
    /// </summary>
    private void LockEditRecord()
    {
        if (!Page.IsPostBack)
        {
            if (OpenMode == "Edit" || OpenMode == "Supply")
            {
                string message = string.Empty;
                new MinoLix.DataVindicator.DAL.EMDataVindicatorHelperDAL().LockData(EMModuleInfo.FunCode, KeyFieldVal, AppID, UserID, out message);
            }
        }
    }

    /// <summary>
    /// Copies the request parameters and session values into fields and hidden inputs, works out
    /// the page size, loads the module and permission data, and sets the starting height of the
    /// main tab area. If the permission set is empty it returns right after filling txtFunCode. In
    /// that case Title, InputMode, the client scripts and the personality data are skipped, and
    /// dtabH and panelWidth keep their defaults.
    /// </summary>
    private void InitValue()
    {
        OpenMode = XmlParam.GetParamValue("OpenMode");
        txtOldOpenMode.Value = XmlParam.GetParamValue("OldOpenType");
        RelationFunCode = XmlParam.GetParamValue("RelationFunCode");
        KeyFieldVal = XmlParam.GetParamValue("KeyFieldVal");
        // RelationFunCode comes straight from the parameter set; if the parameter were absent and
        // null came back, ToString would throw and Page_Load would report it.
        txtRealtionFunId.Value = RelationFunCode.ToString();
        // A new GUID on every request, including postbacks. It is later passed to the copy-add
        // attachment list together with UserID.
        formGuid = Guid.NewGuid().ToString();
        txtFormGUID.Value = formGuid;
        txtRelationFieldVal.Value = XmlParam.GetParamValue("RelationVal");
        txtKeyFieldVal.Value = KeyFieldVal;
        txtKeyField.Value = EMModuleInfo.KeyField;
        ExecOpenMode = XmlParam.GetParamValue("ExecOpenMode");
        txtForbidRelateAdd.Value = "false";
        if (XmlParam.Contains("isNewWinOpen"))
        {
            // A value that is not a valid boolean leaves bolNewWinOpen false, so the page is sized
            // as a tab.
            bool.TryParse(XmlParam.GetParamValue("isNewWinOpen"), out bolNewWinOpen);
        }
        if (OpenMode == "Browse")
        {
            // Runs before ExecOpenMode is written to txtExecOpenMode, so the client sees the value
            // after a possible clear.
            CheckedApporeData();
        }
        txtExecOpenMode.Value = ExecOpenMode;
        txtLanguage.Value = EMSessionBaseInfo.Language;
        txtOpenType.Value = OpenMode;
        if (EMSessionBaseInfo.Language == "English")
        {
            RelationClass = "panel-header";
        }
        txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;
        txtAppID.Value = EMSessionBaseInfo.AppID;
        EMGNID = EMModuleInfo.FunCode;
        languageOp = UILanguageEntity;
        lang = new EMLanguageManage(EMSessionBaseInfo.Language, languageOp);
        iPageHeight = PageHeight;
        iPageWidth = PageWidth;
        // A new window takes its size from the screen size stored in Application for this user. A
        // tab keeps the base page size and falls back to the stored tab size only for a zero
        // dimension. A missing Application entry makes ToString throw, which Page_Load catches.
        if (bolNewWinOpen)
        {
            iPageHeight = int.Parse(Application.Get(UserID + "-ScreenHeight").ToString());
            PageHeight = iPageHeight;
            iPageWidth = int.Parse(Application.Get(UserID + "-ScreenWidth").ToString());
            PageWidth = iPageWidth;
        }
        else
        {
            if (iPageWidth == 0)
            {
                iPageWidth = int.Parse(Application.Get(UserID + "-tabWidth").ToString());
                PageWidth = iPageWidth;
            }
            if (iPageHeight == 0)
            {
                iPageHeight = int.Parse(Application.Get(UserID + "-tabHeight").ToString());
                PageHeight = iPageHeight;
            }
        }
        // Client sizes are 30 pixels smaller than the page. For example, a width of 1280 gives
        // "1250".
        txtwidth.Value = (iPageWidth - 30).ToString();
        txtheight.Value = (iPageHeight - 30).ToString();
        GetGlobalConfig();
        // This can redirect EMGNID to the module's input function, so every later lookup by
        // EMGNID, including permissions, uses that id.
        LoadSysmoduleList();
        txtTabName.Value = SysModuleOp.DataTableName;
        txtFunCode.Value = EMGNID.ToString();
        if (!LoadPopedomOpeatorData())
        {
            return;
        }
        InputMode = SysModuleOp.InputMode;
        if (EMSessionBaseInfo.Language == "English")
        {
            Title = SysModuleOp.English;
        }
        else
        {
            Title = SysModuleOp.Chinese;
        }
        td_Title.InnerText = "当前页面：" + Title;
        txtInputMode.Value = InputMode;
        // Assumes a post list is stored in Application for the user. Elsewhere the same entry is
        // checked for null first, but here a missing entry throws.
        txtPostID.Value = Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID).ToString();
        if (OpenMode != "Delete")
        {
            JscriptRegister();
        }
        EMPersonalityData();
        // The starting tab height is the page height minus a fixed margin, larger in a new window.
        // For example, a height of 900 gives 555 in a new window and 755 in a tab. Panel
        // initialisation may replace it later.
        if (bolNewWinOpen)
        {
            dtabH = iPageHeight - 345;
        }
        else
        {
            dtabH = iPageHeight - 145;
        }
        // Every add-style mode, including the relation add modes, flags the client to forbid
        // adding related records.
        if (OpenMode == "Add" || OpenMode == "CopyAdd" || OpenMode == "MainAndDetialRelationAdd" || OpenMode == "ContentRelationAdd" || OpenMode == "RelationConfig" || OpenMode == "SuzerainConfig" || OpenMode == "RelationAdd")
        {
            txtForbidRelateAdd.Value = "true";
        }
        // For example, a page width of 1280 gives panels 1240 pixels wide.
        panelWidth = PageWidth - 40;
        txtReportVersion.Value = EMCommonConst.GetReportVersion(EMGNID);
    }

    /// <summary>
    /// Runs only on the first load, so scripts registered here are not emitted again on postbacks.
    /// Each block gets a new GUID key so none replaces another.
    /// </summary>
    private void JscriptRegister()
    {
        if (!Page.IsPostBack)
        {
            if (clientCache.EMModuleDVConfigManageCenter == null)
            {
                return;
            }
            // With a configuration, it registers the generated client checks and the exchange-rate
            // script. Without one, it defines BeforeSaveCheckData returning true. If the
            // configuration container itself is null, neither happens.
            EMModuleDVConfigManageCenter dvConfig = clientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", EMGNID);
            if (dvConfig != null)
            {
                string checkScript = new ClientCheckData().createClientScript(EMGNID, dvConfig.RegisterJscript);
                if (!string.IsNullOrEmpty(checkScript))
                {
                    ClientScriptBlockRegister(Guid.NewGuid().ToString(), checkScript);
                }
                ClientScriptBlockRegister(Guid.NewGuid().ToString(), new EMAgiotageClientJsBll().ClientJs(EMGNID, dvConfig.AllowCalExchangeRate));
                return;
            }
            ClientScriptBlockRegister(Guid.NewGuid().ToString(), "<script>function BeforeSaveCheckData(){ return true;}</script>");
        }
    }

    /// <summary>
    /// Finds the module for EMGNID in the cache. When the module has a nonzero InputFunctionID,
    /// EMGNID switches to it and txtGUID is replaced with a search GUID for that function. A
    /// missing module shows an alert and returns false.
    /// </summary>
    private bool LoadSysmoduleList()
    {
        SysModuleOp = clientCache.SysModuleList.FindFirst("FunctionID", EMGNID);
        if (SysModuleOp == null)
        {
            string message = "您没有权限访问!";
            lang.getLanguageref(1099, ref message, ref message);
            js.Alert(message);
            return false;
        }
        if (SysModuleOp.InputFunctionID != 0)
        {
            EMGNID = SysModuleOp.InputFunctionID;
            MinoLix.CreateSearchDataXml.EMGetSearchDataXml searchDataXml = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
            searchDataXml.Language = EMSessionBaseInfo.Language;
            searchDataXml.UserID = EMSessionBaseInfo.CurrentUserID;
            txtGUID.Value = searchDataXml.GetSearchXmlGuid(clientCache, "", EMSessionBaseInfo.CurrentUserID, GUID, EMGNID, "");
        }
        return true;
    }

    private void GetGlobalConfig()
    {
        // The global configuration is looked up as the record with ID 1. Without it, txtMaxNum and
        // txtBudgetOperatorMode keep their markup values.
        SysEMGlobalConfig globalConfig = clientCache.SysEMGlobalConfig.FindFirst("ID", 1);
        if (globalConfig != null)
        {
            txtMaxNum.Value = globalConfig.DecimalAccuracy.ToString();
            if (globalConfig.AllowProjectBugdetControl)
            {
                EMModuleDVConfigManageCenter dvConfig = clientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", EMGNID);
                if (dvConfig == null)
                {
                    return;
                }
                // The budget service is asked for the operator mode only when budget control is on
                // globally and this module has a budget scheme. The client receives "1" or "0".
                if (dvConfig.IsExistBudgetScheme)
                {
                    AccessROServer roServer = new AccessROServer();
                    txtBudgetOperatorMode.Value = roServer.GetEMBudgetService().GetOperatorMode(EMGNID) ? "1" : "0";
                }
            }
        }
    }

    /// <summary>
    /// Loads the permission set stored for this session under "Popedom" plus the session id. An
    /// empty or missing set gives an alert and false. Otherwise PopeDomOp is the entry for EMGNID,
    /// which may be null when the function has no entry.
    /// </summary>
    private bool LoadPopedomOpeatorData()
    {
        clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out EntitySetPopedomOperate);
        if (EntitySetPopedomOperate == null || EntitySetPopedomOperate.Items.Count == 0)
        {
            string message = "您没有权限访问";
            lang.getLanguageref(264, ref message, ref message);
            js.Alert(message);
            return false;
        }
        PopeDomOp = EntitySetPopedomOperate.FindFirst("FunctionID", EMGNID);
        return true;
    }

    private void EMPersonalityData()
    {
        EntitySet<SysEMPersonalityConfig> personalityConfig = null;
        // Personal settings are also per session. When present they become a DataSet for the
        // button creator, and the first item decides whether related panels open by default, sent
        // as "true" or "false".
        clientCache.LoadPersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + EMSessionBaseInfo.SessionID, out personalityConfig);
        if (personalityConfig != null)
        {
            PersonalityDataSet = personalityConfig.ToDataSet();
            if (personalityConfig.Items.Count > 0)
            {
                txtRelationFunOpen.Value = personalityConfig[0].DefaultAssociatePanelOpen.ToString().ToLower();
            }
        }
    }

    /// <summary>
    /// Builds the main menu into ASPxMenu1 and appends four context menus to div_contextMenu. A
    /// fifth is appended when word comparison is web based. Delete pages get no menus.
    /// </summary>
    private void CreateMenu()
    {
        if (txtOpenType.Value != "Delete")
        {
            DVMenuCreator menuCreator = new DVMenuCreator();
            menuCreator.DVDataset = DVDataSet;
            menuCreator.ClientCache = clientCache;
            menuCreator.CreateMenuList(EMSessionBaseInfo.CurrentUserID, EMGNID, PopeDomOp, SysModuleOp, txtOpenType.Value, lang, ExecOpenMode, KeyFieldVal, ASPxMenu1);
            div_contextMenu.Controls.Add(menuCreator.CreateClearDataMenu(OpenMode, lang).creatMenu());
            div_contextMenu.Controls.Add(menuCreator.CreateCobDataOperatorMenu(OpenMode, lang).creatMenu());
            div_contextMenu.Controls.Add(menuCreator.CreateImportContentMenuList(OpenMode, lang, PopeDomOp, Request.Browser.Browser).creatMenu());
            div_contextMenu.Controls.Add(menuCreator.CreateCopayTextMenu(OpenMode).creatMenu());
            int compareType = 1;
            string message;
            // The comparison type is fetched from the server once per application domain and then
            // read from the AppDomain data slot. A change on the server shows only after the
            // domain restarts.
            if (AppDomain.CurrentDomain.GetData("EMWordCompareType") != null)
            {
                compareType = Convert.ToInt32(AppDomain.CurrentDomain.GetData("EMWordCompareType"));
            }
            else
            {
                message = string.Empty;
                compareType = new AccessROServer().GetEMSysRunServer().GetWordCompareType(out message);
                AppDomain.CurrentDomain.SetData("EMWordCompareType", compareType);
            }
            EMWordCompareTypeEnum wordCompareType = (EMWordCompareTypeEnum)compareType;
            if (wordCompareType == EMWordCompareTypeEnum.WebCompare)
            {
                div_contextMenu.Controls.Add(menuCreator.CreateWordCompareTextMenu(OpenMode).creatMenu());
            }
        }
    }

    /// <summary>
    /// Builds the operator buttons. It may rewrite OpenMode through the ref argument, and it copies
    /// the result to txtOpenType so the client and the later panel choice agree. In Browse it also
    /// sets workflow fields, audit buttons and the associated-binary buttons before the generic
    /// button XML is rendered.
    /// </summary>
    private void CreateOperatorBtn()
    {
        MinoLix.CreateControl.CreateButton buttonCreator = new MinoLix.CreateControl.CreateButton();
        buttonCreator.LoadCreatorOpeatorBtnData(ExecOpenMode, EMSessionBaseInfo.CurrentUserID, KeyFieldVal, EMGNID);
        buttonCreator.CreateOpeatorButton(OpenMode, ExecOpenMode, EMGNID, KeyFieldVal, EMSessionBaseInfo.CurrentUserID, GUID, SysModuleOp, PopeDomOp, lang, PersonalityDataSet, ref OpenMode);
        dvTopOperatorBtn.InnerHtml = buttonCreator.CreateDVTopOpeatorButton(OpenMode, ExecOpenMode, EMGNID, KeyFieldVal, EMSessionBaseInfo.CurrentUserID, GUID, SysModuleOp, PopeDomOp, lang, PersonalityDataSet);
        txtOpenType.Value = OpenMode;
        if (OpenMode == "Browse")
        {
            string message;
            // Workflow data is read only when WorkflowMode is neither "none" nor empty.
            if (!(SysModuleOp.WorkflowMode == "none") && !string.IsNullOrEmpty(SysModuleOp.WorkflowMode))
            {
                bool remindFlag = false;
                bool executeFlag = false;
                string workFlowType, sphqCode;
                WorkFlowClientAdapter workFlowAdapter = new WorkFlowClientAdapter();
                // When the workflow lookup fails, the method returns here. The audit buttons, the
                // associated-binary buttons and everything in div_BtnControls are then not
                // rendered.
                if (!workFlowAdapter.GetWorkFlowAssistantRefer().GetExecuteRemindFlag(EMGNID, KeyFieldVal, EMSessionBaseInfo.CurrentUserID, out workFlowType, out sphqCode, out remindFlag, out executeFlag, out message))
                {
                    return;
                }
                if (workFlowType != "自由工作流")
                {
                    txtSPHQCode.Value = sphqCode;
                }
                if (!string.IsNullOrEmpty(workFlowType))
                {
                    // A free workflow type maps to "FreeWorkFlowRecord" and any other non-empty
                    // type to "FixedWorkFlow". The approval code is stored only for the non-free
                    // type.
                    txtSPMode.Value = workFlowType == "自由工作流" ? "FreeWorkFlowRecord" : "FixedWorkFlow";
                }
            }
            string imageUrl = "../Images/fjdocument.gif";
            // Audit and reject buttons are added only when the cooperation server says the current
            // user may act on this record. They are appended to any HTML already in the div.
            if (new AccessROServer().GetCooperationServer().IsExecCheckedShowBtn(KeyFieldVal, EMGNID, EMSessionBaseInfo.CurrentUserID, out message))
            {
                div_execSPBtn.InnerHtml += MinoLix.EMControl.EMButtonCreator.CreateButton("btnExecAudit", "审核", "审核", 80, 25, imageUrl, "execAudit()");
                div_execSPBtn.InnerHtml += MinoLix.EMControl.EMButtonCreator.CreateButton("btnExecReject", "驳回", "驳回", 80, 25, imageUrl, "execReject()");
            }
            ObroTo assBinaryConfig = new ObroTo();
            div_AssBinaryFieldBtn.InnerHtml = assBinaryConfig.CreateAssBtn(EMGNID);
        }
        buttonCreator.FunCode = EMGNID;
        buttonCreator.UserCode = EMSessionBaseInfo.CurrentUserID;
        // KeyFieldName is set to the module's key field name.
        buttonCreator.KeyFieldName = EMModuleInfo.KeyField;
        buttonCreator.KeyFieldValue = KeyFieldVal;
        buttonCreator.ViewName = SysModuleOp.DataViewName;
        buttonCreator.Language = EMSessionBaseInfo.Language;
        // A missing post list gives the button creator an empty string instead of throwing.
        buttonCreator.PostCodeList = Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID) == null ? "" : Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID).ToString();
        buttonCreator.moduleDvConfigManage = clientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", EMGNID);
        div_BtnControls.InnerHtml = buttonCreator.EMGetCreateButtonXml(PopeDomOp, languageOp, OpenMode, ExecOpenMode);
    }

    /// <summary>
    /// Renders extension buttons for the module, passing the record id, the status and purpose
    /// strings set by CreateAccordionPanels, the current user and the loaded DataSet. Failures here
    /// are only logged, so the rest of the page still renders.
    /// </summary>
    private void CreatExtendBtnHtml()
    {
        MinoLix.ExtendButton.PageButtonManager buttonManager = new MinoLix.ExtendButton.PageButtonManager(EMModuleInfo.FunCode, Application);
        MinoLix.ExtendButton.CurrentLoginUser loginUser = new MinoLix.ExtendButton.CurrentLoginUser();
        loginUser.UserID = UserID;
        loginUser.PostID = Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID).ToString();
        loginUser.DepartmentID = EMSessionBaseInfo.DepartmentID;
        MinoLix.ExtendButton.ExtendButtonExecParam execParam = new MinoLix.ExtendButton.ExtendButtonExecParam();
        execParam.SourceID = KeyFieldVal;
        execParam.PageStatus = strPageOPStatus;
        execParam.PagePurpose = strPageOPAction;
        execParam.CurrentUser = loginUser;
        execParam.CurrentBillSet = DVDataSet;
        execParam.Emgnid = EMModuleInfo.FunCode;
        try
        {
            div_ExtendBtn.InnerHtml += buttonManager.CreateHTML(execParam);
            string jsFiles = buttonManager.GetJSFiles();
            if (!string.IsNullOrEmpty(jsFiles))
            {
                // The extension script block is registered once per page under a fixed key, and
                // only when the manager returns any script.
                ScriptManager.RegisterClientScriptBlock(this, typeof(string), "extendBtnJS1", jsFiles, false);
            }
        }
        catch (Exception ex)
        {
            NLog.LogManager.GetCurrentClassLogger().Error(ex);
        }
    }

    /// <summary>
    /// Chooses which panels exist and whether each starts expanded, based on OpenMode and, in
    /// Browse, ExecOpenMode. CreatePanel then fills and adds them. An unknown open mode creates no
    /// panels, so CreatePanel adds nothing.
    /// </summary>
    private void CreateAccordionPanels()
    {
        switch (OpenMode)
        {
            case "CopyAdd":
            case "Add":
                InitAddPanels();
                break;
            case "RelationConfig":
            case "SuzerainConfig":
            case "ContentRelationAdd":
            case "MainAndDetialRelationAdd":
            case "RelationAdd":
                // For relation add modes, KeyFieldVal is replaced by the relation value. This
                // happens after the DataSet and buttons were built with the original key, so only
                // later steps see the new value.
                KeyFieldVal = txtRelationFieldVal.Value;
                InitAddPanels();
                break;
            case "Edit":
            case "Supply":
            case "WFEdit":
                DVExpand = true;
                ImgFieldExpand = false;
                // In Edit, the detail panel starts collapsed only for the SPHQData and AidanceData
                // sub-modes.
                DetailExpand = !(ExecOpenMode == "SPHQData" || ExecOpenMode == "AidanceData");
                AppendExpand = true;
                RelationExpand = true;
                InitDVPanel();
                InitRelationBizDetailPanel();
                InitImageFieldPanel();
                InitDetailPanel();
                InitAppendFilesPanel();
                InitBizRevertPanel();
                strPageOPStatus = "编辑";
                break;
            case "Browse":
                strPageOPStatus = "浏览";
                DVExpand = true;
                ImgFieldExpand = false;
                DetailExpand = false;
                AppendExpand = true;
                RelationExpand = true;
                // MindData and SPHQData show the approval panel expanded and mark the purpose for
                // the extension buttons. ApplyBackData shows it without that purpose. AidanceData
                // and ReadData expand it but leave it hidden. Any other value, including an empty
                // one, expands the detail panel instead.
                switch (ExecOpenMode)
                {
                    case "MindData":
                    case "SPHQData":
                        AppMootExpand = true;
                        AppMootDisplay = true;
                        strPageOPAction = "审批";
                        break;
                    case "AidanceData":
                    case "ReadData":
                        AppMootExpand = true;
                        break;
                    case "ApplyBackData":
                        AppMootExpand = true;
                        AppMootDisplay = true;
                        break;
                    case "FreeRemind":
                    case "HastenData":
                    case "CheckedData":
                    case "ShareData":
                        AppMootExpand = false;
                        break;
                    default:
                        DetailExpand = true;
                        break;
                }
                InitDVPanel();
                InitImageFieldPanel();
                InitDetailPanel();
                InitAppendFilesPanel();
                InitRelationPanel();
                InitAppMootPanel();
                InitBizRevertPanel();
                InitRelationBizDetailPanel();
                break;
            case "Delete":
                DVExpand = true;
                ImgFieldExpand = false;
                DetailExpand = true;
                AppendExpand = true;
                RelationExpand = true;
                InitDVPanel();
                InitImageFieldPanel();
                InitDetailPanel();
                InitAppendFilesPanel();
                InitRelationPanel();
                InitBizRevertPanel();
                InitRelationBizDetailPanel();
                strPageOPStatus = "删除";
                break;
        }
        CreatePanel();
    }

    /// <summary>
    /// Shared by all add modes. It expands everything except the image panel and creates the same
    /// panels as Edit, except the business reply panel.
    /// </summary>
    private void InitAddPanels()
    {
        DVExpand = true;
        ImgFieldExpand = false;
        DetailExpand = true;
        AppendExpand = true;
        RelationExpand = true;
        InitDVPanel();
        InitDetailPanel();
        InitImageFieldPanel();
        InitAppendFilesPanel();
        InitRelationBizDetailPanel();
        strPageOPStatus = "增加";
    }

    /// <summary>
    /// In the SPHQData sub-mode it asks how many approval records exist for this record and user.
    /// With zero or fewer, the sub-mode is cleared, so Browse falls back to its default layout.
    /// </summary>
    private void CheckedApporeData()
    {
        if (ExecOpenMode == "SPHQData")
        {
            EMApprovalBLL approvalBll = new EMApprovalBLL();
            int approveCount = approvalBll.GetApporeData(EMModuleInfo.FunCode, KeyFieldVal, EMSessionBaseInfo.CurrentUserID);
            if (approveCount <= 0)
            {
                ExecOpenMode = "";
            }
        }
    }

    private bool InitDVPanel()
    {
        bool result = true;
        string title = "";
        // The main panel always exists and is always displayed, with an empty title. Its content
        // is built later in createMainDVContent.
        mainDVPanel = InitSignlePanel("Widget_DVindicator", title, 400, 100, false, DVExpand, true);
        return result;
    }

    /// <summary>
    /// Maps each relation add mode to the generic "RelationAdd" and a relation label. For example,
    /// "SuzerainConfig" becomes "RelationAdd" with "领主关联". Any other mode passes through unchanged
    /// with an empty label.
    /// </summary>
    private void TranOpenMode(string sOpenMode, out string SpecifyAddMode, out string relationMode)
    {
        SpecifyAddMode = sOpenMode;
        relationMode = "";
        switch (sOpenMode)
        {
            case "MainAndDetialRelationAdd":
                SpecifyAddMode = "RelationAdd";
                relationMode = "关联拷贝";
                break;
            case "ContentRelationAdd":
                relationMode = "内容关联";
                SpecifyAddMode = "RelationAdd";
                break;
            case "RelationConfig":
                relationMode = "弱关联";
                SpecifyAddMode = "RelationAdd";
                break;
            case "SuzerainConfig":
                relationMode = "领主关联";
                SpecifyAddMode = "RelationAdd";
                break;
            case "RelationAdd":
                relationMode = "明细关联";
                SpecifyAddMode = "RelationAdd";
                break;
        }
    }

    /// <summary>
    /// Loads the record DataSet. BrowseHistory reads the stored history version, and a failed or
    /// empty result leaves DVDataSet null. Other modes build it from the mapped open mode and
    /// relation settings.
    /// </summary>
    private void initDVDataSet()
    {
        string specifyAddMode, relationMode;
        TranOpenMode(OpenMode, out specifyAddMode, out relationMode);
        // A non-numeric RelationFunCode throws here, and Page_Load reports it.
        int relationFunCode = string.IsNullOrEmpty(RelationFunCode) ? 0 : int.Parse(RelationFunCode);
        if (XmlParam.GetParamValue("ExecOpenMode") == "BrowseHistory")
        {
            AccessROServer roServer = new AccessROServer();
            string historyXml, versionInfo, message;
            if (roServer.GetHistoryVerMangerService().LoadAllData(KeyFieldVal, EMGNID, out historyXml, out versionInfo, out message) && !string.IsNullOrEmpty(historyXml))
            {
                DVDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(historyXml);
            }
        }
        else
        {
            DVDataSet = GetDataVindicatorXml(EMGNID, KeyFieldVal, specifyAddMode, relationFunCode, relationMode, EMSessionBaseInfo.CurrentUserID);
        }
        // In Add, a temporary copy saved for this user and module replaces the freshly built
        // DataSet when it is not blank. Errors while reading it are logged at debug level only,
        // and the built DataSet is kept.
        if (OpenMode == "Add")
        {
            string temporaryXml = "";
            string message = "";
            try
            {
                new DVCommonDao().GetTemporaryDataFromDB(UserID, EMModuleInfo.FunCode, out temporaryXml, out message);
                if (!string.IsNullOrWhiteSpace(temporaryXml))
                {
                    DVDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(temporaryXml);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Debug(ex);
            }
        }
    }

    /// <summary>
    /// Builds the tab sheet for the main record at height dtabH + 30, stores the tab button and
    /// content lists in hidden inputs, and puts the left buttons into the panel title area. The tab
    /// HTML goes into a div with id tabSingleData inside a one-cell table.
    /// </summary>
    private void createMainDVContent()
    {
        string openType;
        string relationMode = "";
        TranOpenMode(OpenMode, out openType, out relationMode);
        // The client receives the relation label from TranOpenMode, which is empty for modes that
        // are not relation adds.
        txtRelationOperatorMode.Value = relationMode;
        string leftButtonHtml = "";
        string tabBtnList = "";
        string tabContentList = "";
        DataVindicatorTab dvTab = new DataVindicatorTab();
        dvTab.FunCode = EMGNID;
        dvTab.MsIE = Request.Browser;
        dvTab.OpenType = openType;
        dvTab.Language = Language;
        dvTab.PostId = Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID) == null ? "" : Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID).ToString();
        dvTab.DVindicatorDataSet = DVDataSet;
        string tabHtml = "";
        tabHtml = dvTab.CreateTabSheetAndControls(dtabH + 30, out leftButtonHtml, out tabBtnList, out tabContentList);
        txtTabContentList.Value = tabContentList;
        txtTabBtnList.Value = tabBtnList;
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.Attributes.Add("class", "divbg");
        HtmlTable mainTable = new HtmlTable();
        mainTable.Attributes.Add("class", "dvMainTab");
        HtmlGenericControl leftButtonDiv = new HtmlGenericControl();
        leftButtonDiv.Attributes.Add("class", "divbg");
        leftButtonDiv.ID = "div_LeftButton";
        leftButtonDiv.TagName = "div";
        leftButtonDiv.InnerHtml = leftButtonHtml;
        mainDVPanel.TitleSpecDiv = new HtmlGenericControl();
        mainDVPanel.TitleSpecDiv.TagName = "div";
        mainDVPanel.TitleSpecDiv.Controls.Add(leftButtonDiv);
        HtmlTableRow tabRow = new HtmlTableRow();
        tabRow.Style.Add("position", "relative");
        HtmlTableCell tabCell = new HtmlTableCell();
        HtmlGenericControl tabDiv = new HtmlGenericControl();
        tabDiv.ID = "tabSingleData";
        tabDiv.TagName = "div";
        tabDiv.Style.Add("position", "relative");
        tabDiv.InnerHtml = tabHtml;
        tabCell.Controls.Add(tabDiv);
        tabRow.Controls.Add(tabCell);
        mainTable.Controls.Add(tabRow);
        mainTable.CellPadding = 0;
        mainTable.CellSpacing = 0;
        contentDiv.Controls.Add(mainTable);
        mainDVPanel.ContentDiv = contentDiv;
    }

    /// <summary>
    /// Copies the arguments and the optional RelationCopyDataKeyValue parameter into the DataSet
    /// builder, then asks it for the DataSet through the client cache. The builder's message is not
    /// read.
    /// </summary>
    private DataSet GetDataVindicatorXml(int funcode, string keyFieldValue, string openType, int relationFunCode, string RelationMode, string userId)
    {
        DVindicatorDataSet dvDataSet = new DVindicatorDataSet();
        dvDataSet.FunCode = funcode;
        if (XmlParam != null && XmlParam.Contains("RelationCopyDataKeyValue"))
        {
            dvDataSet.RelationCopyDataValue = XmlParam.GetParamValue("RelationCopyDataKeyValue");
        }
        dvDataSet.KeyFieldValue = keyFieldValue;
        dvDataSet.OpenType = openType;
        dvDataSet.RelationFunCode = relationFunCode;
        dvDataSet.RelationMode = RelationMode;
        dvDataSet.UserID = userId;
        // The relation key is read from the hidden input filled in InitValue, not from an
        // argument.
        dvDataSet.RelationKeyFieldValue = txtRelationFieldVal.Value;
        string message = "";
        return dvDataSet.GetDVDataSet(clientCache, out message);
    }

    private bool InitImageFieldPanel()
    {
        bool result = true;
        // Created collapsed. It is displayed only when ImgFieldDisplay is true.
        imgFiledPanel = InitSignlePanel("Widget_ImgField", "Office文档", 300, 0, false, ImgFieldExpand, ImgFieldDisplay);
        return result;
    }

    private void createImgFieldContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.InnerHtml = "我是Word板块，哈哈哈";
        imgFiledPanel.ContentDiv = contentDiv;
    }

    /// <summary>
    /// Creates the detail panel only for the input mode held in InputMode. When it starts expanded,
    /// the main tab height drops to 300. It returns whether the panel was created.
    /// </summary>
    private bool InitDetailPanel()
    {
        bool result = false;
        if (InputMode == "主从模式")
        {
            string title = "明细数据";
            GetEMLanguageRef(206, ref title, ref title);
            detailPanel = InitSignlePanel("Widget_Detail", title, 300, 100, true, DetailExpand, true);
            if (DetailExpand)
            {
                dtabH = 300;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Fetches the tab sheet list, keeps only rows of type DetailPC, and builds the detail tabs at
    /// a fixed height of 300 and width panelWidth - 12. It registers the active detail function
    /// code as a client variable and wraps the tab HTML in the detail panel.
    /// </summary>
    private void createDetailContent()
    {
        DataSet tabSheetSet = new DataSet();
        DataRow[] detailTabRows = null;
        MinoLix.DataVindicationServer.EMDataVindicatorSer dvServer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
        string tabSheetXml, message;
        // If the list cannot be read, detailTabRows stays null and the tab builder gets null rows.
        if (dvServer.GetTabSheetList(EMGNID, "MasterPC", Language, out tabSheetXml, out message))
        {
            tabSheetSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(tabSheetXml);
            detailTabRows = tabSheetSet.Tables[0].Select("TabeSheetType='DetailPC'");
        }
        string tabTitleHtml = "";
        string detailBtnList = "";
        string detailTabList = "";
        int funCode = EMGNID;
        DataVindicatorTab dvTab = new DataVindicatorTab();
        dvTab.FunCode = funCode;
        dvTab.MsIE = Request.Browser;
        dvTab.OpenType = OpenMode;
        dvTab.Language = Language;
        string detailHtml = "";
        int activeFunCode = 0;
        string keyValue = KeyFieldVal;
        // ContentRelationAdd builds the detail tabs with an empty key, so no existing detail rows
        // are tied to the new record.
        if (OpenMode == "ContentRelationAdd")
        {
            keyValue = "";
        }
        detailHtml = dvTab.CreateDetailTabSheet(GUID, 300, panelWidth - 12, 300, keyValue, EMModuleInfo.KeyField, OpenMode, detailTabRows, clientCache, XmlParam.GetParamValue("ExecOpenMode"), XmlParam.GetParamValue("RelationCopyDataKeyValue"), out tabTitleHtml, out detailBtnList, out detailTabList, out activeFunCode);
        DetailBtnList.Value = detailBtnList;
        DetailTabList.Value = detailTabList;
        Guid scriptKey = Guid.NewGuid();
        ClientScriptBlockRegister(scriptKey.ToString(), "<script>var DetailCurrentAtiveFunCode=" + activeFunCode + ";</script>");
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        HtmlTable detailTable = new HtmlTable();
        detailTable.Attributes.Add("class", "dvMainTab");
        // The tab title row is added only when there is more than one detail tab. A single tab
        // shows its content without a title strip.
        if (detailTabRows != null && detailTabRows.Length > 1)
        {
            HtmlTableRow titleRow = new HtmlTableRow();
            HtmlTableCell titleCell = new HtmlTableCell();
            HtmlGenericControl titleDiv = new HtmlGenericControl();
            titleDiv.ID = "DetailTabTitle";
            titleDiv.TagName = "div";
            titleDiv.Style.Add("border-bottom", "#cccccc 1px solid");
            titleDiv.Style.Add("border-right", "#cccccc 1px solid");
            titleDiv.Style.Add("border-top", "#cccccc 1px solid");
            titleDiv.Style.Add("border-left", "#cccccc 1px solid");
            titleDiv.InnerHtml = tabTitleHtml;
            titleCell.Controls.Add(titleDiv);
            titleRow.Controls.Add(titleCell);
            titleRow.Align = "left";
            detailTable.Controls.Add(titleRow);
        }
        HtmlTableRow contentRow = new HtmlTableRow();
        HtmlTableCell contentCell = new HtmlTableCell();
        HtmlGenericControl tabContentDiv = new HtmlGenericControl();
        tabContentDiv.ID = "DetailTabContent";
        tabContentDiv.InnerHtml = detailHtml;
        tabContentDiv.TagName = "div";
        contentCell.Controls.Add(tabContentDiv);
        contentRow.Controls.Add(contentCell);
        detailTable.Controls.Add(contentRow);
        detailTable.CellPadding = 0;
        detailTable.CellSpacing = 0;
        contentDiv.Controls.Add(detailTable);
        detailPanel.ContentDiv = contentDiv;
    }

    private bool InitBizRevertPanel()
    {
        bool result = false;
        // Exists only for modules that allow replies. Its expand state follows AppendExpand.
        if (SysModuleOp.AllowRevert)
        {
            string title = "业务回复";
            BizRevertPanel = InitSignlePanel("Widget_BizRevert", title, 80, 200, false, AppendExpand, true);
            result = true;
        }
        return result;
    }

    private void createGuidancePanelContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(DVDataSet) && DVDataSet.Tables[0].Columns.Contains("责任人"))
        {
            if (DVDataSet.Tables[0].Rows[0]["责任人"].ToString() != EMSessionBaseInfo.CurrentUserID)
            {
                string userXml, message;
                if (new MinoLix.CommonService.CalnoTro().GetDataXml(104, EMSessionBaseInfo.CurrentUserID, out userXml, out message))
                {
                    DataSet userSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(userXml);
                    string managementLevel = MinoLix.Util.DS.DataSetUtil.IsEmptyRows(userSet) ? "" : userSet.Tables[0].Rows[0]["管理层次"] == DBNull.Value ? "" : userSet.Tables[0].Rows[0]["管理层次"].ToString();
                    if (managementLevel != "执行层" && !string.IsNullOrEmpty(managementLevel))
                    {
                        GuidancePanel.TitleSpecDiv = new HtmlGenericControl();
                        GuidancePanel.TitleSpecDiv.TagName = "div";
                        GuidancePanel.TitleSpecDiv.InnerHtml = "<input type='button' value='增加' title='增加' class='btnAddFile' onclick='cmd_addguidanceData()'/>";
                        contentDiv.InnerHtml = "<iframe id='ifr_GuidancePostil' src='../GuidancePostil/GuidancePostilHistory.aspx?GUID=" + UrlParam(GUID) + "&SourceID=" + MinoLix.Util.Str.Encryptor.Base64enCode(KeyFieldVal) + "' style='width:100%; height:200px;'frameborder='0'></iframe>";
                    }
                }
            }
            else
            {
                contentDiv.InnerHtml = "<iframe id='ifr_GuidancePostil' src='../GuidancePostil/GuidancePostilHistory.aspx?temp=" + Guid.NewGuid().ToString() + "&GUID=" + UrlParam(GUID) + "&SourceID=" + MinoLix.Util.Str.Encryptor.Base64enCode(KeyFieldVal) + "' style='width:100%; height:200px;'frameborder='0'></iframe>";
            }
        }
        GuidancePanel.ContentDiv = contentDiv;
    }

    private bool InitGuidancePanel()
    {
        bool result = false;
        string title = "批示";
        GetEMLanguageRef(152, ref title, ref title);
        GuidancePanel = InitSignlePanel("Widget_Guidance", title, 80, 200, false, AppendExpand, true);
        result = true;
        return result;
    }

    private void createRevertContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        // The reply iframe receives the GUID, function id and Base64 record id. The temp GUID
        // makes each URL unique.
        contentDiv.InnerHtml = "<iframe id='ifr_Revert' class=\"iframe\" src='../BizRevert/BizRevertPage.aspx?temp=" + Guid.NewGuid().ToString() + "&GUID=" + UrlParam(GUID) + "&funId=" + EMGNID + "&sourceId=" + MinoLix.Util.Str.Encryptor.Base64enCode(KeyFieldVal) + "' style='width:100%; height:200px;'frameborder='0'></iframe>";
        BizRevertPanel.ContentDiv = contentDiv;
    }

    /// <summary>
    /// Creates the attachment panel unless the module forbids attachments.
    /// </summary>
    private bool InitAppendFilesPanel()
    {
        bool result = false;
        if (!SysModuleOp.NoAttach)
        {
            string title = "附加文件";
            GetEMLanguageRef(152, ref title, ref title);
            appFilesPanel = InitSignlePanel("Widget_AppendFile", title, 80, 100, true, AppendExpand, true);
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Fills the attachment panel. Every mode except Browse gets an add button and sets
    /// hidAppFileEditFlag to "true", but only Edit and Supply pass allowEdit to the list. CopyAdd
    /// instead uses the list overload with the user and form GUID, and always allows editing.
    /// </summary>
    private void createAppendFilesContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.TagName = "div";
        HtmlGenericControl appendFilesDiv = new HtmlGenericControl();
        appendFilesDiv.TagName = "div";
        appendFilesDiv.ID = "div_AppendFiles";
        contentDiv.Controls.Add(appendFilesDiv);
        appFilesPanel.ContentDiv = contentDiv;
        bool allowEdit = false;
        hidAppFileEditFlag.Value = "false";
        if (OpenMode != "Browse")
        {
            string addText = "增加附件";
            GetEMLanguageRef(9810027, ref addText, ref addText);
            if (OpenMode == "Edit" || OpenMode == "Supply")
            {
                hidAppFileEditFlag.Value = "true";
                appFilesPanel.TitleSpecDiv = new HtmlGenericControl();
                appFilesPanel.TitleSpecDiv.TagName = "div";
                appFilesPanel.TitleSpecDiv.InnerHtml = "<input type='button' value='" + addText + "' title='" + addText + "' class='btnAddFile' onclick='cmd_DisplayEditPage(\"add\",\"\")'/>";
                allowEdit = true;
            }
            else
            {
                hidAppFileEditFlag.Value = "true";
                appFilesPanel.TitleSpecDiv = new HtmlGenericControl();
                appFilesPanel.TitleSpecDiv.TagName = "div";
                appFilesPanel.TitleSpecDiv.InnerHtml = "<input type='button' value='" + addText + "' title='" + addText + "' class='btnAddFile' onclick='cmd_DisplayEditPage(\"add\",\"\")'/>";
            }
        }
        if (OpenMode != "CopyAdd")
        {
            MinoLix.EMAppendFile.EMAppendFile appendFile = new MinoLix.EMAppendFile.EMAppendFile(GUID, KeyFieldVal, EMSessionBaseInfo.Language);
            appendFilesDiv.InnerHtml = appendFile.GetappendFileListhtml(EMGNID, KeyFieldVal, allowEdit);
            return;
        }
        allowEdit = true;
        MinoLix.EMAppendFile.EMAppendFile copyAppendFile = new MinoLix.EMAppendFile.EMAppendFile(GUID, KeyFieldVal, EMSessionBaseInfo.Language);
        appendFilesDiv.InnerHtml = copyAppendFile.GetappendFileListhtml(EMGNID, KeyFieldVal, UserID, formGuid, allowEdit);
    }

    /// <summary>
    /// Builds related data tabs only for a module whose Signory is "suzerain", ignoring case. It
    /// creates the panel only when at least one tab results. tabHtmlStr and tabScriptStr keep the
    /// output for createRelationContent.
    /// </summary>
    private bool InitRelationPanel()
    {
        bool result = false;
        DataSet moduleSet = new SysModuleListBiz().GetSysModuleListData(EMGNID);
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(moduleSet) && moduleSet.Tables[0].Rows[0]["Signory"].ToString().ToLower() == "suzerain")
        {
            int tabCount = 0;
            int panelHeight = 300;
            MinoLix.DCDetailTab.EMDCDetailTabCreator tabCreator = new MinoLix.DCDetailTab.EMDCDetailTabCreator();
            tabCreator.TabWidth = panelWidth - 12;
            // Tabs are 30 pixels shorter than the 300 pixel panel, so 270, and 12 narrower than
            // the panel width.
            tabHtmlStr = tabCreator.CreateDVDetailJQUITab(EMGNID, EMSessionBaseInfo.Language, EMSessionBaseInfo.CurrentUserID, EntitySetPopedomOperate, panelHeight - 30, "#div_RelationDetailTab", out tabCount, out tabScriptStr);
            if (tabCount > 0)
            {
                string title = "相关数据";
                GetEMLanguageRef(9810026, ref title, ref title);
                relationPanel = InitSignlePanel("Widget_Relation", title, panelHeight, 100, false, RelationExpand, true);
                if (RelationExpand)
                {
                    // An expanded relation panel sets the main tab height to 335. In Browse this
                    // runs after InitDetailPanel, so it replaces the 300 set there.
                    dtabH = 335;
                }
                result = true;
            }
        }
        return result;
    }

    private void createRelationContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.ID = "div_RelationDetailTab";
        contentDiv.InnerHtml = tabHtmlStr;
        relationPanel.ContentDiv = contentDiv;
        ScriptManager.RegisterStartupScript(this, typeof(string), "DetailTabJs", tabScriptStr, true);
    }

    /// <summary>
    /// Always creates the approval panel, but it is displayed only when AppMootDisplay is true. The
    /// main tab height is set to 300 only when the panel is both expanded and displayed.
    /// </summary>
    private bool InitAppMootPanel()
    {
        bool result = true;
        string title = "审签信息";
        GetEMLanguageRef(9810025, ref title, ref title);
        appMootPanel = InitSignlePanel("Widget_AppMoot", title, 500, 100, false, AppMootExpand, AppMootDisplay);
        if (AppMootExpand && AppMootDisplay)
        {
            dtabH = 300;
        }
        return result;
    }

    private void createAppMootContent()
    {
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.TagName = "div";
        // The iframe starts empty, 8 pixels narrower than the panel and 640 pixels high.
        contentDiv.InnerHtml = "<iframe id='ifrExecSPHQ' frameborder=\"0\" width='" + (panelWidth - 8).ToString() + "px' height='640px'></iframe>";
        appMootPanel.ContentDiv = contentDiv;
    }

    /// <summary>
    /// Every panel comes from here with the same top tag id, so all of them position against the
    /// same menu element. minH and hUnit go straight into MinHeight and HeightUnit.
    /// </summary>
    private EMLayOutPannel InitSignlePanel(string ClientId, string titleTxt, int minH, int hUnit, bool allowReSize, bool expand, bool display)
    {
        return new EMLayOutPannel
        {
            Widgetid = ClientId,
            Titletext = titleTxt,
            MinHeight = minH,
            HeightUnit = hUnit,
            AllowResize = allowReSize,
            ExpandState = expand,
            DisplayState = display,
            TopTagId = "tableMenu"
        };
    }

    /// <summary>
    /// Adds one panel per related-detail configuration of this module. Each widget id is suffixed
    /// with the related function id, and the title is the related module's Chinese name when that
    /// module is cached. Returns true when at least one panel was added.
    /// </summary>
    private bool InitRelationBizDetailPanel()
    {
        bool result = false;
        if (clientCache.EMSysModuleRelationBizDetailConfig == null)
        {
            return result;
        }
        EMSysModuleRelationBizDetailConfig[] configs = clientCache.EMSysModuleRelationBizDetailConfig.FindAll("MasterTableFunId", EMGNID);
        if (configs != null)
        {
            foreach (EMSysModuleRelationBizDetailConfig config in configs)
            {
                string title = "相关业务数据";
                SysModuleList relationModule = clientCache.SysModuleList.FindFirst("FunctionID", config.RelationDetailTableFunId);
                if (relationModule != null)
                {
                    title = relationModule.Chinese;
                }
                RelationBizDetailList.Add(InitSignlePanel("Widget_RelationBizDetail" + config.RelationDetailTableFunId, title, 80, 200, false, AppendExpand, true));
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Puts an iframe for the related-detail grid into the given panel. It passes the GUID,
    /// function id, open mode and key value as encoded query parameters. It returns early without
    /// content when there are no configurations.
    /// </summary>
    private void CreateRelationBizDetailPanel(int funId, EMLayOutPannel templayoutpanel)
    {
        if (clientCache.EMSysModuleRelationBizDetailConfig == null)
        {
            return;
        }
        EMSysModuleRelationBizDetailConfig[] configs = clientCache.EMSysModuleRelationBizDetailConfig.FindAll("MasterTableFunId", EMGNID);
        if (configs == null)
        {
            return;
        }
        HtmlGenericControl contentDiv = new HtmlGenericControl();
        contentDiv.TagName = "div";
        contentDiv.InnerHtml = "<iframe name='RelationBizDetail' id=\"ifr_" + funId + "\" src='DetailVindicator/RelationBizDetailDataGrid.aspx?GUID=" + UrlParam(GUID) + "&FunId=" + funId + "&OpenType=" + UrlParam(OpenMode) + "&KeyValue=" + UrlParam(KeyFieldVal) + "' id='ifrRelationBizDetail" + funId + "' frameborder=\"0\" width='" + (panelWidth - 8).ToString() + "px' height='200px'></iframe>";
        templayoutpanel.ContentDiv = contentDiv;
    }

    /// <summary>
    /// URL-encodes the value and then encodes it for an HTML attribute; null becomes an empty
    /// string. For example, "a b&amp;c" becomes "a+b%26c", and the second step leaves that
    /// unchanged.
    /// </summary>
    private static string UrlParam(string value)
    {
        return HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(value ?? string.Empty));
    }

    /// <summary>
    /// Fills and appends every created panel in a fixed order, which is the order they appear in
    /// the accordion: main, image, detail, related details, related data, attachments, approval,
    /// reply.
    /// </summary>
    private void CreatePanel()
    {
        if (mainDVPanel != null)
        {
            createMainDVContent();
            // The main content height follows the final dtabH. For example, 300 gives "335px".
            mainDVPanel.ContentDiv.Style["height"] = (dtabH + 35) + "px";
            mainDVPanel.HeadHeight = 28;
            div_Accordion.Controls.Add(mainDVPanel.CreateWidgetDiv(panelWidth));
        }
        if (imgFiledPanel != null)
        {
            createImgFieldContent();
            div_Accordion.Controls.Add(imgFiledPanel.CreateWidgetDiv(panelWidth));
        }
        if (detailPanel != null)
        {
            createDetailContent();
            div_Accordion.Controls.Add(detailPanel.CreateWidgetDiv(panelWidth));
        }
        if (clientCache.EMSysModuleRelationBizDetailConfig != null)
        {
            int index = 0;
            EMSysModuleRelationBizDetailConfig[] configs = clientCache.EMSysModuleRelationBizDetailConfig.FindAll("MasterTableFunId", EMGNID);
            if (configs != null && configs.Length > 0)
            {
                // Each panel is matched with the configuration at the same index. This relies on
                // FindAll returning the configurations in the same order as when
                // InitRelationBizDetailPanel built the list.
                foreach (EMLayOutPannel bizDetailPanel in RelationBizDetailList)
                {
                    CreateRelationBizDetailPanel(configs[index].RelationDetailTableFunId, bizDetailPanel);
                    if (bizDetailPanel != null)
                    {
                        div_Accordion.Controls.Add(bizDetailPanel.CreateWidgetDiv(panelWidth));
                    }
                    index++;
                }
            }
        }
        if (relationPanel != null)
        {
            createRelationContent();
            div_Accordion.Controls.Add(relationPanel.CreateWidgetDiv(panelWidth));
        }
        if (appFilesPanel != null)
        {
            createAppendFilesContent();
            // The attachment list is fixed at 80 pixels high and scrolls vertically when longer.
            appFilesPanel.ContentDiv.Style["height"] = "80px";
            appFilesPanel.ContentDiv.Style["overflow-y"] = "auto";
            div_Accordion.Controls.Add(appFilesPanel.CreateWidgetDiv(panelWidth));
        }
        if (appMootPanel != null)
        {
            createAppMootContent();
            div_Accordion.Controls.Add(appMootPanel.CreateWidgetDiv(panelWidth));
        }
        if (BizRevertPanel != null)
        {
            createRevertContent();
            div_Accordion.Controls.Add(BizRevertPanel.CreateWidgetDiv(panelWidth));
        }
    }

    /// <summary>
    /// Translates the close text and relation title into public fields for the markup. It then
    /// registers a script block under the key "remind_Info" that declares client variables for the
    /// listed message ids, with each given text as the default.
    /// </summary>
    private void LoadRemindInfo()
    {
        strclose = "关闭";
        string closeText = "";
        // strclose is both the default and the target of the lookup. The second output goes into a
        // local that is not used.
        GetEMLanguageRef(124, ref strclose, ref closeText);
        RelationTitle = "关联功能";
        GetEMLanguageRef(929, ref RelationTitle, ref RelationTitle);
        MinoLix.Language.LanguageBase languageItems = new MinoLix.Language.LanguageBase();
        languageItems.Add(215, "系统提示：【$】必须填写！");
        languageItems.Add(257, "数量不能为空,请填写!");
        languageItems.Add(258, "单价不能为空,请填写!");
        languageItems.Add(259, "原价不能为空,请填写!");
        languageItems.Add(260, "金额不能为空,请填写!");
        languageItems.Add(262, "请选择要删除数据行！");
        languageItems.Add(449, "请选择编辑行!");
        languageItems.Add(1552, "数据不存在");
        languageItems.Add(1085, "是否业务协助完毕！");
        languageItems.Add(1555, "当前合同已经完成或已经结清!");
        languageItems.Add(1556, "在补充状态下不能导入数据!");
        languageItems.Add(1097, "包含特殊字符");
        languageItems.Add(929, "关联功能");
        languageItems.Add(216, "非法电话!");
        languageItems.Add(218, "非法邮件!");
        languageItems.Add(1553, "请选择国家!");
        languageItems.Add(1554, "清选择省份!");
        languageItems.Add(9810028, "不能删除系统管理员!");
        languageItems.Add(9810029, "引用数据");
        languageItems.Add(9810030, "引用国家省份城市");
        languageItems.Add(9810031, "请选择功能编号！");
        languageItems.Add(9810032, "不能使用此功能！");
        languageItems.Add(9810033, "要浏览的文件为空！");
        languageItems.Add(9810034, "要操作的文件为空！");
        languageItems.Add(9810035, "您确定要清空吗?");
        languageItems.Add(181, "导入合同草案");
        languageItems.Add(180, "批量结算安排");
        languageItems.Add(2010011, "合同归档");
        languageItems.Add(9810037, "导入历史单据");
        languageItems.Add(9810038, "上传文件");
        languageItems.Add(9810039, "导入基础数据");
        languageItems.Add(9810040, "导入常用语");
        languageItems.Add(9810041, "业务传阅完毕!");
        languageItems.Add(9810042, "不能操作!");
        languageItems.Add(188, "创建默认值");
        languageItems.Add(189, "修改默认值");
        languageItems.Add(135, "配置关联功能");
        languageItems.Add(202, "配置网格显示字段");
        languageItems.Add(723, "修订日志");
        languageItems.Add(722, "历史版本");
        languageItems.Add(9810043, "不能提交操作!");
        languageItems.Add(9810044, "没有审批记录!");
        languageItems.Add(190, "业务移交");
        languageItems.Add(9810024, "申请业务反审核");
        languageItems.Add(1083, "反审核成功!");
        languageItems.Add(1084, "反审核失败!");
        languageItems.Add(169, "业务共享");
        languageItems.Add(170, "业务反馈");
        languageItems.Add(9810023, "审签反馈");
        languageItems.Add(172, "业务审核");
        languageItems.Add(174, "申请删除异常审批会签");
        languageItems.Add(837, "删除异常审批会签");
        languageItems.Add(176, "业务传阅");
        languageItems.Add(177, "业务协助");
        languageItems.Add(178, "业务催办");
        languageItems.Add(1194, "创建提醒");
        languageItems.Add(9810045, "您不能提交反审核！");
        languageItems.Add(650, "共享失败");
        languageItems.Add(649, "共享成功");
        languageItems.Add(670, "业务移交失败！");
        languageItems.Add(9810046, "没有要查看的数据！");
        languageItems.Add(9810047, "查看关联字段");
        languageItems.Add(535, "报表");
        languageItems.Add(9810048, "书签模板");
        languageItems.Add(983, "操作成功！");
        languageItems.Add(984, "操作失败！");
        languageItems.Add(9810049, "驳回业务审核");
        languageItems.Add(2010009, "格式化合同模板");
        languageItems.Add(863, "提醒发送成功！");
        languageItems.Add(9810069, "未填写");
        languageItems.Add(9810070, "已填写");
        // The list is resolved against the UI language entities for the page language before the
        // script is generated.
        RegisterLanguageVariableOperator languageOperator = new RegisterLanguageVariableOperator(languageItems, UILanguageEntity, Language);
        ClientScriptBlockRegister("remind_Info", languageOperator.GetJsVarList());
    }
}
