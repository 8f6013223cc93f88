/*
 * Shows the rows that can be cited from a source module in a grid and keeps them in a temporary
 * store between requests. Each load restores the GUID, reads the cached module list and the user's
 * permissions, and resolves the source module from request parameters. On the first request only,
 * it builds a search condition and asks EMSessionCreator for a new search GUID. It then loads and
 * captions that data, saves it under a new store key and renders the grid. Grid callbacks re-read
 * the store through the key held in a hidden input.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.OperateGUID;
using System.Xml;
using MinoLix.Util.Xml;
using DevExpress.Web;
using MilaVan;
using MinoLix.Language;
using MinoLix.Util.XmlCondition;
using MinoLix.Javascript;
using EMDataCache;
using PririRo.EM.CitedData;
public partial class MultiCitedDataGridViewPage : CiteDataBase
{
    protected HtmlHead Head1;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtKeyFieldName;
    protected HtmlInputHidden txtsourceFunCode;
    protected HtmlInputHidden hidStoreKeyGUID;
    protected TextBox txtHeight;
    protected TextBox txtWidth;
    protected HtmlGenericControl divCitedDataEMGrid;
    protected HtmlForm form1;

    /// <summary>
    /// Recreated on every request. It reaches the same stored data because ApplicationKey is always
    /// set from hidStoreKeyGUID before use.
    /// </summary>
    CitedDataStoreOperator citedDataStoreOperator;
    /// <summary>
    /// Empty unless a CitedDataSearchGUID parameter is passed. In that case GetSearchCondition
    /// reuses that earlier search.
    /// </summary>
    string CitedDataSearchGUID = "";
    int sourceFuncode;
    //用户的权限级别
    string popedomlevel;
    EMLoaderGUID GUIDOp;
    EntitySet<SysModuleList> sysmodule;
    /// <summary>
    /// Set by InitControlVal and read by GetGridData, so InitParams must run before GetSourceData.
    /// </summary>
    SysModuleList sourceSysModelInfo;
    EMClientDataCache clientDataCache;

    public void InitalJsVar()
    {
        LanguageBase langbase = new LanguageBase();
        //请选择要删除的引用数据行!
        langbase.Add(139007, "请选择要删除的引用数据行!");
        //请选择要移除的数据！
        langbase.Add(108001, "请选择要移除的数据！");
        RegisterLanguageVariableOperator rlo = new RegisterLanguageVariableOperator(langbase, UILanguageEntity, Language);
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rlo.GetJsVarList());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            InitalJsVar();
            jsdap = getjsdap();
            InitBaseInfo();
            // Depends on InitBaseInfo, because InitControlVal looks up the source module in the
            // sysmodule list loaded there.
            InitParams();
            citedDataStoreOperator = new CitedDataStoreOperator();
            if (!this.Page.IsPostBack)
            {
                // The store key is created once and kept in a hidden input. Later postbacks and
                // CitedDataGrid_CustomCallback read the same stored rows instead of querying
                // again.
                hidStoreKeyGUID.Value = System.Guid.NewGuid().ToString() ;
                // The department code is the text of the first DeptCode element in the session
                // XML.
                InitCitedDataToTempStore(GetSourceData(this.SessionXml.DocumentElement.GetElementsByTagName("DeptCode")[0].InnerText, sourceFuncode, this.UserID, this.popedomlevel, this.GUID, Cache));
                BindGridView();
            }
        }
        catch (Exception pageLoadEx)
        {
            //页面出错，就不在GRID显示
            JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
            // A failure here means no grid is rendered, and the error is logged after the alert.
            jsa.Initiator = Response;
            jsa.Alert("系统出现异常，请联系系统管理员!");
            Logger.Debug(pageLoadEx);
        }
    }
    private void InitBaseInfo()
    {
        GUIDOp = new EMLoaderGUID();
        GUIDOp.GUID = GUID;
        GUIDOp.LoadGUID();

        clientDataCache = new EMDataCache.EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        // The module list comes from the cache kept in Application, so it is shared across users.
        this.sysmodule = clientDataCache.SysModuleList;
        
    }

    /// <summary>
    /// Asks CiteDataBiz for the rows behind a search GUID. It then renames the captions for the
    /// source module's function and the current Language.
    /// </summary>
    public DataSet GetGridData(string guid)
    {
        DataSet ds = new DataSet();
        CiteDataBiz CiteDataBiz = new CiteDataBiz();
        ds = CiteDataBiz.GetGridData(guid);
        CiteDataBase.ModifyDsCaption(this.sourceSysModelInfo.FunctionID, Language, ds, Application);
        return ds;
    }

    private EntitySet<PopedomOperate> GetPopedom()
    {
        EMCacheManage cacheManage = new EMCacheManage();

        // Loads this user's per-function permissions through EMCacheManage.
        EntitySet<PopedomOperate> popedomOperate = cacheManage.LoadPopedomOperate(this.UserID);
        return popedomOperate;
    }
    private void InitParams()
    {
        EntitySet<PopedomOperate> popedomOperate = GetPopedom();
        // int.Parse throws if SourceFunCode is not numeric. Page_Load catches this as a general
        // failure.
        this.sourceFuncode = int.Parse(XmlParam.GetParamValue("SourceFunCode"));
        PopedomOperate sourcePO = popedomOperate.FindFirst("FunctionID", this.sourceFuncode);
        //自身数据查询GUID
        CitedDataSearchGUID = XmlParam.GetParamValue("CitedDataSearchGUID") == "\0" ? "" : XmlParam.GetParamValue("CitedDataSearchGUID");

        // By this point a CitedDataSearchGUID value of "\0" has already become the empty string.
        // The user's Manage level for the source function is kept in popedomlevel.
        popedomlevel = sourcePO.Manage;
        InitControlVal();
    }
    private void InitControlVal()
    {
        this.txtGUID.Value = GUID;
        this.txtsourceFunCode.Value = sourceFuncode.ToString();
        sourceSysModelInfo = this.sysmodule.FindFirst("FunctionID", this.sourceFuncode); 
        // The key field name goes to a hidden input and is also used by BindGridView as the grid's
        // key.
        txtKeyFieldName.Value = sourceSysModelInfo.KeyFieldName;

    }

    private void InitCitedDataToTempStore(DataSet ds)
    {
        this.citedDataStoreOperator.ApplicationKey = this.hidStoreKeyGUID.Value;
        // Saves the source rows in the store under the key from the hidden input.
        this.citedDataStoreOperator.InitCitedDataGrid(ds);
    }

    private void BindGridView()
    {
        DataSet grdataset = GetCitedDataDS();
        CiteDataBiz CiteDataBiz = new CiteDataBiz();
        this.divCitedDataEMGrid.Controls.Add(CiteDataBiz.GetCitedGrid(this.ClientScript, grdataset, this.txtKeyFieldName.Value));
    }

    /// <summary>
    /// If reading the store fails, the user gets an alert and an empty DataSet is returned. The
    /// empty DataSet is then bound.
    /// </summary>
    private DataSet GetCitedDataDS()
    {
        DataSet ds = new DataSet();
        try
        {
            this.citedDataStoreOperator.ApplicationKey = this.hidStoreKeyGUID.Value;
            ds = this.citedDataStoreOperator.GetCitedData();
        }
        catch
        {
            ExceptionOperate("数据加载失败");
        }
        return ds;
    }

    /// <summary>
    /// Each grid callback rebuilds the grid from the stored rows, not from the source query.
    /// </summary>
    protected void CitedDataGrid_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        BindGridView();
    }

    private EMSessionCreator GetEMSessionCreatorIns()
    {
        EMClientDataCache edc = new EMClientDataCache();
        edc.DataCacheContainer = Application;
        // The session creator gets a client cache backed by Application.
        return new EMSessionCreator()
        {
            ClientCache = edc
        };
    }



    /// <summary>
    /// The search GUID passed in, which is this page's GUID, becomes OldGUID. The search condition
    /// comes from GetSearchCondition.
    /// </summary>
    private DataSet GetSourceData(string deptcode, int funcode, string userid, string popedomlevel, string searchGUID, System.Web.Caching.Cache cache)
    {
        DataSet SourceDS = new DataSet();//执行查询后的新的DATASET
        EMSessionCreator sessionCreator = GetEMSessionCreatorIns();

        sessionCreator.OldGUID = searchGUID;
        sessionCreator.UserID = userid;
        sessionCreator.FunCode = funcode;
        sessionCreator.FindCondition = GetSearchCondition();

        // OpenNewWin mode yields a new search GUID, and GetGridData then loads the rows for it.
        string newGUID = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        SourceDS = GetGridData(newGUID);
        return SourceDS;
    }


    /// <summary>
    /// With a saved search GUID, its stored search XML is reused. Otherwise a single condition is
    /// built that compares the literal "1" NotEqual to the value "1".
    /// </summary>
    private string GetSearchCondition()
    {
        string searhCondition = "";
        //如果查询SearchGUID不为空则重新创建新的查询GUI
        if (!string.IsNullOrEmpty(CitedDataSearchGUID))
        {
            searhCondition = GetSessionXml(CitedDataSearchGUID);
        }
        else
        {
            XmlConditionBuilder xmlBuilder = new XmlConditionBuilder();
            xmlBuilder.AppendSelCondition(0, "1", EnumOperator.NotEqual, MinoLix.Util.XmlCondition.EnumFieldDataType.EMNotSchemaTable, MinoLix.Util.XmlCondition.EnumConditionType.Value, "1", 0, EnumLinkLogic.None);
            searhCondition = xmlBuilder.GetXmlCondition();
        }
        // Either way, only the inner XML of the XmlConditionGroup node is returned as
        // FindCondition.
        XmlDocument doc = XmlOperator.Load(searhCondition);
        searhCondition = XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
        return searhCondition;
    }
    /// <summary>
    /// ReadEMSessionXML returns two XML strings, and only the search XML is used here.
    /// </summary>
    private string GetSessionXml(string guid)
    {
        string searchXml = "";
        string resultXml = "";
        MinoLix.EMGeneral.EMGeneralSer generalSer = new MinoLix.EMGeneral.EMGeneralSer();
        generalSer.ReadEMSessionXML(guid, out resultXml, out searchXml);
        return searchXml;
    }
    /// <summary>
    /// Shows the message and then calls HideYM two window levels up.
    /// </summary>
    private void ExceptionOperate(string errMsg)
    {
        JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
        jsa.Initiator = Response;
        jsa.Alert(errMsg);
        jsa.Excute("window.parent.window.parent.HideYM();");
    }
}
