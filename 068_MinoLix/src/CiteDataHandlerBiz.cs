/*
 * Handles one HTTP request from a data-citing front end. The constructor loads the caller's
 * session XML using the GUID query-string value. Load then reads an XML command from the request
 * body and dispatches on its ExecMode to one handler. Most handlers take their arguments from the
 * shared dom, read or change a CitedDataStoreOperator keyed by StoreKey, and leave their output in
 * reVal, which Load writes once at the end. Some handlers write to the response themselves. Search
 * conditions are saved under fresh GUIDs and wrapped into new search sessions. User-list searches
 * record their GUID in Application under UserID plus 104 for later AddAllEmp calls. Load must
 * follow construction, because it creates cDB and the module list that the handlers use.
 */
#region 上方区域:引用

using System;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.EMSession;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using System.Xml;
using MinoLix.EMGeneral;
using MinoLix.GeneralService;
using System.Web.Script.Serialization;
using MinoLix.Util.DS;
using System.Web;
using System.Web.Caching;
using MinoLix.Util;
using EMDataCache;
using MilaVan;
using MinoLix.Util.XmlCondition;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Text;
using static MinoLix.OperateGUID.EMLoaderGUID;
using NLog;
using PririRo.EM.CitedData;


#endregion

/// <summary>
/// 引用数据处理类
/// </summary>
public class CiteDataHandlerBiz
{

    #region 中间区域:定义变量、类型、属性

    //定义Applicaiton、Response、Cache变量
    private HttpContext context;
    private HttpApplicationState Application;
    private HttpResponse Response;
    private HttpRequest Request;
    private Cache Cache;
    private string Language;
    /// <summary>
    /// Client session GUID from the query string. It is read once in the constructor and reused as
    /// the sponsor or old GUID for every search session created here.
    /// </summary>
    private string GUID;
    /// <summary>
    /// Taken from the session info. It is also the prefix of the Application key
    /// "104CurrentSearchGUID" shared between user-list searches and AddAllEmp.
    /// </summary>
    private string UserID;
    private EMSessionBaseInfo emsessionbaseinfo;
    public EMSessionBaseInfo EMSessionBaseInfo
    {
        get { return emsessionbaseinfo; }
        set { emsessionbaseinfo = value; }
    }   // 当前会话基本信息引用
    private ModuleInfo emModuelInfo;
    public ModuleInfo EMModuleInfo
    {
        get { return emModuelInfo; }
        set { emModuelInfo = value; }
    }   // 当前正在进行数据操作的模块信息引用
    private EntitySet<EMUILanguage> _uiLanguageEntitySet = null;

    public EntitySet<EMUILanguage> UILanguageEntity
    {
        get { return _uiLanguageEntitySet; }
        set { _uiLanguageEntitySet = value; }
    }


    private XmlDocument doc;
    private CitedDataStoreOperator citedDataStoreOperator;
    private XmlDocument dom;
    /// <summary>
    /// Holds ExecMode, but the switch in Load reads the ExecMode node again rather than this field.
    /// </summary>
    private string runMode = "";
    /// <summary>
    /// Application key of the cited-data store. It stays empty when the request carries no StoreKey
    /// node.
    /// </summary>
    private string storeKey = "";
    /// <summary>
    /// Handlers put their result here and Load writes it after the switch. Failures are reported as
    /// text prefixed with "error".
    /// </summary>
    private string reVal;		//(out) 函数成功 返回传出xml 失败 返回""
    private string dataXml;		//(out) 函数成功 返回传出的数据集xml 失败 返回""
    private string errMsg;		//(out) 函数成功 返回"" 失败 返回错误消息
    private CiteDataBiz cDB;
    private MinoLix.OperateGUID.EMLoaderGUID SessionEmpInfo;  // 当前用客户端GUID提取的员工进程会话信息
    private EntitySet<SysModuleList> sysmodule;  // 系统模块对象数组
    /// <summary>
    /// Bound to Application in InitBaseInfo. It is also handed to EMSessionCreator by the
    /// parameterless GetSearchGUID.
    /// </summary>
    private EMClientDataCache clientDataCache;
    private SysModuleList sourceSysModelInfo;	// 引用来源方的模块配置信息项
    /// <summary>
    /// Message returned when a key is already in the store. InitRemindTitle fills it.
    /// </summary>
    private string dateCited;

    #endregion

    #region 下方区域:构造函数

    /// <summary>
    /// Captures the request objects and loads the session XML for the GUID query parameter, so
    /// ModuleInfo, EMSessionBaseInfo and UserID are ready before Load runs. LoadXml throws if the
    /// text returned for that GUID is not well-formed XML, so construction fails for an unknown or
    /// missing session.
    /// </summary>
    public CiteDataHandlerBiz(HttpContext _context)//传HttpContext
    {
        context = _context;
        Cache = context.Cache;
        Request = context.Request;
        Response = context.Response;
        Application = context.Application;
        // UI language entries come from the Application-wide cache, shared by every request.
        EMDataCache.EMClientDataCache emDataCache = new EMDataCache.EMClientDataCache();
        emDataCache.DataCacheContainer = Application;
        UILanguageEntity = emDataCache.EMUILanguage;
        GUID = Request.QueryString["GUID"];

        doc = new XmlDocument();
        doc.LoadXml(GetSessionXml(GUID));
        EMModuleInfo = new ModuleInfo(doc);
        EMSessionBaseInfo = new EMSessionBaseInfo(doc);
        UserID = EMSessionBaseInfo.CurrentUserID;
    }

    /// <summary>
    /// Both out arguments point at dateCited, so caption and title land in the same field. When no
    /// text comes back, for example because no language set is loaded, a built-in message is used
    /// instead.
    /// </summary>
    private void InitRemindTitle()
    {
        GetEMLanguage(139006, out dateCited, out dateCited);
        if (string.IsNullOrEmpty(dateCited))
        { dateCited = "该数据已被引用!"; };
    }

    /// <summary>
    /// Resolves caption and title for a text ID using the Language field. Without a loaded language
    /// set, both outputs are empty strings.
    /// </summary>
    public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
    {
        if (UILanguageEntity != null)
        {
            EMLanguageManage LanguageManage = new EMLanguageManage(Language, UILanguageEntity);
            LanguageManage.getLanguage(iID, out strCaption, out strTitle);
        }
        else
        {
            strTitle = "";
            strCaption = "";
        }
    }

    #endregion
    #region 下方区域:普通方法:Load()

