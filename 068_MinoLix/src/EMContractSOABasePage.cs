/*
 * A page base class whose LoginPage signs a user in and fills shared state. It sets the forms-auth
 * cookie and builds the user's summary entity. It puts that entity and several config DataSets
 * into Application state, then clears and reloads that session's cache entries, keyed by the app
 * ID. Last, it gets a search GUID and fails the login if no session data exists for it.
 * InitDBConnStr separately stores the connection string and two server-supplied types in AppDomain
 * data once per domain. LoadUserInfoToXML and getGUID read userinfoEntityObj, so they need
 * LoginPage to have set it first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

using MinoLix.EMData;
using MinoLix.ExtendButton;
using MinoLix.EMGeneral;
using EMDataCache;

using System.Xml;
using MinoLix.CreateSearchDataXml;
using System.Data.SqlClient;

using NLog;

namespace MinoLix.EMContractDll
{
/// <summary>
/// 需要合约功能的页面继承此类
/// </summary>
public class EMContractSOABasePage : System.Web.UI.Page
{
    /// <summary>
    /// Set only by the InitDBConnStr call that first fills the AppDomain slot; in every other
    /// instance it stays null.
    /// </summary>
    private string DBConnStr;
    //记录登陆用户的摘要信息
    private LoginUserSummaryInfoEntity userinfoEntityObj;

    #region 属性
    private string language;

    /// <summary>
    /// Read by getGUID and LoadCacheAll during LoginPage, so the caller must set it before logging
    /// in.
    /// </summary>
    public string Language
    {
        set { language = value; }//自动赋值value
        get { return language; }
    }

    private string loginGuid;
    /// <summary>
    /// Assigned only as the last step of LoginPage, after the session-data check has passed.
    /// </summary>
    public string LoginGuid
    {
        set { loginGuid = value; }//自动赋值value
        get { return loginGuid; }
    }
    #endregion

    #region 事件处理
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    #endregion
    #region 成员函数
    /// <summary>
    /// Builds a search-XML request from the current user entity, with the app ID also serving as
    /// SessionID, matching LoginPage where the session ID equals the app ID.
    /// </summary>
    private string getGUID(string userID, string strAppID, EMClientDataCache clientDataCache)
    {
        string strLanguageTest = Language;
        EMGetSearchDataXml guid = new EMGetSearchDataXml();
        guid.CurrentUserInfoEntity = userinfoEntityObj;
        guid.AppID = strAppID;
        guid.Language = strLanguageTest;
        guid.LoadStyle = "";
        guid.SessionID = strAppID;
        guid.UserID = userID;
        guid.GridMode = "Dev";
        string strGuid = guid.GetSearchXmlGuid(clientDataCache, "登录", strLanguageTest, "", 0, "");
        return strGuid;
    }
    /// <summary>
    /// Every per-user entry is keyed by a prefix plus the session ID, e.g. "Popedom" + "A1" gives
    /// "PopedomA1", so entries for different sessions sit side by side in one container.
    /// </summary>
    private void LoadCacheAll(string userID, string strAppID, EMClientDataCache clientDataCache, string strSessionID)
    {

        ////缓存数据//////
        //数据服务和外部客户端都要用,共先存在数据服务
        clientDataCache.LoadAll();
        //////////以下为缓存当前用户信息
        EMCacheManage cacheManageObj = new EMCacheManage();
        string strErrMsg;
        //权限标识
        clientDataCache.SavePersonalData<PopedomOperate>("Popedom" + strSessionID, cacheManageObj.LoadPopedomOperate(userID), out strErrMsg);
        //个性化属性
        clientDataCache.SavePersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + strSessionID, cacheManageObj.LoadSysEMPersonalityConfig(userID), out strErrMsg);
        //缓存查询设计  superadmin,字段控制用到
        clientDataCache.SavePersonalData<EMSearchPersonalityConfig>("EMSearchPersonalityConfig" + strSessionID, cacheManageObj.LoadEMSearchPersonalityConfig(userID), out strErrMsg);

        // Stores the XML string from LoadUserInfoToXML, which reads userinfoEntityObj, with an
        // empty grid load style.
        clientDataCache.SavePeronalData("UserInfo" + strSessionID, LoadUserInfoToXML(userID, strAppID, Language, strSessionID, ""), out strErrMsg);
    }
    /// <summary>
    /// Asks the server only while the AppDomain slot is empty; if the call throws, the default 1 is
    /// stored, and since the slot is then filled it is not asked again.
    /// </summary>
    private void SetWFType()
    {
        if (AppDomain.CurrentDomain.GetData("EMWorkFlowType") == null)
        {
            string errMsg = "";
            int type = 1;
            //利用bs，获取流程类型先存应用程序
            try
            {
                AccessROServer accessRos = new AccessROServer();
                type = accessRos.GetEMSysRunServer().GetEMWFType(out errMsg);
            }
            catch (Exception)
            {

            }
            AppDomain.CurrentDomain.SetData("EMWorkFlowType", type);
        }
    }
    /// <summary>
    /// 用于单独设置比较类型
    /// </summary>
    private void SetWordCompareType()
    {
        // Same pattern as SetWFType: one server query per AppDomain, falling back to 1 on any
        // exception.
        if (AppDomain.CurrentDomain.GetData("EMWordCompareType") == null)
        {
            string errMsg = "";
            int type = 1;

            try
            {
                AccessROServer accessRos = new AccessROServer();
                type = accessRos.GetEMSysRunServer().GetWordCompareType(out errMsg);
            }
            catch (Exception)
            {

            }
            AppDomain.CurrentDomain.SetData("EMWordCompareType", type);
        }
    }
    /// <summary>
    /// Each step is guarded by its own AppDomain check, so repeated calls are cheap after the
    /// first.
    /// </summary>
    public void InitDBConnStr()
    {
        if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
        {
            // If the appSetting is missing, null is stored, the slot still reads as null, and the
            // next call tries again.
            DBConnStr = ConfigurationManager.AppSettings["DBConnStr"];
            AppDomain.CurrentDomain.SetData("DBConnStr", DBConnStr);
        }
        //工作流类型
        SetWFType();
        //比较类型
        SetWordCompareType();
    }
    /// <summary>
    /// 载入提醒的消息放至Application。
    /// 方便mastePage取
    /// </summary>
    /// <param name="UserId"></param>
    private void LoadRemindCache(string UserId)
    {
        // Removes both reminder keys but sets only the "-work" one; the "-notify" entry stays
        // removed afterwards.
        RemindService_SerWrap remindServer = new RemindService_SerWrap();

        Application.Remove(UserId + "-work");
        Application.Remove(UserId + "-notify");

        //获取工作提醒缓存
        DataSet workDs = new DataSet();
        string strErrMsg, strErrXmlFilePath;
        // On success the reminder XML comes back through the strErrMsg out parameter and is turned
        // into a DataSet; otherwise an empty DataSet is stored.
        if (remindServer.GetWorkRemind("notify", out strErrMsg, out strErrXmlFilePath))
        {
            workDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strErrMsg);
        }
        Application.Set(UserId + "-work", workDs);

    }

    //登录后BasePage获取
    public void LoginPage(string userID, string strAppID, string sel_OpenPageMode, string sel_funTree, string sel_OpenFunMode)
    {
        //验证登陆
        FormsAuthentication.SetAuthCookie(userID, false);
        // Must run before LoadCacheAll and getGUID, both of which read this entity.
        userinfoEntityObj = new LoginUserSummaryInfoEntityCreator(userID).InitUserInfo();

        //登陆用户摘要信息入缓存
        Application.Set(userID + "Entity", userinfoEntityObj);

        Application.Set("Post_" + userID, userinfoEntityObj.strPostCode);

        // Loaded once per application; later logins reuse the stored DataSet.
        if (Application.Get("ButtonEventConfig") == null)
        {
            ButtonEventConfig eventObj = new ButtonEventConfig();
            DataSet configDS = eventObj.ReadEventConfig();
            Application.Set("ButtonEventConfig", configDS);
        }

        if (Application.Get("ButtonConfig") == null)
        {
            CreateButtonConfig createObj = new CreateButtonConfig();
            DataSet configDS = createObj.ReadConfigFormDB();
            Application.Set("ButtonConfig", configDS);
        }
        //读取页面义务数据屏蔽按钮功能
        String functionConfigPath = AppDomain.CurrentDomain.BaseDirectory + @"XMLConfigFile\FunctionConfig.xml";
        // When present, the inner text of every functionName element anywhere in the file is
        // collected, and "FunDisabled" is overwritten on each login.
        if (System.IO.File.Exists(functionConfigPath))
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(functionConfigPath);
            List<String> DisableFunList = new List<string>();
            XmlNodeList funDisableNodes = xDoc.SelectNodes("//functionName");
            for (int index = 0; index < funDisableNodes.Count; index++)
            {
                DisableFunList.Add(funDisableNodes.Item(index).InnerText);
            }
            if (DisableFunList != null)
            {
                //类型暂定为List<String>
                Application.Set("FunDisabled", DisableFunList);
            }
        }

        //载入客户数据存储用的cache container
        EMClientDataCache clientDataCache = new EMClientDataCache();
        // Application is the container, so per-session entries live in state shared by all users
        // and are told apart only by their key suffix.
        clientDataCache.DataCacheContainer = Application;
        //删除Cache
        EMCacheManage cacheManageObj = new EMCacheManage();

        string strIpAddress = Request.ServerVariables.Get("REMOTE_ADDR");
        // The IPv6 loopback address is mapped to its IPv4 form before being passed to
        // UnRegisterCurrentUserToServer.
        if (strIpAddress == "::1")
        {
            strIpAddress = "127.0.0.1";
        }

        string strSessionID = strAppID;
        // Entries left by an earlier login with the same app ID are cleared before reloading.
        cacheManageObj.DeleteCacheAll(clientDataCache, strSessionID);
        //缓存数据 ,共先存在数据服务
        LoadCacheAll(userID, strAppID, clientDataCache, strSessionID);
        EMOnlineUser.Add(userID, strAppID);

        ////cookie在线用户,不加密,只是以示简单保存,防止随意修改
        EMCookieDisposer.SetCookie("EMUSER-" + userID, strAppID);
        //验证并创建当前用户的SearchGuid【login查询设计】
        //在searchData sesssion中存放以当前GUID为键的datatable,只在登录时创建用户的GUId，现暂时在basePage中创建；

        string strGUID = getGUID(userID, strAppID, clientDataCache);
        EMUserLoginInfoBLL ss = new EMUserLoginInfoBLL();
        // With no session rows for the GUID, the user is unregistered and the login fails; the
        // auth cookie, cookie and cache entries written above remain, and LoginGuid is left unset.
        if (DataSetUtil.IsEmptyRows(ss.getEMSessionData(strGUID)))
        {
            EMGeneralSer genSer = new EMGeneralSer();
            genSer.UnRegisterCurrentUserToServer(userID, strIpAddress);
            throw new Exception("您客户端的数据库和服务端的数据库挂接不一至,请修改后再登陆！");
        }
        LoadRemindCache(userID);
        LoginGuid = strGUID;
    }
    /// <summary>
    /// Throws NullReferenceException if called before LoginPage has set userinfoEntityObj.
    /// </summary>
    public string LoadUserInfoToXML(string UserID, string _AppID, string _language, string _SessionID, string _LoadStyle)
    {
        string _DeptCode = userinfoEntityObj.strDeptCode;//部门编号
        string _UpDeptCode = userinfoEntityObj.strUpDeptCode;//上级部门编号
        string _UpUserCode = userinfoEntityObj.strUpUserCode;//上级账号编号
        string _UserManagerialdepartID = userinfoEntityObj.strAManageDeptCode;//用户管理权限部门编号
        string _PostCode = userinfoEntityObj.strPostCode;//岗位
        string appID = _AppID;
        string _Language = _language;
        string sessionID = _SessionID;
        string loadStyle = _LoadStyle;


        XmlDocument Userinfoxml = new XmlDocument();
        XmlOperator.CreateUtf8XmlDeclaration(Userinfoxml);

        XmlElement UserInfo = Userinfoxml.CreateElement("UserInfo");
        // The element goes under the existing document element, so CreateUtf8XmlDeclaration must
        // leave a root in place or this line throws.
        Userinfoxml.DocumentElement.AppendChild(UserInfo);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "DeptCode", _DeptCode);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "CurrentUser", UserID);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "UpDeptCode", _UpDeptCode);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "UpUserCode", _UpUserCode);

        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "PositionID", _PostCode);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "AppID", appID);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "LoadGridStyle", loadStyle);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "Language", _Language);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "SessionID", sessionID);
        XmlOperator.AddXmlElement(Userinfoxml, UserInfo, "UserManagerialdepartID", _UserManagerialdepartID);
        return Userinfoxml.OuterXml;
    }
    #endregion
}
}
