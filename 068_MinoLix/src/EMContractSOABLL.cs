/*
 * Handles three login entry points for an HTTP request: credentials come from request values or
 * from a header. Each path authenticates through LoginCenter and then calls LoginPage. LoginPage
 * sets the forms cookie, rebuilds the per-session caches in Application state, registers the user
 * as online and obtains a GUID, which it stores in LoginGuid. The flow ends with a redirect to
 * FacadeLogin.aspx carrying that GUID and the menu and window options. The private fields carry
 * user and launch options between steps. LoginPage must run before any redirect or before
 * LoadUserInfoToXML, because those read LoginGuid and userinfoEntityObj.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MinoLix;
using MinoLix.BL;
using System.Data;
using MinoLix.LoginLogic;
using System.Web;
using System.Web.Security;
using FastReport.Web;
using MinoLix.EvvaFen.PostFreeWorkFlow;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using PririRo.EM.SOA;

public class EMContractSOABLL
{
    //2014-6-8 用于三种登录方式
    private HttpContext _context;
    private HttpRequest Request;
    private HttpResponse Response;

    /// <summary>
    /// Shared login state. The constructor sets defaults, the login entry points fill userID, gnid
    /// and sourceID, and DoCheckUserAndLogin may overwrite the rest before they go into the
    /// redirect URL.
    /// </summary>
    private string userID, language, funMode, openWinMode, gnid, sourceID ,PageName,execMode;

    private string _requestGuid; //方式3的GUID
    /// <summary>
    /// LoginPage sets this from getGUID, and every redirect to FacadeLogin.aspx reads it.
    /// </summary>
    public string LoginGuid;
    /// <summary>
    /// LoginPage sets this. LoadUserInfoToXML dereferences it, so calling that method before
    /// LoginPage throws NullReferenceException.
    /// </summary>
    LoginUserSummaryInfoEntity userinfoEntityObj;

    public EMContractSOABLL(HttpContext context)
  {
    // These defaults stay in effect when a login path supplies no values. For example, a
    // SecondTypeLogin request keeps Chinese, nav and Tab.
    language = "Chinese";
    funMode = "nav";
    openWinMode = "Tab";
    PageName = "DV_FacadePage";
    execMode = "SPHQData";

    _context = context;
    Request = _context.Request;
    Response = _context.Response;
  }

  /// <summary>
  /// 方式2:函数II
  /// date2013-11-14
  /// </summary>
  public void SecondTypeLogin()
  {
      // Each value is URL-decoded from Request, whose indexer searches the query string, form,
      // cookies and server variables. FunCode must later parse as an int in
      // DoCheckUserAndLogin(pwd).
      userID = System.Web.HttpUtility.UrlDecode(Request["UserID"]);
      string pwd = System.Web.HttpUtility.UrlDecode(Request["PassWord"]);
      sourceID = System.Web.HttpUtility.UrlDecode(Request["SourceID"]);
      gnid= System.Web.HttpUtility.UrlDecode(Request["FunCode"]);

      // The one-argument overload takes gnid and sourceID from the request instead of from an SOA
      // parameter row.
      DoCheckUserAndLogin(pwd);

  }

  //方式3登陆 
  public void ThreeTypeLogin()
  {
      // The user name comes from a request header. No password is read, so an empty password is
      // passed to the login.
      if (Request.Headers["HTTP_OBLIX_NAME"] != null && !String.IsNullOrEmpty(Request.Headers["HTTP_OBLIX_NAME"].ToString()))
      {
          userID = Request.Headers["HTTP_OBLIX_NAME"].ToString();
          _requestGuid = Request.QueryString["GUID"];
      }
      else
      {
          // Redirect with endResponse true ends the response, so execution does not reach the
          // login call below when the header is absent.
          Response.Redirect("default.aspx", true);
      }
      DoCheckUserAndLogin(_requestGuid, "");
  }
  //方式1登陆 
  public void FirstTypeLogin()
  {
      userID = System.Web.HttpUtility.UrlDecode(Request["UserID"]);
      string pwd = System.Web.HttpUtility.UrlDecode(Request["PassWord"]);

      // A blank or whitespace user or password stops here, because this redirect ends the
      // response.
      if (string.IsNullOrWhiteSpace(userID) ||string.IsNullOrWhiteSpace(pwd))
      {
          Response.Redirect("default.aspx", true);
      }
      // The GUID query value keys the SOA parameter row that DoCheckUserAndLogin loads.
      _requestGuid = Request.QueryString["GUID"];
      DoCheckUserAndLogin(_requestGuid, pwd);
  }

  /// <summary>
     /// 核查用户与参数GUID，获取表中的参数
     /// </summary>
  private void DoCheckUserAndLogin(string strGuid, string pwd)
  {
      // The SOA row is loaded before authenticating, but its parameters only take effect after a
      // successful login.
      EMSOABLL soaBLLObj = new EMSOABLL();
      DataSet dtSOAData = soaBLLObj.GetSOAData(strGuid);

      // This fresh GUID becomes both the application ID and the session ID passed to LoginPage,
      // and it keys the per-session cache entries.
      Guid g = Guid.NewGuid();
      string _guid = g.ToString();

      LoginCenter logincenter = new LoginCenter();
      string ip = Request.ServerVariables.Get("REMOTE_ADDR");
      if (ip == "::1")
      {
          ip = "127.0.0.1";
      }
      // Each login token gets its own new AppGuid, separate from _guid above.
      Token login = new Token(userID, pwd, ip);
      login.AppGuid = System.Guid.NewGuid().ToString();

      bool b = logincenter.Login(login);
      if (b)
      {
          // Only the first row of the first table is used. Its 参数 column holds an XML document of
          // launch parameters.
          if (!MinoLix.Util.DS.DataSetUtil.IsNull(dtSOAData) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dtSOAData))
          {
              DataRow dr = dtSOAData.Tables[0].Rows[0];
              XmlDocument parameterDoc = MinoLix.Util.Xml.XmlOperator.Load(dr["参数"].ToString());

              language = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "Language");
              funMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "FunMenuMode");
              openWinMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "WinMode");
              gnid = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "FunctionId");
              sourceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "SourceID");
              PageName = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "PageName");
              execMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(parameterDoc, "ExecMode");

              // Only language, funMode and openWinMode fall back to defaults. For example, an
              // empty Language element gives Chinese, while an empty FunctionId leaves gnid empty
              // in the redirect.
              if (string.IsNullOrWhiteSpace(language))
              {
                  language = "Chinese";
              }
              if (string.IsNullOrWhiteSpace(funMode))
              {
                  funMode = "nav";
              }
              if (string.IsNullOrWhiteSpace(openWinMode))
              {
                  openWinMode = "Tab";
              }
          }

          // userID is replaced with the ID from LoginCenter's token, and LoginPage caches data
          // under that value.
          userID = logincenter.Token.UserId;
          LoginPage(userID, _guid, "_self", funMode, openWinMode);

          // With no SOA rows the user goes to the plain facade page. Otherwise the redirect also
          // carries the function, source, page and exec mode.
          if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dtSOAData))
          {
              LoginJump(userID, funMode, openWinMode);
              return;
          }
          else
          {
              // endResponse false lets the request continue, so the return keeps later code from
              // running. sourceID is the only value that is URL-encoded.
              Response.Redirect("WebPage/Main/FacadeLogin.aspx?GUID=" + LoginGuid + "&TreeMode=" + funMode + "&OpenFunMode=" + openWinMode
          + "&GNID=" + gnid + "&SourceID=" + System.Web.HttpUtility.UrlEncode(sourceID) + "&PageName=" + PageName
          + "&ExecMode=" + execMode + "&OpenType=Browse", false);
              return;
          }
      }
      else
      {
          // A failed login is logged at Debug level with LoginCenter's message, and the response
          // ends with a redirect to default.aspx.
          NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
          logger.Debug(logincenter.errMsg);
          Response.Redirect("default.aspx", true);

      }



  }





  /// <summary>
  /// 核查用户与参数GUID，获取表中的参数
  /// </summary>
  private void DoCheckUserAndLogin(string pwd)
  {
    Guid g = Guid.NewGuid();
    string _guid = g.ToString();

    LoginCenter logincenter = new LoginCenter();
    string ip = Request.ServerVariables.Get("REMOTE_ADDR");
    if (ip == "::1")
    {
      ip = "127.0.0.1";
    }

    Token login = new Token(userID, pwd, ip);
      login.AppGuid = System.Guid.NewGuid().ToString();

     // Unlike the two-argument overload, a failed login here writes no redirect, and the method
     // simply returns.
     bool b= logincenter.Login(login);
     if (b)
     {
       userID = logincenter.Token.UserId;
       LoginPage(userID, _guid, "_self", funMode, openWinMode);
       WorkFlowAssistantDAO workFlowData = new WorkFlowAssistantDAO();
       // int.Parse throws if FunCode was missing or not numeric. Whether the workflow data has
       // rows decides whether the redirect includes the function parameters.
       DataSet dscess =workFlowData.GetSPHQData(int.Parse(gnid), sourceID);

       if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dscess))
       {
           LoginJump(userID, funMode, openWinMode);
           return;
       }

       Response.Redirect("WebPage/Main/FacadeLogin.aspx?GUID=" + LoginGuid + "&TreeMode=" + funMode + "&OpenFunMode=" + openWinMode
       + "&GNID=" + gnid + "&SourceID=" + System.Web.HttpUtility.UrlEncode(sourceID) + "&PageName=" + PageName
       +"&ExecMode="+execMode+"&OpenType=Browse", false);


     }
      
  }




  // 登录跳转
  private void LoginJump(string userID ,string funMode,string openWinMode)
  {
      try
      {
          // endResponse true ends the request after the redirect. Only TreeMode and OpenFunMode
          // are sent besides the GUID.
          Response.Redirect("WebPage/Main/FacadeLogin.aspx?GUID=" + LoginGuid + "&TreeMode=" + funMode + "&OpenFunMode=" + openWinMode, true);
      }
      catch (Exception ex)
      {
          NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
          logger.Debug(ex.Message);
          String errMsg = "转到主页失败！";
          // Quotes are stripped from the message so that it cannot break out of the JavaScript
          // string literal passed to alert.
          Response.Write("<script type='text/javascript'>alert('" + errMsg.Replace("'", "").Replace("\"", "") + "')</script>");
      }
  }
  
    //2011-11-11 移动要求登陆时不删除缓存，其他机器同个账号 的缓存不删除
    /// <summary>
    /// 主入口
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="strAppID"></param>
    /// <param name="sel_OpenPageMode"></param>
    /// <param name="sel_funTree"></param>
    /// <param name="sel_OpenFunMode"></param>
  public void LoginPage(string userID, string strAppID ,
    string sel_OpenPageMode, string sel_funTree, string sel_OpenFunMode)
  {

    // Issues a non-persistent forms authentication cookie for the user before any cache setup.
    FormsAuthentication.SetAuthCookie(userID, false);
    LoginUserSummaryInfoEntityCreator userinfoEntity = new LoginUserSummaryInfoEntityCreator(userID);

    userinfoEntityObj = userinfoEntity.InitUserInfo();
    // Application state is shared by all sessions, so these keys hold the most recent login's data
    // for this user ID.
    _context.Application.Set(userID + "Entity", userinfoEntityObj);
    _context.Application.Set("Post_" + userID, userinfoEntityObj.strPostCode);

    EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();
    clientDataCache.DataCacheContainer = _context.Application;
    EMCacheManage cm = new EMCacheManage();
    string ip = Request.ServerVariables.Get("REMOTE_ADDR");
    if (ip == "::1")
    {
      ip = "127.0.0.1";
    }
    //2011-11-11去掉UserID + "_" + ip;
    string strSessionID = strAppID;
    // Clears only the cache entries of this session ID, which is the new app GUID, before
    // reloading them.
    cm.DeleteCacheAll(clientDataCache, strSessionID);

    LoadCacheAll(userID, strAppID, clientDataCache, strSessionID);

   // Records the user as online and stores the app ID in a cookie named EMUSER- plus the user ID.
   EMOnlineUser.Add(userID, strAppID);
    EMCookieDisposer.SetCookie("EMUSER-" + userID, strAppID);

    // getGUID reads userinfoEntityObj, which is set above. Its result becomes LoginGuid for the
    // later redirects.
    string GUID=getGUID(userID, strAppID, clientDataCache);
    LoginGuid = GUID;

    EMUserLoginInfoBLL emUserLoginInfoObj = new EMUserLoginInfoBLL();
    DataSet dsEMSession = emUserLoginInfoObj.getEMSessionData(GUID);
    // If there is no session row for the GUID, the user is unregistered by IP and the login fails
    // with an exception.
    if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsEMSession))
    {
      //销户
      MinoLix.EMGeneral.EMGeneralSer generalSerObj = new MinoLix.EMGeneral.EMGeneralSer();
      generalSerObj.UnRegisterCurrentUserToServer(userID, ip);

      throw new Exception("您客户端的数据库和服务端的数据库挂接不一至,请修改后再登陆！");
    }

    // Reminder data is loaded last, and only after the session check has passed.
    LoadRemindCache(userID);
  }

  private void LoadCacheAll(string userID, string strAppID,   EMDataCache.EMClientDataCache clientDataCache, string strSessionID)
  {
      // Shared data is loaded first. Per-user data is then saved under names suffixed with the
      // session ID, for example Popedom plus the app GUID.
      clientDataCache.LoadAll();
      EMCacheManage cm = new EMCacheManage();
      string errmsg;

      clientDataCache.SavePersonalData<PopedomOperate>("Popedom" + strSessionID, cm.LoadPopedomOperate(userID), out errmsg);
      clientDataCache.SavePersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + strSessionID, cm.LoadSysEMPersonalityConfig(userID), out errmsg);
      clientDataCache.SavePersonalData<EMSearchPersonalityConfig>("EMSearchPersonalityConfig" + strSessionID, cm.LoadEMSearchPersonalityConfig(userID), out errmsg);

      // The UserInfo XML is built from userinfoEntityObj, so LoginPage must have set it first.
      clientDataCache.SavePeronalData("UserInfo" + strSessionID, LoadUserInfoToXML(userID, strAppID,language, strSessionID, ""),out errmsg);

      
  }

  private string getGUID(string userID, string strAppID, EMDataCache.EMClientDataCache clientDataCache)
  {
        // This local copy shadows the field. The search XML object gets the login language and
        // uses the app ID as its session ID too.
        string language = this.language;
      MinoLix.CreateSearchDataXml.EMGetSearchDataXml  createSearchObj=new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
      createSearchObj.CurrentUserInfoEntity = userinfoEntityObj;
      createSearchObj.AppID = strAppID;
      createSearchObj.Language = language;
      createSearchObj.LoadStyle = "";
      createSearchObj.SessionID = strAppID;
      createSearchObj.UserID = userID;
      createSearchObj.GridMode = "Dev";
      // LoginPage looks up the returned GUID with getEMSessionData.
      string GUID=createSearchObj.GetSearchXmlGuid(clientDataCache, "登录", language,"",0,"");

      return GUID;
  }


  /// <summary>
  /// 2011-10-26 处理工作提醒
  /// </summary>
  /// <param name="UserId"></param>
  private void LoadRemindCache(string UserId)
  {
      RemindService_SerWrap wrapObj = new RemindService_SerWrap();

      // Both reminder keys are cleared, but only the work key is set again below.
      _context.Application.Remove(UserId + "-work");
      _context.Application.Remove(UserId + "-notify");

      DataSet ds = new DataSet();
      string ret, errMsg;
      // Only the notify reminder type is requested. If the call fails, ds stays an empty DataSet,
      // so the work key always exists after this method.
      bool OK = wrapObj.GetWorkRemind("notify", out ret, out errMsg);
      if (OK)
      {
          ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ret);

      }
      _context.Application.Set(UserId + "-work", ds);
  }
  public string LoadUserInfoToXML(string UserID, string _AppID,string _language, string _SessionID, string _LoadStyle)
  {
    //计算当前用户所属的上级部门，生成机构树用

	 string strDeptCode = userinfoEntityObj.strDeptCode;
    string strUpDeptCode = userinfoEntityObj.strUpDeptCode;
    string strUpUserCode = userinfoEntityObj.strUpUserCode;
    string strAManageDeptCode = userinfoEntityObj.strAManageDeptCode;
    string strPostCode = userinfoEntityObj.strPostCode;
    string AppID = _AppID;
    string language =_language;
    string SessionID=_SessionID;
    string LoadStyle = _LoadStyle;


    //先保留每个用户的数据到UserInfo下的AppID中
    XmlDocument oDoc = new XmlDocument();
    // DocumentElement is used right after this, so the helper must leave a root element for
    // UserInfo to be appended under.
    XmlOperator.CreateUtf8XmlDeclaration(oDoc);

    // Elements are added in a fixed order: department, user, upper department, upper user,
    // position, app, grid style, language, session and managed department.
    XmlElement childRoot = oDoc.CreateElement(@"UserInfo");
    oDoc.DocumentElement.AppendChild(childRoot);

    XmlOperator.AddXmlElement(oDoc, childRoot, "DeptCode", strDeptCode);
    XmlOperator.AddXmlElement(oDoc, childRoot, "CurrentUser", UserID);
    XmlOperator.AddXmlElement(oDoc, childRoot, "UpDeptCode", strUpDeptCode);
    XmlOperator.AddXmlElement(oDoc, childRoot, "UpUserCode", strUpUserCode);
    XmlOperator.AddXmlElement(oDoc, childRoot, "PositionID", strPostCode);
    XmlOperator.AddXmlElement(oDoc, childRoot, "AppID", AppID);
    XmlOperator.AddXmlElement(oDoc, childRoot, "LoadGridStyle", LoadStyle);
    XmlOperator.AddXmlElement(oDoc, childRoot, "Language", language);
    XmlOperator.AddXmlElement(oDoc, childRoot, "SessionID", SessionID);
    XmlOperator.AddXmlElement(oDoc, childRoot, "UserManagerialdepartID", strAManageDeptCode);

  
    // Returns the whole document, declaration included, as text.
    return oDoc.OuterXml;
  }
}