    /// <summary>
    /// Order matters. cDB and the module list must exist before dispatch, and dateCited must be
    /// filled before any add handler can report a duplicate key.
    /// </summary>
    public void Load()
    {
        cDB = new CiteDataBiz();
        InitBaseInfo();
        InitRemindTitle();
        // 获取引用传来的xml值
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        string strXml = sr.ReadToEnd();
        // The whole request body is one XML command; every handler reads its parameters from this
        // dom by element name.
        dom = MinoLix.Util.Xml.XmlOperator.Load(strXml);

        // 获取运行模式
        runMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "ExecMode");

        // StoreKey is optional. Without it, the store operator below is keyed by an empty string.
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(dom, "StoreKey").Count > 0)
        {
            storeKey = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "StoreKey");
        }

        //将数据初始化到Store
        citedDataStoreOperator = new CitedDataStoreOperator();
        citedDataStoreOperator.ApplicationKey = storeKey;

        string execMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "ExecMode");
        // An ExecMode value not listed here leaves reVal unset before the final write.
        switch (execMode)
        {
            case "GetSingleCiteData":
                GetSingleCiteData();
                break;
            case "GetMultiCiteData":
                GetMultiCiteData();
                break;
            case "AddCiteData":
                AddCiteData();
                break;
            case "AddCiteEmployeeData":
                AddCiteEmployeeData();
                break;
            case "RemoveCitedRow":
                DeleteRow();
                break;
            case "RemoveEmployee":
                RemoveEmployee();
                break;
            case "GetMutilCiteEmpData":
                GetCiteEmpReturnValue();
                break;
            case "GetSingleCiteEmpData":
                GetSingleCiteEmpData();
                break;
            case "RemoveAllCitedEmp":
                RemoveAllCitedEmp();
                break;
            case "AddAllEmp":
                AddAllEmp(dom);
                break;
            case "GetSingleCitedEmpData":
                GetSingleCitedEmpData();
                break;
            case "GetMultiCitedCount":
                GetMultiCitedCount();
                break;
            case "GetMultiCitedEMGridHtml":
                GetMultiCitedEMGridHtml();//多行引用界面信息
                break;
            case "GetMultiCitedRowCount":
                GetMultiCitedRowCount();
                break;
            case "GetSearchRowCount":
                GetSearchRowCount();
                break;
            case "UpgradeUserList":
                UpgradeUserList(dom);
                break;
            // Builds an advanced search GUID for the source and sponsor modules and writes it
            // directly, returning before the common write.
            case "GetCiteDataSearchGUID":
                {
                    int sourceGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "sourceGNID"));
                    int sponsorGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "sponsorGNID"));
                    string sponsorFieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "sponsorFieldName");
                    string sponsorTableReferenceFieldValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "sponsorTableReferenceFieldValue");
                    string singleSearchConditonGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "singleSearchConditonGUID");
                    string SearchGuid = GetAdvSearchGuid(sourceGNID, sponsorGNID, sponsorFieldName, sponsorTableReferenceFieldValue, singleSearchConditonGUID);
                    Response.Write(SearchGuid);
                    return;
                }
            case "GetSelDepTreeEmgridData":
                return;
            // Searches employees by department code. The new condition is combined with the
            // conditions under txtMainConditionGUID when that value is non-empty.
            case "GetCiteEmployeeDataByDepCode":
                {
                    string depCode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "DepCode");
                    string mutobj_GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "txtMainConditionGUID");
                    string guidNew = getUserListGUIDStr("部门编号", mutobj_GUID, depCode);
                    Response.Write(guidNew);
                    return;
                }
            // Copies the conditions stored under SearchGUID into a newly saved condition. It then
            // opens a search session for function code 104 from it and remembers that GUID for
            // later AddAllEmp calls.
            case "GetCiteEmployeeDataBySearchGUID":
                {
                    string searchGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SearchGUID");
                    DataSet curentDS2 = new DataSet();

                    XmlConditionBuilder b = new XmlConditionBuilder();
                    b.AppendSelCondition(GetSessionXml(searchGUID));

                    string ss1 = b.GetXmlCondition();

                    string newGUID = GetNewGUID(GetConditionWidthOutRoot(ss1));

                    string condtionnewGUID = GetSearchGUID(GUID, Cache, UserID, 104, newGUID, true);
                    Application[UserID + "104CurrentSearchGUID"] = condtionnewGUID;

                    Response.Write(condtionnewGUID);
                    return;
                }
            // Same flow as the department search, but it filters the position-number column with
            // an In operator.
            case "GetCiteEmployeeDataByPosId":
                {
                    string posid = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "PosId");
                    string mutobj_GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "txtMainConditionGUID");
                    string guidNew = getUserListGUIDStr("岗位编号", mutobj_GUID, posid);
                    Response.Write(guidNew);
                    return;
                }
            // Reads the session stored under the sent GUID and continues only if its CurrentUser
            // equals the caller. It then sets PopedomLevel to A and writes the session back. reVal
            // is "1" on success and "0" when the read, the owner check or the write fails.
            case "UpgradeSearchGUID":
                {
                    AccessROServer service = new AccessROServer();
                    string sessionXML = "";
                    string sessionIDTmp = "";

                    string OldGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "GUID");

                    //只提升当前登录用户自己的会话
                    if (service.GetGeneralService().ReadEMSessionXML(OldGUID, out sessionXML, out sessionIDTmp) == false
                        || Regex.Match(sessionIDTmp, @"<CurrentUser>(.*?)</CurrentUser>").Groups[1].Value != UserID)
                    {
                        reVal = "0";
                        break;
                    }

                    // Example: <PopedomLevel>C</PopedomLevel> is replaced by
                    // <PopedomLevel>A</PopedomLevel>. An empty element is not matched, because the
                    // group requires at least one character.
                    string pattern_1 = @"<PopedomLevel>(.+)?</PopedomLevel>";
                    string replacement_1 = @"<PopedomLevel>A</PopedomLevel>";

                    sessionIDTmp = Regex.Replace(sessionIDTmp, pattern_1, replacement_1);

                    if (service.GetGeneralService().WriteEMSessionXML(OldGUID, sessionIDTmp, EMSessionManagerType.EditSessionXML, out sessionXML) == false)
                    {
                        reVal = "0";
                        break;
                    }

                    reVal = "1";
                    break;
                }
            case "GetSearchGUID":
                reVal = GetSearchGUID();
                break;
            // Rewrites SearchFieldItem in the stored session so the key field is among the
            // returned columns, then saves the session. It then fetches that session's grid data
            // and returns the first table as JSON. Any failed step leaves reVal empty.
            case "GetCitedData":
                AccessROServer service2 = new AccessROServer();
                string needUpDateguid = "";
                string keyInfo = "";
                string OldGUID2 = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "GUID");
                string keyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyField");
                string searchField = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SearchField");
                if (service2.GetGeneralService().ReadEMSessionXML(OldGUID2, out needUpDateguid, out keyInfo) == false)
                {
                    reVal = "";
                    break;
                }
                else
                {
                    string searchFieldNeed;
                    // Example: KeyField ID with SearchField "Name,Code," gives "ID,Name,Code,",
                    // because the prepend uses the untrimmed list. "ID,Name," only loses its
                    // trailing comma. Contains is a substring test, so ID also counts as present
                    // in "UID,Name".
                    searchFieldNeed = searchField.TrimEnd(',');
                    if (!searchField.Contains(keyField))
                    {
                        searchFieldNeed = keyField + "," + searchField;
                    }

                    // The greedy .* spans from the first opening tag to the last closing tag on
                    // the same line, replacing everything between as one item.
                    string pattern2 = @"<SearchFieldItem>.*</SearchFieldItem>";
                    string replacement2 = @"<SearchFieldItem>" + searchFieldNeed + "</SearchFieldItem>";

                    keyInfo = Regex.Replace(keyInfo, pattern2, replacement2);

                    if (service2.GetGeneralService().WriteEMSessionXML(OldGUID2, keyInfo, EMSessionManagerType.EditSessionXML, out errMsg) == false)
                    {
                        this.reVal = "";
                        break;
                    }

                    int CacheTimeOut = 0;
                    string CacheKey = "";
                    // keyField and needUpDateguid are reused as out targets here. The text
                    // returned in CacheKey is what gets parsed as dataset XML below.
                    if (service2.GetGridDataServer().GetGridData(OldGUID2, -100, out CacheTimeOut, out keyField, out CacheKey, out needUpDateguid) == true)
                    {
                        using (DataTable dt = DSXmlConvertor.GetDSFromXml(CacheKey).Tables[0])
                        {
                            // Json.NET writes a DataTable as an array of row objects keyed by
                            // column name.
                            string nd = JsonConvert.SerializeObject(dt);
                            reVal = nd;
                        }
                    }
                    else
                    {
                        this.reVal = "";
                        break;
                    }
                }
                break;
            case "SaveColumnsConfig":
                this.reVal = SaveColumnsConfig();
                break;
        }

        // Single output point for the reVal-based handlers. Handlers that wrote directly and then
        // used break also pass through here.
        Response.Write(reVal);
    }

    /// <summary>
    /// Session creator bound to the Application-level client cache. It is used when wrapping saved
    /// conditions into new search sessions.
    /// </summary>
    private EMSessionCreator GetEMSessionCreatorIns()
    {
        EMClientDataCache emDataCache = new EMClientDataCache();
        emDataCache.DataCacheContainer = Application;
        return new EMSessionCreator { ClientCache = emDataCache };
    }

    public DataSet GetGridData(string guid)
    {
        CiteDataBiz dataBiz = new CiteDataBiz();
        return dataBiz.GetGridData(guid);
    }

    /// <summary>
    /// Returns the second out value of ReadEMSessionXML, in the same way as GetSessionXml. The
    /// read's success flag is not checked.
    /// </summary>
    public string GetFindCondition(string guid)
    {
        string sessionXML = "";
        string sessionIDTmp = "";
        EMGeneralSer service = new EMGeneralSer();
        service.ReadEMSessionXML(guid, out sessionIDTmp, out sessionXML);
        return sessionXML;
    }
    /// <summary>
    /// 获取查询条件
    /// </summary>
    /// <param name="SponsorGUID">父GUID</param>
    /// <param name="CitedDataSearchGUID">被引用部件需要的查询条件</param>
    /// <returns></returns>
    private string GetSearchGUID(string SponsorGUID, Cache cache, string userid, int sourceFuncCode, string CitedDataSearchGUID, bool setfindcondion)
    {
        // Opens a new-window search session derived from SponsorGUID for the given user and
        // function code. When setfindcondion is true, the condition list stored under
        // CitedDataSearchGUID is wrapped back into an XmlConditionGroup root and becomes the new
        // session's find condition.
        EMSessionCreator sessionCreator = GetEMSessionCreatorIns();
        sessionCreator.OldGUID = SponsorGUID;
        sessionCreator.UserID = userid;
        sessionCreator.FunCode = sourceFuncCode;
        if (setfindcondion)
        {
            StringBuilder findCondiotnBld = new StringBuilder();
            findCondiotnBld.Append("<XmlConditionGroup>");
            findCondiotnBld.Append(GetFindCondition(CitedDataSearchGUID));
            findCondiotnBld.Append("</XmlConditionGroup>");
            sessionCreator.FindCondition = findCondiotnBld.ToString();
        }
        string gUID = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        return gUID;

    }

    /// <summary>
    /// Saves the condition XML through DBInsert under a fresh random GUID and returns that GUID.
    /// Callers then pass it to GetSearchGUID as the condition source.
    /// </summary>
    private string GetNewGUID(string sessionXml)
    {
        string guid = "";

        System.Guid g = new System.Guid();
        g = System.Guid.NewGuid();
        string sGuid = g.ToString();
        DBInsert emDBInsert = new DBInsert();
        emDBInsert.SaveSearchConditionXml(sGuid, sessionXml);

        return sGuid;
    }


    /// <summary>
    /// 这个函数移自EMGeneral模块的QuickPropertyManage插件
    /// </summary>
    /// <param name="CondtionGroup"></param>
    /// <returns></returns>
    private string GetConditionWidthOutRoot(String CondtionGroup)
    {
        // Returns the inner XML of XmlConditionGroup, so condition lists from different sources
        // can be concatenated and saved together.
        XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(CondtionGroup);
        string OutXmlContainRoot = MinoLix.Util.Xml.XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
        return OutXmlContainRoot;
    }


    private string GetAdvSearchGuid(int sourceGNID, int sponsorGNID, string sponsorFieldName, string sponsorTableReferenceFieldValue, string singleSearchConditonGUID)
    {
        // The language is passed as the fixed value "Chinese", and the search is tied to this
        // session and the current user.
        CiteDataBiz myCiteDataBiz = new CiteDataBiz(sourceGNID, sponsorGNID, sponsorFieldName, GUID, SearchConditionCreateType.AfterPageLoad, sponsorTableReferenceFieldValue, Application, EMSessionBaseInfo.CurrentUserID, "Chinese");
        myCiteDataBiz.ToolCreatedSearchCondtionGUID = singleSearchConditonGUID;
        // The session's SessionId is handed along so the resulting search belongs to the caller's
        // session.
        string searchGuid = myCiteDataBiz.GetSearchGUID(GUID, Cache, EMSessionBaseInfo.CurrentUserID, sourceGNID, GetSessionID());

        return searchGuid;
    }

    private string GetSessionID()
    {
        // Re-reads this request's session XML and returns the inner XML of its SessionId element.
        string sessionXML = GetSessionXml(GUID);
        XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(sessionXML);
        string innerXML = MinoLix.Util.Xml.XmlOperator.GetInnerXml(doc, "SessionId");
        return innerXML;
    }

    /// <summary>
    /// 获取内嵌表数据行数(datagrid中)
    /// </summary>
    private void GetSearchRowCount()
    {
        string applicationKey = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "RowCountAppKey");
        // The key comes from the client. If there is no Application entry under it, ToString
        // throws a NullReferenceException.
        Response.Write(Application[applicationKey].ToString());
    }

    /// <summary>
    /// Must run before any handler that resolves FunctionID values, because sysmodule is filled
    /// here.
    /// </summary>
    private void InitBaseInfo()
    {
        SessionEmpInfo = new MinoLix.OperateGUID.EMLoaderGUID();	// 实例化班组操作员会话模块信息实例
        SessionEmpInfo.GUID = GUID;	// 根据服务器端已经创建好的会话模块信息源GUID提取员工进程数组实例集合对象
        SessionEmpInfo.LoadGUID();

        clientDataCache = new EMClientDataCache();
        clientDataCache.DataCacheContainer = Application;
        // sysmodule later maps FunctionID values to key field names and data table names.
        sysmodule = clientDataCache.SysModuleList;				// 获得系统模块对象数组
    }

    /// <summary>
    /// 获取多行引用数据行数
    /// </summary>

    private void GetMultiCitedRowCount()
    {
        // Stays "0" when reading the multi-cited store throws, because the catch swallows every
        // exception.
        reVal = "0";
        try
        {
            reVal = GetMultiCitedStore().GetCitedData().Tables[0].Rows.Count.ToString();   // 跟引用界面创建引用集合一样的方法
        }
        catch
        {
            ;
        }
    }


    /// <summary>
    /// 获取多行引用界面信息
    /// </summary>
    private void GetMultiCitedEMGridHtml()
    {                                
        // Renders the rows of the MultiCitedStoreKey store as grid table HTML. The grid is keyed
        // by the source module's key field, found by SourceFunCode.
        CitedDataStoreOperator citedDataStoreOp = GetMultiCitedStore();
        DataSet citedDataSet = citedDataStoreOp.GetCitedData();

        int sourceFunCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceFunCode"));
        sourceSysModelInfo = sysmodule.FindFirst("FunctionID", sourceFunCode);	// 根据引用来源方FunctionID获取该来源方模块配置信息
        reVal = this.GetCitedGridContentHtml(citedDataSet, sourceSysModelInfo.KeyFieldName);
    }


    private CitedDataStoreOperator GetMultiCitedStore()
    {
        // This is a second operator over MultiCitedStoreKey, separate from the StoreKey store set
        // up in Load.
        string multiCitedStoreKey = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "MultiCitedStoreKey");
        CitedDataStoreOperator multiCitedDStoreOp = new CitedDataStoreOperator();
        multiCitedDStoreOp.ApplicationKey = multiCitedStoreKey;
        return multiCitedDStoreOp;
    }


    /// <summary>
    /// Both overloads go through cDB, so they work only after Load has created it.
    /// </summary>
    public string GetCitedGridContentHtml(System.Web.UI.ClientScriptManager csm, DataSet ds, string KeyFieldName)
    {
        EMGrid emgird = cDB.GetCitedDataEMGridIns(csm, ds, KeyFieldName);
        emgird.Create();
        return emgird.GetContentTableHtml();
    }

    public string GetCitedGridContentHtml(DataSet ds, string KeyFieldName)
    {
        EMGrid emgird = cDB.GetCitedDataEMGridIns(ds, KeyFieldName);
        emgird.Create();
        return emgird.GetContentTableHtml();
    }


    private void RemoveEmployee()
    {
        DeleteEmployeeRow();
    }
    /// <summary>
    /// 获取引用行数
    /// </summary>
    private void GetMultiCitedCount()
    {
        // Counts the rows of the StoreKey store. An empty dataset reports "0".
        DataSet ds = this.citedDataStoreOperator.GetCitedData();
        if (DataSetUtil.IsEmptyRows(ds))
        {
            this.reVal = "0";
        }
        else
        {
            this.reVal = ds.Tables[0].Rows.Count.ToString();
        }
    }

    private void GetSingleCitedEmpData()
    {
        // Only Single choose mode sets reVal.
        string keyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceGridFocusKeyVal");
        string fieldList = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "FieldList");
        string chooseMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "ChooseMode");
        string retValMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "RetValMode");
        if (chooseMode == "Single")
        {
            // Example: key 1001 gives <NewDataSet><Table><员工编号>1001</员工编号></Table></NewDataSet>.
            // With RetValMode "1", GetEmpInfo expands this into the requested fields; any other
            // mode returns this XML itself.
            string ds = "<NewDataSet><Table><员工编号>" + keyVal + "</员工编号></Table></NewDataSet>";
            try
            {
                if (retValMode == "1")
                {
                    reVal = GetEmpInfo(fieldList, ds);
                }
                else
                {
                    reVal = ds;
                }
            }
            catch (Exception ex)
            {
                reVal = "error" + ex.Message;
            }
        }
    }


    /// <summary>
     /// 查询符合条件的所有员工信息，然后加到需要引用的store的Datatable中。
     /// 返回需要引用的界面
     /// </summary>
    private void AddAllEmp(XmlDocument dom)
    {
        // Needs an earlier user-list search to have stored its GUID under UserID plus
        // "104CurrentSearchGUID". Otherwise ToString throws.
        string CitedDataSearchGUID = Application[UserID + "104CurrentSearchGUID"].ToString();    // 获得被引用数据源GUID

        int width = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinWidth"));
        int height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinHeight"));
        // int.MaxValue is written into ReaderData, so the search returns every matching employee
        // in one page.
        DataSet searchDs = GetPreassignMultiCitedData(CitedDataSearchGUID, int.MaxValue);
        string keyField = "员工编号";
        DataSet newDs;
        // Merges the found employees into the StoreKey store, skipping keys already there. The
        // merged set is then rendered at the client's window size.
        this.AppendAllSelEmpInfo(keyField, searchDs, this.citedDataStoreOperator, out newDs);
        string result = new EmpCitedDataGridOp().GetCitedGridContentHtml(newDs, width, height);
        Response.Write(result);
    }

    private void AppendAllSelEmpInfo(string KeyFieldName, DataSet currentSearchDs, CitedDataStoreOperator citedDataStoreOperator, out DataSet AppendedDs)
    {

        // The merge works on the dataset read from the store, which is then saved back and handed
        // out as AppendedDs.
        DataSet storeDs = citedDataStoreOperator.GetCitedData();
        DataSet sourceDs = currentSearchDs;
        this.OperatorDs(KeyFieldName, storeDs, sourceDs);
        citedDataStoreOperator.Save(storeDs);
        AppendedDs = storeDs;
    }

    /// <summary>
    /// Adds each source row whose key is not yet in the store's first table, copying only the
    /// columns the store has. Every store column must exist in the source, or the indexer throws. A
    /// key repeated within the source is added once, because each added row is visible to the next
    /// Select.
    /// </summary>
    private void OperatorDs(string KeyFieldName, DataSet storeDs, DataSet sourceDs)
    {
        foreach (DataRow row in sourceDs.Tables[0].Rows)
        {
            // Single quotes are doubled so the key is a valid DataTable.Select literal. For
            // example, O'Neil becomes the filter 员工编号='O''Neil'.
            string keyfieldValue = row[KeyFieldName].ToString().Replace("\'", "\'\'");
            bool isnotexit = storeDs.Tables[0].Select(KeyFieldName + "='" + keyfieldValue + "'").Length <= 0;
            if (isnotexit == true)
            {
                DataRow newRow = storeDs.Tables[0].NewRow();
                foreach (DataColumn retCol in storeDs.Tables[0].Columns)
                {
                    newRow[retCol.ColumnName] = row[retCol.ColumnName];
                }
                storeDs.Tables[0].Rows.Add(newRow);
            }
        }
    }

    /// <summary>
    /// 返回的是符合条件的全部员工信息。
    /// </summary>
    /// <param name="CitedDataSearchGUID"></param>
    /// <returns></returns>
    public DataSet GetPreassignMultiCitedData(string CitedDataSearchGUID, int PageReader)
    {
        DataSet citedData = new DataSet();
        string xmlDataSearchGUID = "";
        string ConditionXml = "";
        string searchConditionXml = GetSessionXml(CitedDataSearchGUID);
        XmlDocument doc1 = new XmlDocument();
        doc1.LoadXml(searchConditionXml);
        // Throws if the search session XML has no ReaderData element.
        doc1.DocumentElement.GetElementsByTagName("ReaderData")[0].InnerXml = PageReader.ToString();
        System.Guid g = new System.Guid();
        g = System.Guid.NewGuid();
        string tempCitedDataSearchGUID = g.ToString();
        string backString;
        AccessROServer myAccess = new AccessROServer();
        bool getGriddataFlag = myAccess.GetGeneralService().WriteEMSessionXML(tempCitedDataSearchGUID, doc1.InnerXml, EMSessionManagerType.AddSessionXML, out backString);
        bool getGriddataFlag1 = new CiteDataBiz().GetGridData(tempCitedDataSearchGUID, 1, out xmlDataSearchGUID, out citedData, out ConditionXml);

        if (xmlDataSearchGUID != "")
            citedData = DSXmlConvertor.GetDSFromXml(xmlDataSearchGUID);
        else
            citedData = citedDataStoreOperator.GetCitedData();
        return citedData;
    }
    /// <summary>
    /// The same read without overriding ReaderData, so the page size stored in the session applies.
    /// </summary>
    public DataSet GetPreassignMultiCitedData(string CitedDataSearchGUID)
    {
        DataSet citedData = new DataSet();
        string xmlDataSearchGUID = "";
        string ConditionXml = "";
        bool getGriddataFlag = new CiteDataBiz().GetGridData(CitedDataSearchGUID, 1, out xmlDataSearchGUID, out citedData, out ConditionXml);

        if (xmlDataSearchGUID != "")
            citedData = DSXmlConvertor.GetDSFromXml(xmlDataSearchGUID);
        else
            citedData = citedDataStoreOperator.GetCitedData();
        return citedData;
    }
    private void RemoveAllCitedEmp()
    {
        int width = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinWidth"));
        int height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinHeight"));
        // Clears and saves the store, then re-reads it so the rendered empty grid matches what was
        // saved.
        DataSet ds = this.citedDataStoreOperator.GetCitedData();
        ds.Tables[0].Rows.Clear();
        this.citedDataStoreOperator.Save(ds);
        DataSet citedStoreData = this.citedDataStoreOperator.GetCitedData();
        string result = new EmpCitedDataGridOp().GetCitedGridContentHtml(citedStoreData, width, height);
        Response.Write(result);
    }

    private void GetSingleCiteEmpData()
    {
        // Wraps KeyValue in the same one-row employee-number dataset as GetSingleCitedEmpData and
        // returns the fields listed in CiteDataFieldList. A service failure returns "error" plus
        // its message.
        string keyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyValue");
        string fieldList = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "CiteDataFieldList");
        CiteEmployee_Ser cDataServicer = new CiteEmployee_Ser();
        if (cDataServicer.GetCitedEmployeeInfo(fieldList, "<NewDataSet><Table><员工编号>" + keyVal + "</员工编号></Table></NewDataSet>", out dataXml, out errMsg) == false)
        {
            reVal = "error" + errMsg;
            return;
        }
        reVal = dataXml;
    }

    private void GetCiteEmpReturnValue()
    {
        string fieldList = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "FieldList");
        string keyValList = GetKeyValList();
        string storeKey = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "StoreKey");
        string chooseMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "ChooseMode");
        // Only Multi choose mode sets reVal. With RetValMode "1", the keys of the whole store are
        // expanded through GetEmpInfo; any other mode returns the key XML itself.
        if (chooseMode == "Multi")
        {
            string retValMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "RetValMode");
            try
            {
                if (retValMode == "1")
                {
                    reVal = GetEmpInfo(fieldList, keyValList);
                }
                else
                {
                    reVal = GetKeyValList();
                }
            }
            catch (Exception ex)
            {
                reVal = "error" + ex.Message;
            }
        }
    }

    /// <summary>
    /// Builds the list in the reVal field itself, so a call overwrites reVal even before the caller
    /// assigns the result. An empty store gives "". For example, rows 1001 and 1002 give
    /// &lt;NewDataSet&gt;&lt;Table&gt;&lt;员工编号&gt;1001&lt;/员工编号&gt;&lt;/Table&gt;&lt;Table&gt;&lt;员工编号&gt;1002&lt;/员工编号&gt;&lt;/Table&gt;&lt;/NewDataSet&gt;.
    /// </summary>
    private string GetKeyValList()
    {
        string keyField = "员工编号";
        var storeds = citedDataStoreOperator.GetCitedData();

        if (DataSetUtil.IsEmptyRows(storeds))
        {
            return "";
        }
        else
        {
            reVal = "<NewDataSet>";
            foreach (DataRow row in storeds.Tables[0].Rows)
            {
                reVal += "<Table>";
                reVal += "<" + keyField + ">" + row[keyField].ToString() + "</" + keyField + ">";
                reVal += "</Table>";
            }
            reVal += "</NewDataSet>";
        }
        return reVal;
    }

    /// <summary>
    /// 获取员工编号的字符串
    /// </summary>
    /// <param name="keyValueList">员工编号数组</param>
    /// <returns>员工编号字符串。如：&lt;NewDataSet&gt;&lt;Table&gt;&lt;员工编号&gt;11&lt;/员工编号&gt;&lt;/Table&gt;&lt;/NewDataSet&gt;</returns>
    private string GetEmpKeyFieldList(string[] keyValueList)
    {
        // An empty array still yields the bare <NewDataSet></NewDataSet> wrapper.
        StringBuilder empKeyFieldList = new StringBuilder();
        empKeyFieldList.Append("<NewDataSet>");
        for (int i = 0; i < keyValueList.Length; i++)
        {
            empKeyFieldList.Append("<Table>");
            empKeyFieldList.Append("<员工编号>");
            empKeyFieldList.Append(keyValueList[i]);
            empKeyFieldList.Append("</员工编号>");
            empKeyFieldList.Append("</Table>");
        }
        empKeyFieldList.Append("</NewDataSet>");
        return empKeyFieldList.ToString();
    }

    /// <summary>
    /// 取得员工具体信息
    /// </summary>
    /// <param name="fieldList">字段链</param>
    /// <param name="keyFieldValueList">员工编号链</param>
    /// <returns></returns>
    private string GetEmpInfo(string fieldList, string keyFieldValueList)
    {
        // Turns a false service result into an exception carrying the service message. The callers
        // catch it and prefix the text with "error".
        CiteEmployee_Ser cDataServicer = new CiteEmployee_Ser();
        string str_ds = "";
        string errMsg = "";
        if (cDataServicer.GetCitedEmployeeInfo(fieldList, keyFieldValueList, out str_ds, out errMsg) == false)
        {
            throw new Exception(errMsg);
        }
        return str_ds;
    }
    private void GetMultiCiteData()
    {
        int sponsorGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SponsorGNID"));
        int sourceGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceGNID"));
        string SponsorFieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SponsorFieldName");
        sourceSysModelInfo = sysmodule.FindFirst("FunctionID", sourceGNID);	// 根据引用来源方FunctionID获取该来源方模块配置信息

        string keyFieldName = sourceSysModelInfo.KeyFieldName;
        string multiSelectKeyvalueList = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SelectKeyValue");    // 明细包括子明细，需要用到明细两个表，用表2
        // DetailGNID is optional, with -1 as the fallback value.
        int DetailGNID = System.ObjectExtension.EMTo<int>(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "DetailGNID"), -1);
        // A non-negative DetailGNID makes the detail module's table the destination instead of the
        // sponsor's table.
        string destTableName = DetailGNID < 0 ? sysmodule.FindFirst("FunctionID", sponsorGNID).DataTableName : sysmodule.FindFirst("FunctionID", DetailGNID).DataTableName;
        // Adds a Table2 row naming the destination table just before the closing tag. For example,
        // <NewDataSet><Table><ID>1</ID></Table></NewDataSet> with table T gains
        // <Table2><DestTableName>T</DestTableName></Table2> before </NewDataSet>. Without that
        // closing tag, IndexOf returns -1 and Insert throws.
        multiSelectKeyvalueList = multiSelectKeyvalueList.Insert(multiSelectKeyvalueList.IndexOf("</NewDataSet>"), "<Table2><DestTableName>{0}</DestTableName></Table2>".EMFormat(destTableName));

        OutPutMultiCiteData(sponsorGNID, sourceGNID, SponsorFieldName, multiSelectKeyvalueList, keyFieldName);
    }

    /// <summary>
    /// An empty key list leaves reVal untouched. A service failure or an exception yields "error"
    /// plus its message.
    /// </summary>
    public void OutPutMultiCiteData(int SponsorGNID, int SourceGNID, string SponsorFieldName, string keyValList, string keyFieldName)
    {
        CiteData_Ser CitedJSer = new CiteData_Ser();
        try
        {
            if (!string.IsNullOrEmpty(keyValList))
            {
                if (CitedJSer.GetMoreCiteData(SourceGNID, SponsorFieldName, SponsorGNID, keyValList, out dataXml, out errMsg))
                {
                    reVal = dataXml;
                }
                else
                {
                    reVal = "error" + errMsg;
                }
            }
        }
        catch (Exception ex)
        {
            reVal = "error" + ex.Message;
        }
    }

    private string GetKeyFieldList(DataSet dataSet, string keyFieldName)
    {
        StringBuilder stb = new StringBuilder();
        // Returns an empty string rather than an empty NewDataSet when the first table has no
        // rows.
        if (dataSet.Tables[0].Rows.Count > 0)
        {
            stb.Append("<NewDataSet>");
            foreach (DataRow dr in dataSet.Tables[0].Rows)
            {
                stb.Append("<Table>");
                stb.Append("<" + keyFieldName + ">");
                stb.Append(dr[keyFieldName].ToString());
                stb.Append("</" + keyFieldName + ">");
                stb.Append("</Table>");
            }
            stb.Append("</NewDataSet>");
        }
        return stb.ToString();
    }

    private void DeleteRow()
    {

        // On success reVal stays unset; only a failure, such as a non-numeric or out-of-range
        // index, sets the error text.
        string idx = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "DelRowIdx");
        try
        {
            citedDataStoreOperator.DelCitedDataByIdx(Convert.ToInt32(idx));
            DataSet ds = citedDataStoreOperator.GetCitedData();
        }
        catch (Exception ex)
        {
            reVal = "error" + ex.Message;
        }
    }

    private void DeleteEmployeeRow()
    {
        string idx = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "DelRowIdx");

        // The window size is parsed outside the try, so missing or non-numeric values throw out of
        // the handler.
        int width = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinWidth"));
        int height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinHeight"));

        try
        {
            // Removes the row at DelRowIdx and returns the refreshed employee grid HTML.
            citedDataStoreOperator.DelCitedDataByIdx(Convert.ToInt32(idx));
            DataSet ds = citedDataStoreOperator.GetCitedData();
            reVal = new EmpCitedDataGridOp().GetCitedGridContentHtml(ds, width, height);
        }
        catch (Exception ex)
        {
            reVal = "error" + ex.Message;
        }
    }

    private void AddCiteEmployeeData()
    {
        string keyValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyValue");
        string keyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyField");
        int sourceFunCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceFunCode"));
        string citeType = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "CiteType");

        int width = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinWidth"));
        int height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "WinHeight"));
        switch (citeType)
        {
            case "Multi":
                try
                {
                    DataSet ds = citedDataStoreOperator.GetCitedData();
                    // An exception whose message is "0" is mapped to the dateCited text. Any other
                    // message is returned with an "error" prefix.
                    citedDataStoreOperator.AddRow(keyField, keyValue, sourceFunCode);
                    reVal = new EmpCitedDataGridOp().GetCitedGridContentHtml(ds, width, height);
                }
                catch (Exception ex)
                {
                    if (ex.Message == "0")
                    {
                        reVal = "error" + dateCited;
                    }
                    else
                    {
                        reVal = "error" + ex.Message;
                    }
                }
                break;

            // Keeps at most one row. If the key is already stored, "0" is thrown and dateCited is
            // returned without an "error" prefix. Otherwise the store is emptied, re-initialised
            // and given the new row, and reVal is "".
            case "Single":
                try
                {
                    DataSet storeds = citedDataStoreOperator.GetCitedData();
                    bool existKeyValue = ValideCitedDataInStore(storeds, keyField, keyValue);

                    // A false result from ValideCitedDataInStore means the key is already present.
                    if (existKeyValue == false)
                        throw new Exception("0");

                    storeds.Tables[0].Rows.Clear();

                    citedDataStoreOperator.InitCitedDataGrid(storeds);
                    citedDataStoreOperator.AddRow(keyField, keyValue, sourceFunCode);
                    reVal = "";
                }
                catch (Exception ex)
                {
                    if (ex.Message == "0")
                    {
                        reVal = dateCited;
                    }
                    else
                    {
                        reVal = ex.Message;
                    }
                }
                break;
        }
    }

    private void AddCiteData()
    {
        // Refreshes dateCited before adding, so a duplicate report uses the current text.
        InitRemindTitle();            // 多语言
        //获取需要被添加的数据
        string keyValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyValue");
        string keyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "KeyField");
        int sourceFunCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceFunCode"));

        DataSet citedDSet = citedDataStoreOperator.GetCitedData();
        try
        {
            // Success leaves reVal empty. A "0" failure becomes "error" plus dateCited, and any
            // other failure becomes "error" plus its message.
            citedDataStoreOperator.AddRow(keyField, keyValue, sourceFunCode);
            reVal = "";
        }
        catch (Exception ex)
        {
            if (ex.Message == "0")
            {
                reVal = "error" + dateCited;
            }
            else
            {
                reVal = ("error" + ex.Message);
            }
        }

    }

    /// <summary>检查即将被插入的引用数据是否在此之前已被插入</summary>
    /// <param name="targetds">已存在的引用数据</param>
    /// <param name="keyField">即将被插入的引用数据主键字段名</param>
    /// <param name="keyValue">即将被插入的引用数据主键字段值</param>
    /// <returns>true：是;false:否</returns>
    private bool ValideCitedDataInStore(DataSet targetds, string keyField, string keyValue)
    {
        // Returns false only when the store has rows and one of them matches the key; true means
        // the key may be inserted. For example, with key A stored, keyValue A gives false and B
        // gives true. An empty store always gives true.
        bool result = false;
        String keyvalueTmp = keyValue.Replace("\'", "\'\'");
        string condition = keyField + "='" + keyvalueTmp + "'";
        result = !DataSetUtil.IsEmptyRows(targetds) && targetds.Tables[0].Select(condition).Length > 0 ? false : true;
        return result;
    }

    /// <summary>
    /// 获得被引用数据的sourceFunc
    /// </summary>
    private void GetSingleCiteData()
    {
        // Loads the values for a single cited record. It sends a one-row key dataset with a
        // destination table row, together with the control value list stored under
        // CiteControlValueListGUID.
        CiteData_Ser CitedJSer = new CiteData_Ser();
        string keyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SelectKeyValue");
        string CiteControlValueListGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "CiteControlValueListGUID");
        string citeControlValueList = GetSessionXml(CiteControlValueListGUID);

        int sourceGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SourceGNID"));
        int SponsorGNID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SponsorGNID"));
        string SponsorFieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "SponsorFieldName");


        int DetailGNID = System.ObjectExtension.EMTo<int>(MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "DetailGNID"), -1);
        sourceSysModelInfo = sysmodule.FindFirst("FunctionID", sourceGNID);	// 根据引用来源方FunctionID获取该来源方模块配置信息
        string destTableName = DetailGNID < 0 ? sysmodule.FindFirst("FunctionID", SponsorGNID).DataTableName : sysmodule.FindFirst("FunctionID", DetailGNID).DataTableName;

        string keyFieldName = sourceSysModelInfo.KeyFieldName;
        // Example: key field ID, value 7 and table T give
        // <NewDataSet><Table><ID>7</ID></Table><Table2><DestTableName>T</DestTableName></Table2></NewDataSet>.
        string keyValueTemp = "<NewDataSet><Table><{0}>{1}</{0}></Table><Table2><DestTableName>{2}</DestTableName></Table2></NewDataSet>";
        keyValueTemp = keyValueTemp.EMFormat(keyFieldName, keyVal, destTableName);

        if (CitedJSer.GetSingleCiteData(sourceGNID, SponsorGNID, SponsorFieldName, keyValueTemp, citeControlValueList, out dataXml, out errMsg))
        {
            reVal = dataXml;
        }
        else
        {
            reVal = "error" + errMsg;
        }
    }

    /// <summary>
    /// 从EM_SessionTable表中读取EMSessionXML
    /// </summary>
    /// <param name="guid">值查询的唯一编号GUID</param>
    /// <returns>存储SessionXML</returns>
    private string GetSessionXml(string guid)
    {
        // Returns the second out value of ReadEMSessionXML. The success flag is ignored, so
        // callers get whatever text is left in that variable.
        string sessionXML = "";
        string sessionIDTmp = "";
        EMGeneralSer service = new EMGeneralSer();
        service.ReadEMSessionXML(guid, out sessionIDTmp, out sessionXML);
        return sessionXML;
    }

    /// <summary>
    /// Maps searchWay to a column filter and leaves the new search GUID in reVal. ShowAll uses "1"
    /// as both field and value. An unknown searchWay leaves reVal unset.
    /// </summary>
    private void UpgradeUserList(XmlDocument Document)
    {
        string searchWay = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "searchWay");
        string keyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyValue");
        string OldGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "OldGUID");
        switch (searchWay)
        {
            case "ShowAll":
                getUserListGUID("1", OldGUID, "1");
                break;
            case "BYNAME":
                getUserListGUID("姓名", OldGUID, keyVal);
                break;
            case "BYID":
                getUserListGUID("员工编号", OldGUID, keyVal);
                break;
            case "BYJOB":
                getUserListGUID("职务", OldGUID, keyVal);
                break;
            default:
                break;
        }
    }

    private void getUserListGUID(string SearchKey, string OldGUID, string KeyVal)
    {
        reVal = getUserListGUIDStr(SearchKey, OldGUID, KeyVal);
    }

    /// <summary>
    /// Builds one condition on SearchKey, using In for the position-number column and Like
    /// otherwise. Without OldGUID, only this condition is saved; with one, the conditions stored
    /// under OldGUID are appended after it. The result is wrapped into a search session for
    /// function 104, and its GUID is recorded in Application for AddAllEmp.
    /// </summary>
    private string getUserListGUIDStr(string SearchKey, string OldGUID, string KeyVal)
    {
        string posid = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "PosId");
        string mutobj_GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "txtMainConditionGUID");
        var newGUID = "";
        XmlConditionBuilder b = new XmlConditionBuilder();

        if (SearchKey == "岗位编号")
        {
            b.AppendSelCondition(1, SearchKey, EnumOperator.In, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, KeyVal, 1, EnumLinkLogic.AND);
        }
        else
        {
            b.AppendSelCondition(1, SearchKey, EnumOperator.Like, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, KeyVal, 1, EnumLinkLogic.AND);
        }

        string ss1 = b.GetXmlCondition();

        if (string.IsNullOrEmpty(OldGUID))
        {
            newGUID = GetNewGUID(GetConditionWidthOutRoot(ss1));
        }
        else
        {
            string conditon = GetConditionWidthOutRoot(GetFindCondition(OldGUID)); ;//获取查询条件字符串
            XmlDocument dom2 = MinoLix.Util.Xml.XmlOperator.Load("<root>" + conditon + "</root>");
            // Replaces the first item's left parenthesis with "((" and the last item's right one
            // with "))". This groups the old conditions as one block behind the new condition. It
            // needs at least one stored item with those child elements, or it throws.
            dom2.FirstChild.FirstChild["XLeftParenthesis"].InnerText = "((";
            dom2.FirstChild.LastChild["XRightParenthesis"].InnerText = "))";
            newGUID = GetNewGUID(GetConditionWidthOutRoot(ss1) + dom2.FirstChild.InnerXml);
        }
        string condtionnewGUID = GetSearchGUID(GUID, Cache, UserID, 104, newGUID, true);
        Application[UserID + "104CurrentSearchGUID"] = condtionnewGUID;

        return condtionnewGUID;
    }

    /// <summary>
    /// Builds OR-linked Like conditions on FieldName: one for each descendant element of CurNode in
    /// ValuesXml, plus one for CurNode itself. It then opens a new-window search session for FunID
    /// with them.
    /// </summary>
    private string GetSearchGUID()
    {
        string searchGUID = "";

        string fieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "FieldName");
        // Upper-casing turns escaped brackets into &LT; and &GT;, which are turned back below.
        // Element names are upper-cased too, so they match the upper-cased CurNode.
        string valueXml = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "ValuesXml").ToUpper();
        string orderField = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "OrderField");
        string orderType = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "OrderType");
        string funId = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "FunID");
        string userId = UserID;
        string oldGUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "OldGUID");
        string curNode = MinoLix.Util.Xml.XmlOperator.GetInnerText(dom, "CurNode").ToUpper();

        XmlConditionBuilder b = new XmlConditionBuilder();
        if (valueXml != "")
        {
            XmlDocument xmlDom = new XmlDocument();
            valueXml = valueXml.Replace("&LT;", "<").Replace("&GT;", ">");
            xmlDom.LoadXml(valueXml);
            XmlNodeList xmlNode = null;
            try
            {
                // If CurNode is not a valid XPath name, such as 03, the lookup is retried with the
                // prefix, as ZJL_03.
                xmlNode = xmlDom.SelectNodes("//" + curNode + "//*");
            }
            catch (System.Xml.XPath.XPathException ex)
            {
                LogManager.GetCurrentClassLogger().Debug(ex);
                //升级树位主值是中文导致数值型表的外码字段没有办法作为主值所以加上了撇和前缀
                //判断左侧树的主值，如果是数值型[UMEditBox+数据加上'一起拼接成SELECT C.* FROM ( SELECT 03+'' ZJL_03 )C和值的主值进行like
                //如果是文本型，[UMEditBox]不带'拼接成SELECT C.* FROM ( SELECT 一楼+'' 一楼 )C和值的主值进行like
                //注意是值为值！！！
                curNode = ("ZJL_" + curNode);
                xmlNode = xmlDom.SelectNodes("//" + curNode + "//*");
            }

            foreach (XmlNode node in xmlNode)
            {
                if (node.LocalName.Contains("ZJL_"))
                {
                    // The prefix is stripped, so the condition compares the bare value.
                    b.AppendSelCondition(1, fieldName, EnumOperator.Like, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, node.LocalName.Replace (("ZJL_"), ""), 1, EnumLinkLogic.OR);
                }
                else
                {
                    b.AppendSelCondition(1, fieldName, EnumOperator.Like, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, node.LocalName, 1, EnumLinkLogic.OR);
                }

            }
        }
        // CurNode is added as a condition of its own, with the prefix removed in the same way.
        curNode = (curNode.Replace("ZJL_", ""));
        b.AppendSelCondition(1, fieldName, EnumOperator.Like, EnumFieldDataType.UniversalEditBox, EnumConditionType.Value, curNode, 1, EnumLinkLogic.OR);
        string ss1 = b.GetXmlCondition();
        XmlDocument dom2 = new XmlDocument();
        dom2.LoadXml(ss1);
        // Drops the XmlConditionGroup root, because EMSessionCreator takes the bare condition
        // list.
        ss1 = MinoLix.Util.Xml.XmlOperator.GetInnerXml(dom2, "XmlConditionGroup");
        searchGUID = new EMSessionCreator
        {
            FindCondition = ss1,
            FunCode = int.Parse(funId),
            OldGUID = oldGUID,
            UserID = userId,
            ClientCache = clientDataCache
        }.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        return searchGUID;
    }
    private string SaveColumnsConfig()
    {
        string errMes = "";
        // Saves the ColumnRoot layout for the GNID module and the current user. It returns "" on
        // success or the service's message on failure.
        int sourceGNID = int.Parse(XmlOperator.GetInnerText(dom, "GNID"));
        string xml = "";

        // Without a ColumnRoot under the first child of the document, an empty layout string is
        // saved.
        if (dom.FirstChild.SelectNodes("ColumnRoot").Count > 0)
        {
            xml = XmlOperator.GetOuterXml(dom, "ColumnRoot");
        }
        EMGridLoayOutSer_Wrap service = new EMGridLoayOutSer_Wrap();
        string saveMsg = "";
        if (!service.SaveCiteLayout(sourceGNID, UserID, xml, out saveMsg))
        {
            errMes = saveMsg;
        }
        return errMes;
    }
    #endregion
}
