/*
 * Login page code-behind. On the first GET it sets the page title, loads the edition, translation
 * and connection settings, and may log the user in automatically by request header or by Windows
 * identity, depending on the FirstLoginType setting. Otherwise the user submits the form, which
 * checks an optional captcha against the session and then calls LoginCenter.LoginFromContract.
 * Every login path builds a Token with a fresh GUID as AppGuid and the client IP, mapping IPv6
 * loopback to 127.0.0.1. Each successful path ends in LoginJump, which registers the session
 * through LoginPage and sends the browser to the main page with LoginGuid.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NLog;
using DevExpress.Web;
using DevExpress.Data;
using MinoLix.LoginLogic;

using MinoLix.Javascript;

public partial class _Default : MinoLix.EMContractDll.EMContractSOABasePage
{
    /// <summary>
    /// Used here only for the edition lookup on the first load.
    /// </summary>
    private MinoLix.EMGeneral.EMGeneralSer DBSer = new MinoLix.EMGeneral.EMGeneralSer();
    /// <summary>
    /// Shared adapter; Page_Load points its Initiator at this request's Response before any alert
    /// is written through it.
    /// </summary>
    private JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
    #region Public Properties
    /// <summary>
    /// Hides the inherited Profile with a DefaultProfile-typed view by casting Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing CompanyTitle key gives an empty string, which the next line replaces with the
        // default title.
        string titleName = EMWebCommonTool.GetWebconfigKeyObj("CompanyTitle") == null ? "" : EMWebCommonTool.GetWebconfigKeyObj("CompanyTitle").ToString();
        titleName = titleName == "" ? "示例办公平台" : titleName;
        this.Page.Title = titleName;
        this.js.Initiator = this.Response;

        ConfigurationManager.AppSettings["DisplayLanguage"].ToString().ToLower();
        
        // Initialisation and automatic login run only on the first request, not on postbacks such
        // as the login button click.
        if (!Page.IsPostBack)
        {
            try
            {
                string strErrMsg;
                DBSer.GetSoftEdition(out strErrMsg);
                MinoLix.Translate.TranslateVer.GetCurrentTranslateVer();
                InitDBConnStr();
                // Values other than SSOLogin and AD fall to the default branch, leaving the manual
                // login form in place.
                string strFirstLoginType = WebconfigKeyObj("FirstLoginType").EMToString();
                switch (strFirstLoginType)
                {
                    case "SSOLogin":
                        SSOLogin();
                        break;
                    case "AD":
                        AdLogin();
                        break;
                    default: break;
                }
            }
            catch (Exception ce)
            {
                // Any failure in the block is logged at debug level and shown as one generic
                // alert; the captcha row setting below still runs.
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Debug(ce.ToString());
                js.Alert("连接服务器失败，请与管理员联系！");
            }

            // The comparison ignores case, so "True" also shows the captcha row.
            if (System.Configuration.ConfigurationManager.AppSettings["ShowCheckedCode"].ToString().ToLower() == "true")
            {
                trcheck.Visible = true;
            }
            else
            {
                trcheck.Visible = false;
            }
        }
    }

    private void SSOLogin()
    {
        // Without a non-empty header the method returns silently and the manual form stays.
        if (Request.Headers["HTTP_OBLIX_NAME"] != null && !string.IsNullOrEmpty(Request.Headers["HTTP_OBLIX_NAME"].ToString()))
        {
            string username = Request.Headers["HTTP_OBLIX_NAME"].ToString();
            // No password is set; the identity comes from the header value alone.
            MinoLix.LoginLogic.Token token = new MinoLix.LoginLogic.Token("");
            token.UserId = username;
            string strIPAddress = Request.ServerVariables.Get("REMOTE_ADDR");
            // The same loopback mapping is repeated in all three login paths.
            if (strIPAddress == "::1")
                strIPAddress = "127.0.0.1";
            token.IPAddress = strIPAddress;
            token.AppGuid = Guid.NewGuid().ToString();
            MinoLix.LoginLogic.LoginCenter ec = new MinoLix.LoginLogic.LoginCenter();

            if (ec.Login(token))
            {
                LoginJump(token.UserId, token.AppGuid);
            }
            else
            {
                Logger logger = LogManager.GetCurrentClassLogger();
                logger.Debug(ec.errMsg);
                js.Alert("登录验证失败！");
            }
        }
    }
    /// <summary>
    /// 登录系统操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_Login_ServerClick(object sender, EventArgs e)
    {
        //检查验证码
        if (System.Configuration.ConfigurationManager.AppSettings["ShowCheckedCode"].ToString().ToLower() == "true")
        {
            // An empty captcha stops the login before any credentials are read.
            if (string.IsNullOrEmpty(this.txtchecked.Value))
            {
                js.Alert("验证码不能为空,请填写!");
                return;
            }
            else if (string.Compare(Session["CheckCode"] as string, txtchecked.Value, false) != 0)
            {
                // The comparison is case-sensitive, and a missing session value (null) compares
                // unequal to any non-empty input.
                js.Alert("验证码错误，请输入正确的验证码。");
                return;
            }
        }
        else
        {

            // Keeps the captcha row hidden when the setting is off.
            trcheck.Visible = false;
        }

        string strIPAddress = Request.ServerVariables.Get("REMOTE_ADDR");
        if (strIPAddress == "::1")
            strIPAddress = "127.0.0.1";
        string strUser = txtUser.Value;
        string strPwdmd5 = txtpwdmd5.Value;
        // The password field is emptied after reading, so the re-rendered form does not carry it
        // back.
        txtpwdmd5.Value = "";
        
        string appID = Guid.NewGuid().ToString();
        MinoLix.LoginLogic.LoginCenter ec = new MinoLix.LoginLogic.LoginCenter();
        MinoLix.LoginLogic.Token token = new MinoLix.LoginLogic.Token(strUser, strPwdmd5, strIPAddress);
        token.AppGuid = appID;
        // ComputerName is filled with the IP address, not a host name.
        token.ComputerName = strIPAddress;
        if (ec.LoginFromContract(token))
        {
            // The ID is taken from the login center's token after login, not from the typed user
            // name.
            string userID = ec.Token.UserId;

            LoginJump(userID, appID);
        }
        else
        {
            // On failure the login center's own message is shown to the user.
            js.Alert(ec.errMsg);
        }
    }

    private object WebconfigKeyObj(string strkeyname)
    {
        // Returns the raw setting or null; a null result is logged at debug level.
        object vKeyName = ConfigurationManager.AppSettings[strkeyname];
        if (vKeyName == null)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug("webconfig中没有配置" + strkeyname);
        }
        return vKeyName;
    }

    private void AdLogin()
    {
        // Windows identity of the request, resolved to a user number below via
        // GetUserIDFromclientName.
        string sClientName = Request.LogonUserIdentity.Name;
        string sClientIPAddress = Request.ServerVariables.Get("REMOTE_ADDR");
        if (sClientIPAddress == "::1")
            sClientIPAddress = "127.0.0.1";

        object oDomianAddress = ConfigurationManager.AppSettings["DomianAddress"];

        // A missing or blank DomianAddress skips the AD login without any message.
        if (oDomianAddress == null)
        {
            return;
        }
        string sDomianAddress = ConfigurationManager.AppSettings["DomianAddress"].ToString();
        if (string.IsNullOrWhiteSpace(sDomianAddress))
        {
            return;
        }

        MinoLix.LoginLogic.Token tokenad = new MinoLix.LoginLogic.Token("");
        tokenad.DomainAddress = sDomianAddress;
        tokenad.IPAddress = sClientIPAddress;
        string strUserNo = GetUserIDFromclientName(sClientName);
        // An empty ID, from no match or from a failed lookup, ends the AD attempt quietly.
        if (string.IsNullOrWhiteSpace(strUserNo))
        {
            return;
        }
        tokenad.UserId = strUserNo;
        tokenad.AppGuid = Guid.NewGuid().ToString();
        MinoLix.LoginLogic.LoginCenter ec = new MinoLix.LoginLogic.LoginCenter();
        if (ec.Login(tokenad))
        {
            LoginJump(strUserNo, tokenad.AppGuid);
        }
        else
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug(ec.errMsg);
            js.Alert("登录验证失败！");
        }

    }

    /// <summary>
    /// Common end point of the header, AD and form login paths.
    /// </summary>
    private void LoginJump(string userID, string strAppID)
    {
        try
        {
            // The selected language is stored before LoginPage is called with the other selector
            // values.
            Language = sel_Ch.Value;
            LoginPage(userID, strAppID, sel_OpenPageMode.Value, sel_funTree.Value,sel_OpenFunMode.Value);

            // LoginGuid is read after LoginPage and passed to the main page as the GUID query
            // value.
            string strGUID = LoginGuid;
            // "_self" redirects in the same window; any other mode opens a new window for IE and
            // redirects for other browsers.
            if (sel_OpenPageMode.Value == "_self")
                Response.Redirect("WebPage/Main/FacadeLogin.aspx?GUID=" + strGUID + "&TreeMode=" + sel_funTree.Value + "&OpenFunMode=" + sel_OpenFunMode.Value, true);
            else
            {
                HttpBrowserCapabilities bc = Request.Browser;
                // 目前只需要判断是否是IE
                if (bc.Browser == "IE")
                {
                    // For IE, the script opens the main page in a bare window and then closes the
                    // login window; clearing opener and reopening as _self lets window.close
                    // succeed.
                    Response.Write("<script>" +
                    //打开窗口
                        "window.opener=null;window.open('WebPage/Main/FacadeLogin.aspx?GUID=" + strGUID + "&TreeMode=" + sel_funTree.Value + "&OpenFunMode=" + sel_OpenFunMode.Value + "','','toolbar=no,menubar=no,scrollbars=no,resizable=no,location=no,status=no');" +

                    //关闭当前窗口 （两行一起才能关掉窗口）
                        "window.opener=null;window.open(\"\",\"_self\",\"\");window.close();" +

                        "</script>");
                }
                else { Response.Redirect("WebPage/Main/FacadeLogin.aspx?GUID=" + strGUID + "&TreeMode=" + sel_funTree.Value + "&OpenFunMode=" + sel_OpenFunMode.Value, true); }
                js.Close();
            }
        }
        catch (Exception e)
        {
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug(e.Message);
            js.Alert("转到主页失败！");
        }
    }


    /// <summary>
    /// Returns an empty string when no ID is found or the lookup throws.
    /// </summary>
    private string GetUserIDFromclientName(string clientName)
    {
        string userID = string.Empty;
        try
        {
            MinoLix.frameworkCommon.DAL.ADLoginDAL ADL = new MinoLix.frameworkCommon.DAL.ADLoginDAL();
            // The ID arrives through the out parameter; if the call throws, userID keeps its empty
            // value.
            ADL.GetUserIDAccordclientName(clientName, out userID);
        }
        catch (Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex.ToString());
            // The alert tells the user the AD lookup failed, while AdLogin sees only an empty ID.
            js.Alert("AD登录获取用户编号失败");
        }

        return userID;
    }
}
