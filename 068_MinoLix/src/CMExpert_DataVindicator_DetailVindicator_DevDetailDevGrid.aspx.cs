/*
 * Shows and edits the detail rows of one detail module that belongs to a master record, chosen by
 * the FunCode, ConditionName and ConditionValue query values, in a DevExpress ASPxGridView. The
 * first request builds the rows from the detail service, a saved temporary draft, history data or
 * relation-copy data. It stores them through an EMDetailGridOperator whose container is the
 * Application object and whose key is the Temp query value, then generates grid columns from the
 * detail UI configuration. Later ASPxCallback commands and grid edit events mostly load that
 * stored DataSet, change it, rerun DetailCalculator for formulas and currency conversion, and save
 * it back. Hidden inputs carry the detail FunCode, grid height and edit mode across postbacks.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.Web;
using EMDataCache;
using MinoLix.DataVindicationServer;
using MinoLix.DetailDataVindication;
using MinoLix.EMData;
using MinoLix.BeldeVex;
using MinoLix.Javascript;
using MinoLix.Language;
using MinoLix.Util.Xml;
using System.Web.UI;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.OperateDataSet;
using System.Text.RegularExpressions;
using Mirono.DEO.Typed;
using EXEInterface;

public partial class CMExpert_DataVindicator_DetailVindicator_DevDetailDevGrid : EMSessionNotCheckUserPage
{
    // Expert系列页码代码,表格布局采用PC端浏览器格式
    public string DetailEidtMode = ""; // 细节编辑方式，"":单击方式 "FormEdit":窗体编辑方式 "RowEdit":整行编辑方式
    /// <summary>
    /// Filled by GetDetailConfig on the first load from EMTableName of the first config row. It
    /// stays empty when the service call fails or returns no rows, and LoadButton passes it to
    /// CreateDetailDiv.
    /// </summary>
    private string strDetailTableName = ""; // 细节表名
    /// <summary>
    /// URL-decoded ConditionName query value: the field that selects the detail rows in
    /// GetDetaildataSet, also passed to IsShowHiddenField when column visibility is decided.
    /// </summary>
    private string KeyField = string.Empty;
    /// <summary>
    /// Detail module code, parsed from the FunCode query value on every request. It drives config
    /// lookups, expression calculation and the single module-specific rule in ValidateDetailSaving.
    /// </summary>
    public int funCode;
    /// <summary>
    /// URL-decoded ConditionValue query value. Paired with KeyField, it selects the detail rows; it
    /// is also the key for history data and relation-copy data.
    /// </summary>
    public string KeyFieldVal = string.Empty;
    /// <summary>
    /// Recreated on every request in Page_Load, with the Application object as container and
    /// XMLFileName.Value as key. Every callback and grid event therefore loads the same stored
    /// DataSet that the first load saved.
    /// </summary>
    private EMDetailGridOperator DetailVindicator;
    /// <summary>
    /// Overwritten from the Width query value in Page_Load.
    /// </summary>
    private int iWidth = 500;
    /// <summary>
    /// Starts at 2 and is replaced by the first SysEMGlobalConfig entry when that cache exists.
    /// IntDisplayFormatString below is rebuilt from it, so its initial ".00" matches this default.
    /// </summary>
    private int DecimalAccuracy = 2;
    private string IntDisplayFormatString = ".00";
    /// <summary>
    /// Used by GetDetailConfig; GetDetaildataSet creates its own instance instead.
    /// </summary>
    EMDataVindicatorSer dvser = new EMDataVindicatorSer();
    JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
    /// <summary>
    /// Every cache property read later depends on Page_Load pointing DataCacheContainer at
    /// Application first.
    /// </summary>
    EMClientDataCache clientCache = new EMClientDataCache();
    /// <summary>
    /// Set by LoadButton on the first load only. LoadDataRow reads it afterwards, so LoadButton has
    /// to run before BindGridView.
    /// </summary>
    EMSysModuleDetailConfig SysModuleOp;
    public int OpenFunCode;
    public String GridEditMode; //表格编辑方式(Web,WFRW,FormEdit)
    private double hvVal = double.NaN; // 主表货币汇率，由回调参数传入；表格自身的编辑事件不带汇率，仍为NaN

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    /// <summary>
    /// When the client posts "1" here, Page_Load rebinds the grid from the stored rows and clears
    /// the flag, so the reload happens once per request.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden IsLoadGridData;
    protected ASPxCallback ASPxCallback1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtNoVisbleDetailFieldList;
    protected System.Web.UI.HtmlControls.HtmlInputHidden NoModifyFieldList;
    protected System.Web.UI.HtmlControls.HtmlInputHidden NoRenewFieldList;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtUserCode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDetailGridHeight;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtOpenType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDetailFunCode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDetailName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtKeyFieldName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtPostCode;
    /// <summary>
    /// Detail edit mode: "RowEdit" by default, or the user's personal setting such as "FormEdit".
    /// It survives postbacks and decides whether the form editor and the row edit button are built,
    /// and whether every request rebinds the grid.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtdetailgrideditmode;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDetailBtn;
    /// <summary>
    /// Holds the Temp query value, which Page_Load uses as the ApplicationKey of the stored detail
    /// DataSet.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden XMLFileName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden XMLFilePath;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_EMWebDetailGrid;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_detailcontrols;
    protected ASPxGridView ASPxGridView1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    // 貌似注释掉不用会报错、
    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile) (this.Context.Profile)); }
    }
    // 貌似注释掉不用会报错
    protected new HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Runs on every request, including callbacks. The query-derived fields and DetailVindicator
    /// are set up each time because the callback handlers need them; the first-load block then
    /// fills the store, builds the buttons and generates the grid. Order matters: txtDetailFunCode
    /// and txtDetailGridHeight must hold values before any call to GetDetailGridData, which parses
    /// both, and LoadButton must precede BindGridView because it sets SysModuleOp.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        base.Page_Load(sender, e);

        // Points the shared JavaScriptAdapter at this Response before anything here calls
        // js.Alert.
        js.Initiator = Response;
        int iFunCode = EMModuleInfo.FunCode; // 主模块ID
        // The cache reads its configuration from the Application object; every clientCache
        // property used later needs this assignment.
        clientCache.DataCacheContainer = Application;
        string strFunCode = Request.QueryString["FunCode"];
        string StrExecMode = Request.QueryString["ExecMode"]; // 获得执行方式
        string userId = EMSessionBaseInfo.CurrentUserID;
        KeyField = HttpUtility.UrlDecode(Request.QueryString["ConditionName"]);
        // Height, Width and FunCode must be integer strings: int.Parse throws on a missing or
        // non-numeric value, which fails the whole request.
        int iHeight = int.Parse(Request.QueryString["Height"]);
        KeyFieldVal = HttpUtility.UrlDecode(Request.QueryString["ConditionValue"]);
        txtOpenType.Value = Request.QueryString["OpenType"];
        iWidth = int.Parse(Request.QueryString["Width"]);
        // A non-empty GridEditMode skips the personal edit-mode lookup and the initial data load
        // below, and makes LoadButton add a hide button instead of a row edit button.
        GridEditMode = Request.QueryString["GridEditMode"];

        // 计算是否有小数位控制
        GetLoadDisplayFormatStringNum();

        string tempXmlPath = Request.QueryString["Temp"];
        XMLFileName.Value = tempXmlPath;

        // funCode is parsed on every request because callbacks use it in DetailCalculator and
        // ValidateDetailSaving.
        funCode = int.Parse(strFunCode);

        string ShowFields = "";

        if (!Page.IsPostBack)
        {
            string guid = GUID;
            // Row editing is the default. The personal configuration can replace it only when no
            // GridEditMode was passed.
            txtdetailgrideditmode.Value = "RowEdit";
            if (string.IsNullOrEmpty(GridEditMode))
            {
                // 加载人员个人配置，进而决定界面的细节编辑方式
                EntitySet<SysEMPersonalityConfig> objSysEMConfig = null;
                // Personal settings are cached per session under "SysEMPersonalityConfig" plus the
                // session ID. The entry whose UserID matches the current user supplies
                // DetailGridEditMode when that value is non-empty.
                clientCache.LoadPersonalData("SysEMPersonalityConfig" + EMSessionBaseInfo.SessionID,
                                             out objSysEMConfig);
                if (objSysEMConfig != null)
                {
                    SysEMPersonalityConfig objSysCofig = objSysEMConfig.FindFirst("UserID",EMSessionBaseInfo.CurrentUserID);
                    if (objSysCofig != null &&
                        !string.IsNullOrEmpty(objSysCofig.DetailGridEditMode))
                    {
                        txtdetailgrideditmode.Value = objSysCofig.DetailGridEditMode;
                    }
                }
            }
            // Sets strDetailTableName, which LoadButton later passes to CreateDetailDiv.
            GetDetailConfig(funCode);
            txtPostCode.Value = EMSessionBaseInfo.PositionID;

            // Copies the field access limits for this detail module and the user's post into
            // hidden inputs read by the client.
            GetInVisibleField();
        }

        DetailVindicator = new EMDetailGridOperator();
        // The store type and container are set as static settings on DataStoreTypeManager on every
        // request, just before the operator copies them.
        DataStoreTypeManager.DetailGridEditStoreType = DataStoreType.ApplicationDataSetStore;
        DataStoreTypeManager.DetailGridEditContainer = Application;

        DetailVindicator.DataStoreType = DataStoreTypeManager.DetailGridEditStoreType;
        DetailVindicator.OpStroreContainer = DataStoreTypeManager.DetailGridEditContainer;
        // The ApplicationKey is the Temp query value kept in XMLFileName. Callbacks and grid
        // events rely on it matching the key under which the first load saved the data.
        DetailVindicator.ApplicationKey = XMLFileName.Value;

        if (!Page.IsPostBack)
        {

            // Set before any binding because GetDetailGridData parses this hidden value to get the
            // FunCode.
            txtDetailFunCode.Value = strFunCode;

            // key：FuncodeGuid value:dataset
            // 初始化表格数据
            if (string.IsNullOrEmpty(GridEditMode))
            {
                // Rows come from the service for KeyField = KeyFieldVal and, when OpenType is
                // "Add", possibly from a saved draft. They are stored before anything is bound, so
                // the branches below read them back from the store.
                DataSet ds = InitDetailGridData();

                DetailVindicator.SaveDetailGridData(ds);
            }

            txtGUID.Value = GUID;
            txtLanguage.Value = Language;
            txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;

            // Besides rendering the buttons, this sets SysModuleOp, which LoadDataRow reads during
            // BindGridView below.
            LoadButton(int.Parse(strFunCode), iHeight);

            // GetDetailGridData derives the grid's scroll height from this value, so it is set
            // before any branch below binds the grid.
            txtDetailGridHeight.Value = iHeight.ToString();
            LoadRemindInfo();

            // BrowseHistory
            if (StrExecMode == "BrowseHistory")
            {
                // 加载历史数据
                LoadHistoryData(iFunCode);
            }
            else if (StrExecMode == "MainAndDetialRelationAdd")
            {
                // Relation-copy rows are built from the RelationCopyDataKeyVal query value. They
                // replace the stored data and are then bound directly, so no minimum blank rows
                // are added on this path.
                DataSet ds = new EMDetailDataVindicationDataSetOpeartor().GetRelationCopyData(funCode, KeyFieldVal, clientCache, Request.QueryString["RelationCopyDataKeyVal"]);
                DetailVindicator.SaveDetailGridData(ds);

                GetDetailGridData(ds);
            }
            else
            {
                // Default path: reload the just-stored rows, add any minimum blank rows, and build
                // the grid. ShowFields is always empty here.
                BindGridView(DetailVindicator, ShowFields);
            }
            // Adds the form editor only in FormEdit mode.
            Loadcontrols(iHeight);
        }
        // In FormEdit mode the grid is rebound from the stored rows on every request, the first
        // load included. In other modes this happens only when the client set IsLoadGridData to
        // "1". The flag is cleared first, so the next request does not repeat the reload unless
        // the client sets it again.
        if ((IsLoadGridData.Value == "1") || (txtdetailgrideditmode.Value == "FormEdit"))
        {
            IsLoadGridData.Value = "";
            GetDetailGridData(DetailVindicator.LoadHistoryDetailGridData());
        }
        // All rows fit on one page. The key field must be DetailGUID because the row update and
        // delete handlers find rows through e.Keys["DetailGUID"].
        ASPxGridView1.SettingsPager.PageSize = int.MaxValue;
        ASPxGridView1.KeyFieldName = "DetailGUID";
    }

    /// <summary>
    /// Fetches the history data stored for KeyFieldVal under the master module code, takes the XML
    /// element named after this detail table, and binds it. Nothing is shown when the call fails,
    /// returns empty text, or the detail config or element is missing. The history rows are bound
    /// only and are not written to the store.
    /// </summary>
    private void LoadHistoryData(int masterFunId)
    {
        AccessROServer accessServer = new AccessROServer();
        string attach, strData, errMsg;

        // 加载历史的明细数据
        if (accessServer.GetHistoryVerMangerService().LoadAllData(KeyFieldVal, masterFunId, out attach, out strData, out errMsg)
            && !string.IsNullOrEmpty(strData))
        {
            XmlDocument xmlDoc = XmlOperator.Load(strData);
            EntitySet<EMSysModuleDetailConfig> entitySet = clientCache.EMSysModuleDetailConfig;
            if (entitySet != null)
            {
                EMSysModuleDetailConfig sysModuleOp = entitySet.FindFirst("DetailTableGNID", funCode);
                if (sysModuleOp != null)
                {
                    // Picks the outer XML of the element whose name equals the detail table name.
                    // An empty result leaves the grid unbound.
                    string strDetailTable = XmlOperator.GetOuterXml(xmlDoc, sysModuleOp.DetailTableName);
                    if (!string.IsNullOrEmpty(strDetailTable))
                    {
                        GetDetailGridData(DSXmlConvertor.GetDSFromXml(strDetailTable));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces DecimalAccuracy with the first global config entry when the cache holds one;
    /// otherwise the default 2 stays. In both cases the format string is rebuilt afterwards.
    /// </summary>
    private void GetLoadDisplayFormatStringNum()
    {
        if (clientCache.SysEMGlobalConfig != null)
        {
            this.DecimalAccuracy = clientCache.SysEMGlobalConfig[0].DecimalAccuracy;
        }
        IntDisplayFormatStringNum();

    }

    /// <summary>
    /// Builds "." followed by DecimalAccuracy zeros: 3 gives ".000" and the default 2 gives ".00".
    /// The spin editor columns of input types 2 and 3 use it as their DisplayFormatString.
    /// </summary>
    private void IntDisplayFormatStringNum()
    {
        string result = "";
        for (int i = 0; i < this.DecimalAccuracy; i++)
        {
            result += "0";
        }
        this.IntDisplayFormatString = "." + result;
    }

    /// <summary>
    /// 加载编辑窗体，如果采取窗体编辑方式的话
    /// </summary>
    private void Loadcontrols(int iHeight)
    {
        // Only FormEdit mode gets the form editor; other modes leave div_detailcontrols as it is.
        if (txtdetailgrideditmode.Value != "FormEdit")
        {
            return;
        }
        // The handler is given the current Request before it builds the edit controls below.
        DVindicationHandlerImpl dVindicator = new DVindicationHandlerImpl();
        dVindicator.EMRequest = Request;

        // Each label starts from a built-in default that GetEMLanguageRef may replace by language
        // entry ID. Of each pair, one value becomes the button text and the other its title
        // tooltip.
        string btn1 = "保存并新增行";
        string btn1EN = "保存并新增行";
        GetEMLanguageRef(9810162, ref btn1, ref btn1EN);

        System.Text.StringBuilder detailControls = new System.Text.StringBuilder();

        // The onclick handlers call client-side functions that must exist in the page script:
        // cmd_SaveDataRow(2) for save-and-add, cmd_SaveDataRow(0) for save, and
        // cmd_CancelEditRowData(0) for cancel.
        detailControls.Append(
            "<button id='div_cmdSaveRow' type='button' onclick='cmd_SaveDataRow(2)' style='width:126px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + btn1EN + "'><tbody><tr><td align='right' class='addRow'></td><td align='left'>" + btn1 + "</td></tr></tbody></table></button>");
        detailControls.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
        string btn2 = "保存行";
        string btn2EN = "保存行";
        GetEMLanguageRef(9810161, ref btn2, ref btn2EN);
        detailControls.Append("<button id='div_cmdSaveRow' type='button' onclick='cmd_SaveDataRow(0)' style='width:86px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + btn2EN + "'><tbody><tr><td align='right' class='addRow'></td><td align='left'>" + btn2 + "</td></tr></tbody></table></button>");

        string btn3Card = "取消";
        string btn3 = "取消";
        GetEMLanguageRef(2000030, ref btn3Card, ref btn3);
        detailControls.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
        detailControls.Append("<button id='div_cmdCancelRow' type='button' onclick='cmd_CancelEditRowData(0)' style='width:76px; '><table border='0' cellpadding='0' cellspacing='0' style='width:100%; cursor:default;' title='" + btn3 + "'><tbody><tr><td align='right' class='Cancel'></td><td align='left'>" + btn3Card + "</td></tr></tbody></table></button>");

        // The edit controls are sized to iHeight minus 60 pixels (400 gives 340), and the 50-pixel
        // button bar holding the three buttons is appended below them.
        div_detailcontrols.InnerHtml = dVindicator.CreateEditControl(iHeight - 60, funCode,
                                                                     EMSessionBaseInfo.CurrentUserID,
                                                                     EMSessionBaseInfo.Language,
                                                                     EMSessionBaseInfo.PositionID)
                                       +
                                       "<div class='divOpeartorClass' style='height:50px; BACKGROUND: #7C9FE9; position:relative; left:0px; bottom:0px;width:100%; padding-top:5px; text-align:center;'>" +
                                       detailControls.ToString() + "</div>";
    }


    /// <summary>
    /// 取得细节表设置描述
    /// </summary>
    /// <param name="FunCode"></param>
    /// 
    public void GetDetailConfig(int FunCode)
    {

        string strResult = string.Empty;
        string Error = string.Empty;
        // On failure the error is only logged, strDetailTableName stays empty, and the page
        // carries on.
        bool Success = dvser.GetDetailGridUIControls(FunCode, out strResult, out Error);

        if (!Success)
        {
            Logger.Debug(Error);
            return;
        }

        // The service returns the config as a serialized string. Only the first row of the first
        // table is read, and an empty table leaves the name unset.
        DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strResult);

        if (ds.Tables[0].Rows.Count == 0)
        {
            return;
        }


        // Copied to txtDetailName so the table name reaches the browser.
        strDetailTableName = ds.Tables[0].Rows[0]["EMTableName"].ToString();
        txtDetailName.Value = strDetailTableName;
    }

    /// <summary>
    /// 取得满足条件ConditionFieldName=ConditionFieldVal的细节数据
    /// </summary>
    /// <param name="ds"></param>
    private DataSet GetDetaildataSet(int FunCode, string conditionFieldName, string KeyFieldVal)
    {
        string strResult = string.Empty;
        EMDataVindicatorSer dvser = new EMDataVindicatorSer();
        string Error;
        // Asks the service for the rows where conditionFieldName equals KeyFieldVal. On failure
        // the error is shown through js.Alert and null is returned; InitDetailGridData passes that
        // null on unchanged.
        if (dvser.GetRelateConfigData(FunCode, conditionFieldName, KeyFieldVal, out strResult, out Error))
        {
            DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strResult); // 辅助表细化界面
            return ds;
        }
        else
        {
            js.Alert(Error);
            return null;
        }
    }

    // 创建删除行按钮和返回数据细节值

    private void LoadButton(int FunCode, int iHeight)
    {
        // DataVindicatorTab renders the standard detail buttons and the detail div. It is set up
        // for edit mode with this request's browser info, language and UI language entity.
        DataVindicatorTab dvTab = new DataVindicatorTab();

        dvTab.FunCode = FunCode;
        dvTab.MsIE = Request.Browser;
        dvTab.OpenType = "Edit";
        dvTab.Language = Language;
        dvTab.UILanguageEntity = this.UILanguageEntity;

        EntitySet<EMSysModuleDetailConfig> entitySet = clientCache.EMSysModuleDetailConfig;
        // The detail config found here has to exist: MasterTableGNID is read from it below, and
        // LoadDataRow reads MinDetailDataRows from it later.
        SysModuleOp = entitySet.FindFirst("DetailTableGNID", FunCode);
        System.Text.StringBuilder btnsStr = new System.Text.StringBuilder();
        // Extra button: with a GridEditMode the page gets a hide button calling
        // cmd_HideWinRowEditData. Without one, FormEdit mode gets a row edit button calling
        // cmd_OpenWinRowEditData, and other modes get none.
        if (!string.IsNullOrEmpty(GridEditMode))
        {
            btnsStr.Append("<button id='div_OpenWinRowEditData' type='button' class=\"em-btn em-btn ui-button ui-widget ui-state-default "
                           + "ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_HideWinRowEditData()' style='height:25px;width:85px; '>隐藏</button>");
        }
        else
        {
            if (txtdetailgrideditmode.Value == "FormEdit")
            {
                btnsStr.Append("<button id='div_OpenWinRowEditData' type='button' class=\"em-btn em-btn ui-button ui-widget ui-state-default "
                               + "ui-corner-all ui-button-text-only btnwidth\" onclick='cmd_OpenWinRowEditData()' "
                               + "style='height:25px;width:85px; '>行编辑</button>");
            }
        }

        // The standard buttons and the detail div go into the first cell and the extra button into
        // the second. The edit mode is passed on to CreateDetailButton.
        divDetailBtn.InnerHtml = "<table><tr><td>" + dvTab.CreateDetailButton(FunCode,SysModuleOp.MasterTableGNID, txtdetailgrideditmode.Value)+ dvTab.CreateDetailDiv(Language, FunCode, iHeight, FunCode, strDetailTableName) + "</td><td>" + btnsStr.ToString() + "</td></tr></table>";

    }

    /// <summary>
    /// 生成的表格
    /// </summary>
    public void BindGridView(EMDetailGridOperator EMDetailGridOperator, string ShowFields)
    {
        // Loads the stored rows through the operator passed in, adds minimum blank rows where the
        // module requires them, then builds and binds the grid.
        DataSet ds = new DataSet();
        string tempFileFullPath;
        ds = EMDetailGridOperator.TempDataStoreOp.Load(out tempFileFullPath);

        LoadDataRow(ds);
        GetDetailGridData(ds);
    }

    /// <summary>
    /// 异常停止模块的产生新行的时候调用已有新行的数据进行初始化
    /// </summary>
    /// <param name="ds"></param>
    private void LoadDataRow(DataSet ds)
    {
        // Only the first load pre-fills rows, and only for the open types listed below when the
        // module config sets MinDetailDataRows above 0. Each new row gets a fresh DetailGUID and,
        // where those columns exist, 编号 and 细节编号 numbered from 0; with MinDetailDataRows 3 the
        // rows get 0, 1 and 2. The rows are appended to the set passed in, which BindGridView then
        // binds, and the set is saved so that later callbacks see them.
        if (!Page.IsPostBack)
        {
            string openType = txtOpenType.Value;
            if (SysModuleOp.MinDetailDataRows > 0)
            {
                if (openType == "Add" || openType == "ContentRelationAdd" || openType == "RelationConfig" || openType == "SuzerainConfig" || openType == "RelationAdd")
                {
                    for (int i = 0; i < SysModuleOp.MinDetailDataRows; i++)
                    {
                        DataRow drTemp = ds.Tables[0].NewRow();
                        if (ds.Tables[0].Columns.Contains("DetailGUID"))
                        {
                            drTemp["DetailGUID"] = System.Guid.NewGuid();
                        }
                        if (ds.Tables[0].Columns.Contains("编号"))
                        {
                            drTemp["编号"] = i;
                        }
                        if (ds.Tables[0].Columns.Contains("细节编号"))
                        {
                            drTemp["细节编号"] = i;
                        }
                        ds.Tables[0].Rows.Add(drTemp);
                    }
                    this.DetailVindicator.SaveDetailGridData(ds);
                }
            }
        }
    }

    private void GetInVisibleField()
    {
        // The user's post ID is read from the Application entry "Post_" plus the user ID; an empty
        // string is used when there is none. The access limit entry must match both this detail
        // FunCode and that post. When none matches, the two hidden lists keep their current
        // values.
        string postID = ((Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID) == null)
                             ? ""
                             : Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID).ToString());
        string funCode = Request.QueryString["FunCode"];
        if (clientCache.EMSysDetailFieldAccessLimitConfig == null)
        {
            return;
        }
        EntitySet<EMSysDetailFieldAccessLimitConfig> esDetail = clientCache.EMSysDetailFieldAccessLimitConfig;
        string[] keyNames = new string[] { "DetailTableGNID", "PostID" };
        EMSysDetailFieldAccessLimitConfig eDetail = esDetail.FindFirst(keyNames,
                                                                       new Object[]{int.Parse(funCode),
                                                                                                       postID});
        if (eDetail != null)
        {
            NoModifyFieldList.Value = eDetail.NoModifyFieldList;
            NoRenewFieldList.Value = eDetail.NoRenewFieldList;
        }
    }


    /// <summary>
    /// 增加一行
    /// </summary>
    private void AddRow(string[] paralist, CallbackEventArgs e)
    {
        try
        {
            // paralist[1] is the new row as Base64-encoded DataSet XML. The dispatcher has already
            // read the rate from paralist[2]. Base64 text contains no ';', so the payload survives
            // the split of the callback parameter.
            string strInUsedXmlDataSet = paralist[1];
            DataSet inUseDS = DSXmlConvertor.GetDSFromXml(Encryptor.Base64deCode(strInUsedXmlDataSet));

            string errMsg;
            // Validation runs before the empty check and before anything is loaded. A failure
            // message is returned in e.Result and nothing is stored.
            if (!ValidateDetailSaving(inUseDS, out errMsg))
            {
                e.Result = errMsg;
                return;
            }

            // An input set with no rows adds nothing.
            if (DataSetUtil.IsEmptyRows(inUseDS)) // 非空则添加
            {
                return;
            }
            DataSet savingDS = DetailVindicator.LoadHistoryDetailGridData(); // 获取临时数据文件中的数据
            AddRowData(savingDS, inUseDS.Tables[0]);

            // Rebinding here refreshes only the data; the IsPostBack check inside
            // GetDetailGridData skips column generation during callbacks.
            GetDetailGridData(savingDS);    // 把移动的数据加载给GridView
        }
        catch (Exception ex)
        {
            // Exceptions are logged, and their message is returned through e.Result to the client
            // callback.
            Logger.Debug(ex);
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// Only the first row of sourceds is used. Each of its columns becomes a field name and value
    /// pair, with empty text stored as DBNull. The operator is initialised with targetds before
    /// Add, and the new row is taken to be the last one: with 4 rows after the add,
    /// DetailCalculator recalculates row index 3. The result is then saved.
    /// </summary>
    private void AddRowData(DataSet targetds, DataTable sourceds)
    {
        DetailVindicator.InitalTempOperatorData(targetds);
        // 获得新增行的字段名及字段值
        System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
        System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();

        foreach (DataColumn dc in sourceds.Columns)
        {
            fields.Add(dc.ColumnName);
            if (string.IsNullOrEmpty(sourceds.Rows[0][dc.ColumnName].ToString()))
            {
                values.Add(DBNull.Value);

            }
            else
            {
                values.Add(sourceds.Rows[0][dc.ColumnName]);

            }
        }
        this.DetailVindicator.Add(fields, values);
        this.DetailCalculator(targetds, targetds.Tables[0].Rows.Count - 1);
        this.DetailVindicator.SaveDetailGridData(targetds);
    }

    /// <summary>
    /// Works in three steps: fill empty numeric cells, apply the module's expression formulas, then
    /// convert currency columns when a rate was passed. rowIndex -1 runs the formulas on the whole
    /// table; any other value limits them to that row, while the fill and conversion steps touch
    /// all rows either way.
    /// </summary>
    private void DetailCalculator(DataSet ds, int rowIndex)
    {
        if (DataSetUtil.IsEmptyRows(ds))
        {
            return;
        }
        #region 清空重算的单元格的值
        // Empty cells in columns whose type name, lowercased, is one of the listed names are
        // filled before the formulas run: 数量 and 折扣 get 1, every other such column gets 0.0.
        foreach (DataRow drTemp in ds.Tables[0].Rows)
        {
            foreach (DataColumn DC in ds.Tables[0].Columns)
            {

                string strDCLower = DC.DataType.Name.ToLower();
                if (strDCLower == "double" || strDCLower == "int" || strDCLower == "float" || strDCLower == "decimal" || strDCLower == "int32")
                {
                    if (drTemp[DC.ColumnName] == DBNull.Value ||
                        string.IsNullOrEmpty((drTemp[DC.ColumnName].ToString())))
                    {
                        if (DC.ColumnName == "数量" || DC.ColumnName == "折扣")
                        {
                            drTemp[DC.ColumnName] = 1;
                        }
                        else
                        {
                            drTemp[DC.ColumnName] = 0.0;
                        }
                    }
                }
            }
        }
        #endregion

        ContractMgrService.ROService.Logic.Data.Calculate.
            CalculateOperatorBll calcOpera =
            new ContractMgrService.ROService.Logic.Data.Calculate.
                CalculateOperatorBll();
        // Formula definitions are fetched for this detail FunCode with the "Detail" scope.
        DataSet exCalcData =
            calcOpera.GetExpressionCalculateData(funCode, "Detail");
        if (rowIndex == -1)
        {
            calcOpera.TableCalculator(ds, exCalcData);
        }
        else
        {
            calcOpera.TableCalculator(ds, exCalcData, rowIndex);
        }
        Mirono.DEO.Typed.EntitySet<EMSysModuleDetailConfig> entitySet = clientCache.EMSysModuleDetailConfig;
        // The detail config lookup supplies the table name used to pick the matching exchange-rate
        // rules.
        EMSysModuleDetailConfig sysModuleOp = entitySet.FindFirst("DetailTableGNID", funCode);
        //计算汇率
        EMAgiotageClientJsBll eMAgiotageClient = new EMAgiotageClientJsBll();
        // Exchange-rate rules are read for the master module's FunCode, not for the detail code.
        DataSet eMAgiotageDs = eMAgiotageClient.GetAgiotageData(EMModuleInfo.FunCode);
        // 未传入汇率时不换算，本币金额保持原值，待带汇率的回调再换算
        if (!DataSetUtil.IsEmptyRows(eMAgiotageDs) && !double.IsNaN(hvVal))
        {
            // For each rule whose includecytablename is this detail table, every row's column
            // named by the rule's standardcurrency value is set to the column named by its
            // originalcurrency value times hvVal, or to 1 when that original is empty. Example:
            // original 200 and hvVal 6.5 give 1300.
            DataRow[] tempAgiotages = eMAgiotageDs.Tables[0].Select("includecytablename='" + sysModuleOp.DetailTableName + "'");
            foreach (DataRow dr in tempAgiotages)
            {
                foreach (DataRow detailDR in ds.Tables[0].Rows)
                {
                    detailDR[dr["standardcurrency"].ToString()] =
                        (String.IsNullOrEmpty(detailDR[dr["originalcurrency"].ToString()].ToString()) ? 1 : double.Parse(detailDR[dr["originalcurrency"].ToString()].ToString()) * (hvVal));
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the columns on the first load and binds ds on every call. Column i of ds gets an
    /// arrControlId entry pairing its name with "txt_" + i, which configured editors also use as
    /// their client instance name. Must-fill columns are also listed in arrFieldMark and reference
    /// columns in arrCiteField10, each array with its own counter. A null or empty ds leaves the
    /// grid untouched.
    /// </summary>
    private void GetDetailGridData(DataSet ds)
    {
        // The detail FunCode comes from the hidden field, so txtDetailFunCode must be filled
        // before the first call.
        int FunCode = int.Parse(txtDetailFunCode.Value);
        string UserID = EMSessionBaseInfo.CurrentUserID;

        EMClientDataCache ecdc = new EMClientDataCache();
        ecdc.DataCacheContainer = Application;
        DV_DetailEMGridOperator DetailUI = new DV_DetailEMGridOperator();
        if (DataSetUtil.IsNullOrEmpty(ds))
        {
            return;
        }
        // During postbacks and callbacks the columns built on the first load are kept, and only
        // the binding below runs.
        if (!IsPostBack)
        {
            #region 综合内存及字典表数据
            //获得特定细节表的显示字段，比如这个View细节表FunCode为544，其显示字段为（ID,显示ID,等级信息）
            FormDetailUIControlBLL bll = new FormDetailUIControlBLL();
            // Columns are cleared first, so a second call during the same first load, as happens
            // in FormEdit mode, rebuilds the columns instead of duplicating them.
            ASPxGridView1.Columns.Clear();
            DataSet dsDetailUIControl = bll.GetFromDetailGridUIControlData(FunCode);

            // Column Index values start at 2 and rise by one per DataColumn. i and the two
            // counters below number the client-side arrays from 0.
            int iIndex = 2;
            System.Text.StringBuilder strControlIdGridRowIndexJS = new System.Text.StringBuilder(); // 保存控件ID与表格行数对应关系的脚本
            strControlIdGridRowIndexJS.Append(
                "var arrControlId = new Array();var arrFieldMark= new Array();var arrCiteField10 = new Array();");

            int i = 0;
            int itemp = 0; // 输入参照计数
            int ifieldMarkNum = 0; // 用于记录要求录入字段的数量
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {

                strControlIdGridRowIndexJS.Append("arrControlId[" + i + "] = ['" + dc.ColumnName + "','txt_" + i + "'];");

                #region 从细节表的界面说明表中获取其界面控件描述并绑定

                // Configuration is matched by DataColumn name. A column without a config row gets
                // a plain column with its DataColumn caption in the else branch.
                DataRow[] drSelected = dsDetailUIControl.Tables[0].Select("EMFieldName='" + dc.ColumnName + "'");
                if (drSelected.Length > 0)
                {
                    // Defaults when a config cell is DBNull: not read-only, visible, and not
                    // must-fill.
                    bool readOnlyMark = drSelected[0]["EMReadOnlyMark"] != DBNull.Value && bool.Parse(drSelected[0]["EMReadOnlyMark"].ToString()); // 只读标志
                    bool visibleMark = drSelected[0]["EMFieldVisible"] == DBNull.Value || bool.Parse(drSelected[0]["EMFieldVisible"].ToString()); //字段可见情况
                    bool mustFillmark = drSelected[0]["EMMustFillMark"] != DBNull.Value && bool.Parse(drSelected[0]["EMMustFillMark"].ToString()); // 需要录入字段
                    if (mustFillmark) //如果要求录入，需进行检测
                    {
                        strControlIdGridRowIndexJS.Append("arrFieldMark[" + ifieldMarkNum + "] = ['" + dc.ColumnName + "','txt_" + i + "'];");
                        ifieldMarkNum++;
                    }
                    // 审批之后
                    if (txtOpenType.Value == "WFEdit")
                    {
                        // In WFEdit mode a field becomes read-only unless
                        // EMPermitmodifyAfterApprove is a non-zero integer; DBNull counts as 0.
                        int permitEdit = drSelected[0]["EMPermitmodifyAfterApprove"] == DBNull.Value ? 0 : int.Parse(drSelected[0]["EMPermitmodifyAfterApprove"].ToString());
                        if (permitEdit == 0)
                        {
                            readOnlyMark = true;
                        }

                    }
                    // The input type code picks the editor. The caption is read from the config
                    // column named by the current Language value, so that column must exist.
                    string strType = drSelected[0]["EMImputType"].ToString();
                    string strCaption = drSelected[0][Language].ToString();
                    switch (strType)
                    {
                        case "2": // 数值编辑器
                            {
                                // Types 2 and 3 both become spin editors that use the decimal
                                // display format. Read-only columns of every configured type are
                                // shaded gray.
                                GridViewDataSpinEditColumn col = new GridViewDataSpinEditColumn();

                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.PropertiesEdit.DisplayFormatString = IntDisplayFormatString;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;

                                ASPxGridView1.Columns.Add(col);
                                break;
                            }
                        // 整形数值编辑器
                        case "3" :
                        {
                                GridViewDataSpinEditColumn col = new GridViewDataSpinEditColumn();
                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.PropertiesEdit.DisplayFormatString = IntDisplayFormatString;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;

                                ASPxGridView1.Columns.Add(col);
                                break;
                            }
                        case "4": // 是否编辑器
                            {
                                // Check columns use a fixed width of 60.
                                GridViewDataCheckColumn col = new GridViewDataCheckColumn();
                                col.PropertiesCheckEdit.ClientInstanceName = "txt_" + i;

                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Width = 60;
                                col.Index = iIndex;

                                if (readOnlyMark)
                                {
                                    col.PropertiesCheckEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }

                                ASPxGridView1.Columns.Add(col);

                                break;
                            }
                        case "5": // 日期编辑器
                            {
                                // Type 5 shows the date only. Type 6 below shows date and time,
                                // edits in DateTime format, and is 180 wide.
                                GridViewDataDateColumn col = new GridViewDataDateColumn();

                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.PropertiesDateEdit.ClientInstanceName = "txt_" + i;
                                col.PropertiesEdit.DisplayFormatString = "yyyy-MM-dd";
                                col.Caption = strCaption;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }

                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;

                                ASPxGridView1.Columns.Add(col);

                                break;
                            }
                        case "6": // 日期+时间
                            {
                                GridViewDataDateColumn col = new GridViewDataDateColumn();

                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;

                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                col.PropertiesEdit.DisplayFormatString = "yyyy-MM-dd HH:mm";

                                col.PropertiesDateEdit.EditFormat = EditFormat.DateTime;
                                col.PropertiesDateEdit.EditFormatString = "yyyy-MM-dd HH:mm";
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;
                                col.Width = 180;

                                ASPxGridView1.Columns.Add(col);
                                break;
                            }

                        case "8": // 备注编辑器
                            {
                                // Memo columns are 200 wide.
                                GridViewDataMemoColumn col = new GridViewDataMemoColumn();
                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;

                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;

                                col.Caption = strCaption;
                                col.Width = 200;
                                col.FieldName = dc.ColumnName;

                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                col.Index = iIndex;

                                ASPxGridView1.Columns.Add(col);

                                break;
                            }

                        case "11": // 下拉列表框
                            {
                                GridViewDataColumn col = new GridViewDataComboBoxColumn();
                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }

                                // Items come from the dictionary table named in 数据字典表名. Each of
                                // its rows adds the column named by 显示字段 as text and the column
                                // named by 保存字段 as value.
                                DataSet dsDataBase = bll.GetDataBase(drSelected[0]["数据字典表名"].ToString());
                                foreach (DataRow rowTemp in dsDataBase.Tables[0].Rows)
                                {
                                    ((GridViewDataComboBoxColumn)col).PropertiesComboBox.Items.Add(rowTemp[drSelected[0]["显示字段"].ToString()].ToString(),
                                                                 rowTemp[drSelected[0]["保存字段"].ToString()].ToString());
                                }

                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;
                                ASPxGridView1.Columns.Add(col);

                                break;
                            }
                        case "18": // 下拉列表框
                            {
                                GridViewDataComboBoxColumn col = new GridViewDataComboBoxColumn();

                                col.PropertiesComboBox.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                if (readOnlyMark)
                                {
                                    col.PropertiesComboBox.Style.BackColor = System.Drawing.Color.Gray;
                                }

                                // Each comma-separated name in EMComboItemsText becomes an item
                                // value. When the combo data has a row with that EMFieldName, the
                                // display text is entry j of that row's comma-separated text in
                                // the session language; otherwise the value doubles as its own
                                // text. Example: with "R,G", the name "G" (j = 1) whose row text
                                // is "Red,Green" shows "Green".
                                DataSet dsDataBase = bll.GetEMComboDataBase(
                                    int.Parse(drSelected[0]["EMGNID"].ToString()));

                                string[] textIdSource = drSelected[0]["EMComboItemsText"].ToString().Split(',');
                                int j = 0;
                                foreach (string strText in textIdSource)
                                {
                                    DataRow[] drs = dsDataBase.Tables[0].Select("EMFieldName='" + strText + "'");
                                    if (drs.Length > 0)
                                    {
                                        string[] arrTextDesc = drs[0][EMSessionBaseInfo.Language].ToString().Split(',');

                                        col.PropertiesComboBox.Items.Add(arrTextDesc[j],
                                                                strText);
                                    }
                                    else
                                    {
                                        col.PropertiesComboBox.Items.Add(strText,
                                                                     strText);
                                    }
                                    j++; // 获得颜色色值对应的编号
                                }

                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;
                                ASPxGridView1.Columns.Add(col);

                                break;
                            }
                        case "10": // 输入型参照
                        case "13": // 仅文本框参照
                        case "20": // 树形结构参照
                        case "22": // 导入类型参照
                        case "24": // 导入用户语言的值
                        case "25": // 导入用户语言的类型
                        case "27": // 通用参照
                        case "29": // 多列参照
                            {
                                // Reference types record their field in arrCiteField10 and get a
                                // "..." button. The column itself is set read-only either way, so
                                // readOnlyMark only decides whether that button is enabled.
                                strControlIdGridRowIndexJS.Append("arrCiteField10[" + itemp + "] = ['" + dc.ColumnName + "','txt_" + i + "'];");
                                itemp++;
                                GridViewDataButtonEditColumn col = new GridViewDataButtonEditColumn();

                                col.PropertiesButtonEdit.ClientInstanceName = "txt_" + i;
                                EditButton eButton = new EditButton();
                                eButton.Text = "...";
                                eButton.Enabled = readOnlyMark ? false : true;
                                col.ReadOnly = readOnlyMark;
                                col.PropertiesButtonEdit.Buttons.Add(eButton);
                                col.ReadOnly = true;
                                col.Visible = visibleMark;
                                // Each reference type wires the button to its own client function
                                // and passes reference IDs and field names from the config row as
                                // quoted string arguments.
                                if (strType == "10" || strType == "13") // 输入型参照，仅文本框参照
                                {
                                    col.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {cmd_citeData10(s,e,'" +
                                                                          drSelected[0]["EMciteGNID"].ToString() + "','"
                                                                          + drSelected[0]["EMFieldName"].ToString() +
                                                                          "','" + drSelected[0]["SponsorTableReferenceField"].ToString() + "');}";
                                }

                                if (strType == "20") // 树结构参照
                                {
                                    col.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {CiteMoreData('"
                                                                         + drSelected[0]["EMFieldName"].ToString() + "','" +
                                                                         drSelected[0]["EMciteGNID"].ToString() + "','" + drSelected[0]["SponsorTableReferenceField"].ToString() +
                                                                         "','" + drSelected[0]["EMLinkKeyField"].ToString() + "');}";
                                }

                                if (strType == "22") // 导入类型参照
                                {
                                    col.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {ImportDataBase(s,'"
                                                                         + drSelected[0]["EMDictID"].ToString() + "','single'" + ",'" + drSelected[0]["EMFieldName"].ToString() +
                                                                         "');}";
                                }
                                if (strType == "24" || strType == "25") // 导入用户语言的[值，类型]
                                {
                                    col.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {ImportUserLanguage(s,'"
                                                                         + drSelected[0]["EMGNID"].ToString() + "','single'" + ",'" + drSelected[0]["EMFieldName"].ToString() +
                                                                         "');}";
                                }
                                if (strType == "27") // 通用参照
                                {
                                    col.PropertiesButtonEdit.ClientSideEvents.ButtonClick = "function(s, e) {CiteData29('" +
                                                                           drSelected[0]["EMciteGNID"].ToString() + "','"
                                                                           + drSelected[0]["SponsorCiteFunFieldName"].ToString() + "','" + drSelected[0]["CiteType"].ToString() + "','"
                                                                           + drSelected[0]["EMFieldName"].ToString() + "','" + drSelected[0]["SponsorTableReferenceField"].ToString() + "');}";
                                }
                                // Keeps the display format while the cell is being edited.
                                col.PropertiesButtonEdit.DisplayFormatInEditMode = true;

                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;

                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                ASPxGridView1.Columns.Add(col);

                                break;
                            }
                        // Type 26 is a spin editor without the decimal display format applied to
                        // types 2 and 3.
                        case "26":  // 数值编辑器
                            {
                                GridViewDataSpinEditColumn col = new GridViewDataSpinEditColumn();

                                col.PropertiesEdit.ClientInstanceName = "txt_" + i;
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                col.Index = iIndex;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                ASPxGridView1.Columns.Add(col);
                                break;
                            }
                        // Any other type code, an empty one included, becomes a text column 180
                        // wide.
                        default: // 文本编辑器
                            {
                                GridViewDataTextColumn col = new GridViewDataTextColumn();
                                col.ReadOnly = readOnlyMark;
                                col.Visible = visibleMark;
                                col.Width = 180;
                                col.PropertiesTextEdit.ClientInstanceName = "txt_" + i;
                                col.Caption = strCaption;
                                col.FieldName = dc.ColumnName;
                                if (readOnlyMark)
                                {
                                    col.PropertiesEdit.Style.BackColor = System.Drawing.Color.Gray;
                                }
                                col.Index = iIndex;

                                ASPxGridView1.Columns.Add(col);
                                break;
                            }
                    }
                }
                else
                {
                    // Columns without configuration get no client instance name and no read-only
                    // or visibility settings here.
                    GridViewDataColumn col = new GridViewDataColumn();
                    col.Caption = dc.Caption;
                    col.FieldName = dc.ColumnName;
                    col.Index = iIndex;
                    ASPxGridView1.Columns.Add(col);
                }

                #endregion

                iIndex++;
                i++;
            }
            #endregion
            // The generated arrays are registered as one script block under a fresh GUID key, so
            // every first-load call adds its own block instead of being skipped as a duplicate
            // key.
            ScriptManager.RegisterClientScriptBlock(this, typeof(string), Guid.NewGuid().ToString(), strControlIdGridRowIndexJS.ToString(), true);
        }

        // The grid binds to the first table. The scroll area is the height hidden value minus 60,
        // so 400 gives 340.
        ASPxGridView1.DataSource = ds.Tables[0];
        ASPxGridView1.KeyFieldName = "DetailGUID";
        ASPxGridView1.DataBind();
        ASPxGridView1.Settings.VerticalScrollableHeight = int.Parse(txtDetailGridHeight.Value) - 60;
        ASPxGridView1.Settings.ShowVerticalScrollBar = true;
        ASPxGridView1.Settings.ShowHorizontalScrollBar = true;

        ASPxGridView1.Width = System.Web.UI.WebControls.Unit.Parse("100%");

        {
            // The user's show-field list is comma-separated. Each listed name that matches a
            // column gets its list position as VisibleIndex, so "A,B" puts A before B.
            string strSowFields = DetailUI.GetShowFields(FunCode, UserID);
            string[] Show = strSowFields.Split(',');
            for (int i = 0; i < Show.Length; i++)
            {
                if (ASPxGridView1.Columns[Show[i]] != null)
                {
                    ASPxGridView1.Columns[Show[i]].VisibleIndex = i;
                }
            }
            // A saved client layout for this user and module is applied next and can override the
            // order set above. Any exception while loading it is swallowed, leaving the grid as
            // configured so far.
            try
            {
                EMWebGridLayoutConfig webGrid = new EMWebGridLayoutConfig();
                ASPxGridView1.LoadClientLayout(webGrid.GetWebGridLayout(UserID, FunCode, WebGridType.DevGrid));
            }
            catch { }

            // When a show-field list exists, columns whose name is not found in it are hidden and
            // the per-field check is skipped. Otherwise IsShowHiddenField decides for each column,
            // given the key field, the user's post and the cache.
            object storedPost = Application.Get("Post_" + EMSessionBaseInfo.CurrentUserID);
            for (int i = 0; i < ASPxGridView1.Columns.Count; i++)
            {
                string fieldName = (ASPxGridView1.Columns[i]).ToString().Replace(" ", "");
                if (!string.IsNullOrEmpty(strSowFields))
                {
                    if (!strSowFields.Contains(fieldName))
                    {
                        ASPxGridView1.Columns[i].Visible = false;
                    }

                    continue;
                }


                if (DetailUI.IsShowHiddenField(fieldName, KeyField, FunCode, (storedPost == null ? "" : storedPost.ToString()), ecdc, EMSessionBaseInfo.CurrentUserID))
                {
                    ASPxGridView1.Columns[i].Visible = false;
                    continue;
                }
            }
        }

    }
    /// <summary>
    /// 编辑行
    /// </summary>
    private void EditRow(string[] paralist, CallbackEventArgs e)
    {
        // paralist[1] is the row index and paralist[2] the Base64-encoded row XML; the dispatcher
        // has already read the rate from paralist[3].
        int rowIndex = Convert.ToInt32(paralist[1].ToString());
        string strInUsedXmlDataSet = Encryptor.Base64deCode(paralist[2].ToString());
        DataSet inUseDS = DSXmlConvertor.GetDSFromXml(strInUsedXmlDataSet);

        string errMsg;
        // As in AddRow, a failed validation returns its message in e.Result and leaves the stored
        // data unchanged.
        if (!ValidateDetailSaving(inUseDS, out errMsg))
        {
            e.Result = errMsg;
            return;
        }

        try
        {
            // The stored set is loaded and handed to the operator before Modify. Only the first
            // input row replaces the values at rowIndex, with empty text stored as DBNull.
            DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
            DetailVindicator.InitalTempOperatorData(targetds);
            // 获得新增行的字段名及字段值
            System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();

            foreach (DataColumn dc in inUseDS.Tables[0].Columns)
            {

                fields.Add(dc.ColumnName);
                if (string.IsNullOrEmpty(inUseDS.Tables[0].Rows[0][dc.ColumnName].ToString()))
                {
                    values.Add(DBNull.Value);
                }
                else
                {
                    values.Add(inUseDS.Tables[0].Rows[0][dc.ColumnName]);
                }

            }
            DetailVindicator.Modify(rowIndex, fields, values);

            // Formulas are rerun for the edited row only, and then the set is saved.
            this.DetailCalculator(targetds, rowIndex);
            DetailVindicator.SaveDetailGridData(targetds);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            e.Result = ex.Message;
        }

    }


    /// <summary>
    /// 删除行
    /// </summary>
    private void DelRow(string[] paralist, CallbackEventArgs e)
    {
        // paralist[1] is the row index; -1 means the client had no row selected, and nothing
        // changes. Deletion goes through the operator, and the set is saved without recalculation.
        int rowIndex = System.Convert.ToInt32(paralist[1]);
        if (rowIndex == -1) // 未选中要删除的行
        {
            return;
        }
        try
        {
            DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
            DetailVindicator.InitalTempOperatorData(targetds);
            DetailVindicator.Delete(rowIndex);
            DetailVindicator.SaveDetailGridData(targetds);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// Saves the current client layout for this user and detail FunCode; GetDetailGridData loads it
    /// back the next time the grid is built.
    /// </summary>
    protected void MainGridData_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        string webGridLayout = ASPxGridView1.SaveClientLayout();
        EMWebGridLayoutConfig webGrid = new EMWebGridLayoutConfig();
        webGrid.SaveWebGridLayout(EMSessionBaseInfo.CurrentUserID, int.Parse(txtDetailFunCode.Value), webGridLayout,
                                  WebGridType.DevGrid);
    }


    /// <summary>
    /// 初始化细节表的数据源
    /// </summary>
    private DataSet InitDetailGridData()
    {
        // Fetches the detail rows for KeyField = KeyFieldVal. In "Add" mode a temporary draft
        // saved for the user and master module may replace them. A failed fetch yields null.
        DataSet dsTarget = new DataSet();

        //Key：DetailGridGuid_FuncID_UserId
        dsTarget = GetDetaildataSet(funCode, KeyField, KeyFieldVal);

        if (txtOpenType.Value == "Add")
        {
            dsTarget = GetDBTemporaryData(funCode, UserID, dsTarget);
        }
        return dsTarget;
    }

    private DataSet GetDBTemporaryData(int funCode/*细节FunCode*/, string userID, DataSet sourceDS)
    {
        DataSet dsTarget = sourceDS; //  防止GetTemporaryDatafromDB(int FunCode,out  string tempXMLData)中异常而造成界面显示空白
        // The detail table name comes from SysModuleList by this detail FunCode. Without a match,
        // the source set is returned unchanged.
        EntitySet<SysModuleList> esEMSysModuleList = clientCache.SysModuleList;
        SysModuleList emSysModuleList = esEMSysModuleList.FindFirst("FunctionID", funCode);
        if (emSysModuleList != null)
        {
            string detailModuleTableName = emSysModuleList.DataTableName; //得到细节表表名
            string fileName, tempXMLData;
            try
            {
                // The temporary XML is fetched for the master module's FunCode, not for the detail
                // FunCode.
                new DVCommonDao().GetTemporaryDataFromDB(UserID, EMModuleInfo.FunCode, out fileName, out tempXMLData);

                if (!string.IsNullOrWhiteSpace(tempXMLData) && !string.IsNullOrWhiteSpace(tempXMLData))
                {
                    XmlDocument xmlDocument = XmlOperator.Load(tempXMLData);
                    // The draft's root element holds one child per table. The child named after
                    // the detail table has its inner XML wrapped with sourceDS's schema inside a
                    // NewDataSet root, which gives a DataSet with the same columns as the service
                    // data.
                    XmlNode nodeTemp = xmlDocument.ChildNodes.Item(0);
                    if (nodeTemp != null)
                    {
                        for (int i = 0; i <= nodeTemp.ChildNodes.Count - 1; i++)
                        {
                            if (nodeTemp.ChildNodes[i].Name == detailModuleTableName)
                            {
                                System.Text.StringBuilder xmlbuiler = new System.Text.StringBuilder();
                                xmlbuiler.Append(
                                    "<?xml version=\"1.0\" encoding=\"utf-16\"?>");
                                xmlbuiler.Append("<NewDataSet>");
                                // The schema's own XML declaration is removed because one
                                // declaration is already written at the start.
                                xmlbuiler.Append(sourceDS.GetXmlSchema().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", ""));
                                xmlbuiler.Append(nodeTemp.ChildNodes[i].InnerXml);
                                xmlbuiler.Append("</NewDataSet>");

                                dsTarget = DSXmlConvertor.GetDSFromXml(xmlbuiler.ToString());
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and dsTarget still holds sourceDS unless the draft set
                // was already built.
                NLog.LogManager.GetCurrentClassLogger().Debug(ex);
            }
        }
        return dsTarget;
    }

    /// <summary>
    /// ASPxCallback entry point: e.Parameter is split on ';' and the first token names the command.
    /// Commands that convert currency read the rate from a command-specific position before their
    /// handler runs, because DetailCalculator reads hvVal: Add, AddList, Show, Delete and
    /// ClearAndAdd use [2], Edit [3], AddMapppingData [4], AddTemp [5]. ImportTemplate,
    /// CreateMonthData, JingYingData, ClearData and AddMappingDataByJudge leave it NaN. Unknown
    /// commands do nothing.
    /// </summary>
    protected void ASPxCallback1_Callback(object source, CallbackEventArgs e)
    {
        string CallbackParaList = e.Parameter;
        string[] paralist = CallbackParaList.Split(';');
        string strFlag = paralist[0];

        switch (strFlag)
        {
            case "Add":
                hvVal = double.Parse(paralist[2]);
                AddRow(paralist, e);
                break;
            case "AddTemp":
                // paralist[1] to [4] are the Base64-encoded year column name, month column name,
                // start time and end time. The stored rows are handed to TimeCalaute, whose
                // SetYearMounthTable does the work.
                hvVal = double.Parse(paralist[5]);
                //生成临时表
                TimeCalaute timeCalaute = new TimeCalaute()
                {
                    StartTime = DateTime.Parse(Encryptor.Base64deCode(paralist[3])),
                    EndTime = DateTime.Parse(Encryptor.Base64deCode(paralist[4])),
                    MounthColumnName = Encryptor.Base64deCode(paralist[2]),
                    YearColumnName = Encryptor.Base64deCode(paralist[1]),
                    YearMounthCountDS = DetailVindicator.LoadHistoryDetailGridData()
                };
                timeCalaute.SetYearMounthTable();
                break;
            case "AddMapppingData":
                hvVal = double.Parse(paralist[4]);
                AddMappingData(paralist, e);
                break;
            case "ImportTemplate":
                AddImportTempletData(paralist, e);
                break;
            case "AddList":
                hvVal = double.Parse(paralist[2]);
                AddRows(paralist, e);
                break;
            case "Edit":
                hvVal = double.Parse(paralist[3]);
                EditRow(paralist, e);
                break;
            case "Delete":
                hvVal = double.Parse(paralist[2]);
                DelRow(paralist, e);
                break;
            case "Show":
                hvVal = double.Parse(paralist[2]);
                AddRows(paralist, e);
                break;
            case "CreateMonthData":
                // Replaces all stored rows with twelve new ones: 细节编号 runs from 1 to 12, and 签订月
                // is the prefix plus a two-digit month, so prefix "P" gives P01 to P12. The stored
                // table must have DetailGUID, 细节编号 and 签订月 columns.
                string fieldName = paralist[1];
                DataSet dsTemp = DetailVindicator.LoadHistoryDetailGridData();
                dsTemp.Tables[0].Rows.Clear();
                for (int i = 1; i < 13; i++)
                {
                    DataRow drTemp = dsTemp.Tables[0].NewRow();
                    drTemp["DetailGUID"] = System.Guid.NewGuid();
                    drTemp["细节编号"] = i;
                    string fieldNameValue = fieldName + i;
                    if (i < 10)
                        fieldNameValue = fieldName + "0" + i;
                    drTemp["签订月"] = fieldNameValue;
                    dsTemp.Tables[0].Rows.Add(drTemp);
                }
                this.DetailVindicator.SaveDetailGridData(dsTemp);
                break;
            case "JingYingData":
                this.AddMappingDataByJudge();
                break;
            case "ClearAndAdd":
                // The store is emptied first, so AddRows below appends to an empty set.
                this.ClearData(e);
                hvVal = double.Parse(paralist[2]);
                AddRows(paralist, e);
                break;
            case "ClearData":
                this.ClearData(e);
                break;
            case "AddMappingDataByJudge":
                this.AddMappingDataByJudge();
                break;
            default:
                break;
        }
    }

    // 导入模板数据，只追加不覆盖
    private void AddImportTempletData(string[] paralist, CallbackEventArgs e)
    {
        // Unlike the other payloads, paralist[1] is parsed as plain XML without Base64 decoding.
        // The imported rows are appended after the stored rows, and the grid is rebound.
        DataSet importDS = DSXmlConvertor.GetDSFromXml(paralist[1]);
        DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
        AddRowsData(importDS, targetds);

        GetDetailGridData(targetds);
    }


    /// <summary>
    /// Appends every source row with a fresh DetailGUID, ignoring any DetailGUID column in the
    /// source; empty text becomes DBNull. After each row the whole table is recalculated and saved,
    /// so 3 source rows cause 3 recalculations and 3 saves. An empty source changes nothing.
    /// </summary>
    private void AddRowsData(DataSet sourceds, DataSet targetds)
    {
        if (DataSetUtil.IsEmptyRows(sourceds)) // 非空则添加
        {
            return;
        }
        DetailVindicator.InitalTempOperatorData(targetds);


        foreach (DataRow drTemp in sourceds.Tables[0].Rows)
        {
            System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();
            //获取Key值
            if (!fields.Contains("DetailGUID"))
            {
                fields.Add("DetailGUID");
            }
            values.Add(System.Guid.NewGuid().ToString());

            foreach (DataColumn dc in sourceds.Tables[0].Columns)
            {
                if (dc.ColumnName != "DetailGUID")
                {
                    fields.Add(dc.ColumnName);
                    if (string.IsNullOrEmpty(drTemp[dc.ColumnName].ToString()))
                    {
                        values.Add(DBNull.Value);

                    }
                    else
                    {
                        values.Add(drTemp[dc.ColumnName]);

                    }
                }
            }
            this.DetailVindicator.Add(fields, values);
            this.DetailCalculator(targetds, -1);
            this.DetailVindicator.SaveDetailGridData(targetds);
        }
        // targetds is bound to the grid directly, without regenerating columns.
        ASPxGridView1.KeyFieldName = "DetailGUID";
        ASPxGridView1.DataSource = targetds;
        ASPxGridView1.DataBind();
    }

    private void AddMappingDataByJudge()
    {
        AccessROServer accessServer = new AccessROServer();
        string strGUIDMapping; //合同页面环节上信息
        string errMsg; //成功失败信息
        // Reads the rows for this detail FunCode from the import mapping service and appends them.
        // A failed call changes nothing.
        if (accessServer.GetImportModMapDataService().GetJingYingInfoDetailData(int.Parse(txtDetailFunCode.Value), out strGUIDMapping, out errMsg))
        {
            DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();

            DataSet sourceds = DSXmlConvertor.GetDSFromXml(strGUIDMapping);
            AddRowsData(sourceds, targetds);
        }
    }

    /// <summary>
    /// paralist[1] is Base64 XML of the selected source rows. paralist[2] and [3] are integer IDs:
    /// both go to GetConfig, and [3] also goes to GetCiteSourceData.
    /// </summary>
    private void AddMappingData(string[] paralist, CallbackEventArgs e)
    {
        int guid = int.Parse(paralist[2]);
        int ruleGUID = int.Parse(paralist[3]);
        AccessROServer accessServer = new AccessROServer();
        string errMsg = "";
        try
        {
            if (!string.IsNullOrEmpty(paralist[1].ToString()))
            {
                string strInUsedXmlDataSet = paralist[1];
                DataSet inUseDS = DSXmlConvertor.GetDSFromXml(Encryptor.Base64deCode(strInUsedXmlDataSet));
                System.Text.StringBuilder stbGuid = new System.Text.StringBuilder();
                foreach (DataRow drTemp in inUseDS.Tables[0].Rows)
                {
                    // The first column of each selected row becomes a quoted item with single
                    // quotes doubled, so values a and b'c give 'a','b''c' once the trailing comma
                    // is trimmed.
                    stbGuid.Append("'" + drTemp[0].ToString().Replace("'", "''") + "',");
                }

                string guidStr = stbGuid.ToString().TrimEnd(',');

                string strGUIDMapping;

                DataSet dsGUIDs = new DataSet(); //合同页面上被选中的引用信息
                // When this call fails, dsGUIDs stays an empty DataSet and nothing is added.
                if (accessServer.GetImportModMapDataService().GetCiteSourceData(ruleGUID, guidStr, out strGUIDMapping, out errMsg))
                {
                    dsGUIDs = DSXmlConvertor.GetDSFromXml(strGUIDMapping);
                }
                if (!DataSetUtil.IsEmptyRows(dsGUIDs))
                {
                    string mappingStr = "";
                    DataSet ds_SysListMappingSet = new DataSet();
                    if (accessServer.GetImportModMapDataService().GetConfig(ruleGUID, guid, out mappingStr, out errMsg))
                    {
                        ds_SysListMappingSet = DSXmlConvertor.GetDSFromXml(mappingStr);
                    }
                    else
                    {
                        throw new Exception("获取配置数据出错！");
                    }
                    // A failed GetConfig or an empty mapping raises an exception whose message
                    // reaches the client through e.Result.
                    DataTable dtListMappingSet = ds_SysListMappingSet.Tables[0];
                    if (dtListMappingSet.Rows.Count == 0)
                    {
                        throw new Exception("未配置该模块！");
                    }
                    DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
                    DetailVindicator.InitalTempOperatorData(targetds);
                    foreach (DataRow drTemp in dsGUIDs.Tables[0].Rows)
                    {
                        System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
                        System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();
                        // Each mapping row maps a source column (SourceField) to a detail column
                        // (SponsorField), with values stored as strings and empty text as DBNull.
                        // DetailGUID with a new GUID is added once, right after the first pair, so
                        // mappings Name from A and Qty from B give the fields Name, DetailGUID,
                        // Qty.
                        foreach (DataRow drSNC in dtListMappingSet.Rows)
                        {
                            fields.Add(drSNC["SponsorField"].ToString());
                            if (string.IsNullOrEmpty(drTemp[drSNC["SourceField"].ToString()].ToString()))
                            {
                                values.Add(DBNull.Value);

                            }
                            else
                            {
                                values.Add(drTemp[drSNC["SourceField"].ToString()].ToString());

                            }
                            //获取Key值
                            if (!fields.Contains("DetailGUID"))
                            {
                                fields.Add("DetailGUID");
                                values.Add(System.Guid.NewGuid().ToString());
                            }
                        }
                        // As in AddRowsData, the whole table is recalculated and saved after every
                        // added row.
                        this.DetailVindicator.Add(fields, values);
                        this.DetailCalculator(targetds, -1);
                        this.DetailVindicator.SaveDetailGridData(targetds);

                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// Registers the client prompt texts as script variables in the "remind_Info" block. Each entry
    /// pairs a language text ID with a built-in default and is passed to
    /// RegisterLanguageVariableOperator together with UILanguageEntity and Language.
    /// </summary>
    private void LoadRemindInfo()
    {
        LanguageBase langTemp = new LanguageBase();
        langTemp.Add(215, "系统提示：【$】必须填写！");
        langTemp.Add(257, "数量不能为空,请填写!");
        langTemp.Add(258, "单价不能为空,请填写!");
        langTemp.Add(259, "原价不能为空,请填写!");
        langTemp.Add(260, "金额不能为空,请填写!");
        langTemp.Add(262, "请选择要删除数据行！");
        langTemp.Add(449, "请选择编辑行!");
        //----------------合同-----------------
        langTemp.Add(1552, "数据不存在");
        langTemp.Add(1085, "是否业务协助完毕！");
        langTemp.Add(1555, "当前合同已经完成或已经结清!");
        langTemp.Add(1556, "在补充状态下不能导入数据!");
        langTemp.Add(1097, "包含特殊字符");
        langTemp.Add(216, "非法电话!");
        langTemp.Add(218, "非法邮件!");
        langTemp.Add(1553, "请选择国家!");
        langTemp.Add(1554, "清选择省份!");

        RegisterLanguageVariableOperator rloper = new RegisterLanguageVariableOperator(langTemp, UILanguageEntity, Language);
        this.ClientScriptBlockRegister("remind_Info", rloper.GetJsVarList());
    }

    /// <summary>
    /// When editing of an existing row starts, the grid is rebound and validated; new rows skip
    /// this.
    /// </summary>
    protected void Grid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
    {
        if (!ASPxGridView1.IsNewRowEditing) //判断是新增行还是编辑行
        {
            DataSet dataSet = new DataSet();
            dataSet = (DataSet)this.ASPxGridView1.DataSource;
            ASPxGridView1.DataBind();
            ASPxGridView1.DoRowValidation();
        }
    }

    /// <summary>
    /// Inline edit: the stored set is loaded and the row with the edited DetailGUID is found; it
    /// must exist, because element [0] is read. Each non-null new value is copied. CancelEdit and
    /// e.Cancel stop the grid's own update; the whole set is recalculated, saved and rebound
    /// instead. hvVal is NaN here, so no currency conversion happens.
    /// </summary>
    protected void settingGrid_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
    {
        DataSet dsTemp = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(dsTemp);
        string DetailGUID = e.Keys["DetailGUID"].ToString();
        DataRow drTarget = dsTemp.Tables[0].Select("DetailGUID='" + DetailGUID + "'")[0];

        foreach (DataColumn dc in dsTemp.Tables[0].Columns)
        {
            if (e.NewValues[dc.ColumnName] != DBNull.Value && e.NewValues[dc.ColumnName] != null)
            {
                drTarget[dc.ColumnName] = e.NewValues[dc.ColumnName];
            }
        }

        ASPxGridView1.CancelEdit();
        e.Cancel = true;
        DetailCalculator(dsTemp, -1);
        ASPxGridView1.KeyFieldName = "DetailGUID";
        DetailVindicator.SaveDetailGridData(dsTemp);

        ASPxGridView1.DataSource = dsTemp;
        ASPxGridView1.DataBind();
    }

    protected void ASPxGridView1_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
    {
    }

    /// <summary>
    /// A new row first gets a fresh DetailGUID, then any non-null new values, which replace that
    /// GUID if the editor supplied one. Only the appended last row is recalculated.
    /// </summary>
    protected void ASPxGridView1_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
    {
        DataSet dsTemp = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(dsTemp);
        DataRow drTarget = dsTemp.Tables[0].NewRow();

        foreach (DataColumn dc in dsTemp.Tables[0].Columns)
        {
            if (dc.ColumnName == "DetailGUID")
            {
                drTarget[dc.ColumnName] = System.Guid.NewGuid().ToString();
            }
            if (e.NewValues[dc.ColumnName] != DBNull.Value && e.NewValues[dc.ColumnName] != null)
            {
                drTarget[dc.ColumnName] = e.NewValues[dc.ColumnName];
            }
        }
        dsTemp.Tables[0].Rows.Add(drTarget);

        ASPxGridView1.CancelEdit();
        e.Cancel = true;
        DetailCalculator(dsTemp, dsTemp.Tables[0].Rows.Count - 1);
        DetailVindicator.SaveDetailGridData(dsTemp);
        ASPxGridView1.KeyFieldName = "DetailGUID";

        ASPxGridView1.DataSource = dsTemp;
        ASPxGridView1.DataBind();
    }

    /// <summary>
    /// After the removal and AcceptChanges, the index passed on is that of the new last row: 5 rows
    /// before deletion give 3. When the table is now empty, DetailCalculator returns at once.
    /// </summary>
    protected void ASPxGridView1_RowDeleting(object sender, DevExpress.Web.Data.ASPxDataDeletingEventArgs e)
    {
        DataSet dsTemp = DetailVindicator.LoadHistoryDetailGridData();
        DetailVindicator.InitalTempOperatorData(dsTemp);
        string DetailGUID = e.Keys["DetailGUID"].ToString();
        DataRow drTarget = dsTemp.Tables[0].Select("DetailGUID='" + DetailGUID + "'")[0];
        dsTemp.Tables[0].Rows.Remove(drTarget);
        dsTemp.AcceptChanges();
        ASPxGridView1.CancelEdit();
        e.Cancel = true;
        DetailCalculator(dsTemp, dsTemp.Tables[0].Rows.Count - 1);
        DetailVindicator.SaveDetailGridData(dsTemp);
        ASPxGridView1.KeyFieldName = "DetailGUID";

        ASPxGridView1.DataSource = dsTemp;
        ASPxGridView1.DataBind();
    }

    /// <summary>
    /// paralist[1] "Undo" recalculates and saves the stored rows without adding any. Any other
    /// non-empty value is Base64 XML whose rows are appended through AddRowsData. An empty value
    /// adds nothing.
    /// </summary>
    private void AddRows(string[] paralist, CallbackEventArgs e)
    {
        try
        {
            if (!string.IsNullOrEmpty(paralist[1].ToString()))
            {
                if (paralist[1].ToString() == "Undo") // 撤销行计算
                {
                    DataSet dsTemp = DetailVindicator.LoadHistoryDetailGridData();
                    DetailCalculator(dsTemp, -1);
                    DetailVindicator.SaveDetailGridData(dsTemp);
                    return;
                }

                string strInUsedXmlDataSet = paralist[1];
                DataSet inUseDS = DSXmlConvertor.GetDSFromXml(Encryptor.Base64deCode(strInUsedXmlDataSet)); // 页面的临时数据
                DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
                AddRowsData(inUseDS, targetds);
            }
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            e.Result = ex.Message;
        }
    }

    /// <summary>
    /// 权重保存验证
    /// </summary>
    /// <param name="savingDS"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    private bool ValidateDetailSaving(DataSet savingDS, out string errMsg)
    {
        // Only detail module 542 is checked; every other module passes. Each row needs a valid
        // 选项权重 unless 权重约束标志 is true, in which case 最低权重 and 最高权重 must both be valid and low must
        // not exceed high. The first failing row sets errMsg and stops the loop.
        bool validatePass = true;
        errMsg = "";
        if (funCode == 542 /*评价区间参数配置*/ && !DataSetUtil.IsEmptyRows(savingDS))
        {
            foreach (DataRow inUseDr in savingDS.Tables[0].Rows)
            {
                bool fixedConstraintMark = inUseDr["权重约束标志"] != DBNull.Value && bool.Parse(inUseDr["权重约束标志"].ToString());
                string weight = inUseDr["选项权重"] == DBNull.Value ? "" : inUseDr["选项权重"].ToString();
                if (!fixedConstraintMark)
                {
                    // The pattern accepts one or two digits or exactly 100, so "7", "07", "99" and
                    // "100" pass while an empty value and "101" fail.
                    if (!Regex.IsMatch(weight, @"^\d{1,2}$|^100$"))
                    {
                        validatePass = false;
                        errMsg = "选项权重非法！";
                        break;
                    }
                }
                else
                {
                    string lowLimit = inUseDr["最低权重"] == DBNull.Value ? "" : inUseDr["最低权重"].ToString();
                    string uppLimit = inUseDr["最高权重"] == DBNull.Value ? "" : inUseDr["最高权重"].ToString();
                    if (!Regex.IsMatch(lowLimit, @"^\d{1,2}$|^100$"))
                    {
                        validatePass = false;
                        errMsg = "最低权重非法！";
                        break;
                    }

                    if (!Regex.IsMatch(uppLimit, @"^\d{1,2}$|^100$"))
                    {
                        validatePass = false;
                        errMsg = "最高权重非法！";
                        break;
                    }

                    // Both limits have already matched the pattern, so int.Parse succeeds here. A
                    // low of 60 with a high of 40 fails.
                    if (int.Parse(lowLimit) > int.Parse(uppLimit))
                    {
                        validatePass = false;
                        errMsg = "最低权重不能高于最高权重！";
                        break;
                    }
                }
            }
        }
        return validatePass;
    }

    /// <summary>
    /// Empties the stored rows but keeps the table's columns, so later adds still find their
    /// fields. Errors go back through e.Result.
    /// </summary>
    private void ClearData(CallbackEventArgs e)
    {
        try
        {
            DataSet targetds = DetailVindicator.LoadHistoryDetailGridData();
            targetds.Tables[0].Rows.Clear();
            DetailVindicator.SaveDetailGridData(targetds);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            e.Result = ex.Message;
        }
    }

}
