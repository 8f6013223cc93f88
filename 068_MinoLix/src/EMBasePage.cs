/*
 * Base page that, on load, reads the page size from an XML query parameter and checks the current
 * user against the online-user record and a matching cookie. A valid user gets a client script
 * block with URL helpers and the configured decimal accuracy; anyone else is sent to the error
 * page. UserID has to be set before Page_Load runs, because the user check reads it and nothing
 * here assigns it. Shared lookup data, including the UI language set used by the two language
 * lookups, comes from a client data cache kept in Application state. The connection string is
 * cached per AppDomain and copied into the page at the end of loading.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NLog;
using Mirono.DEO.Typed;
using MinoLix.UrlUtil;
using MinoLix.EMData;
using MinoLix.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
 
   /// <summary>
   /// UI页面基类
   /// 所有需要使用分布导航的页面都应集成这个类
   /// </summary>
   public class EMBasePage : System.Web.UI.Page
    {
        #region 成员变量
        private String _emSessionID;
        private MinoLix.UrlUtil.UrlParamTransition _urlPara;
        //默认Language的值
        private String strLanguage = "Chinese";

        private String _appID;
        private String _UserCode;
        private DevStyle devStyles;
        private EntitySet<MinoLix.EMData.EMUILanguage> _uiLanguageEntitySet;

        //The width of page, from parameter
        private int _PageWidth;
        //The Height of page, from parameter
        private int _pageHeight;
        private String dbconnstr;
        public string strErrPageUrl="";
        /// <summary>
        /// One service instance per page object, used only by getCurrentUserInfo to fetch the
        /// logged-in user's data.
        /// </summary>
        private MinoLix.MainPage.EMMainPageService Mainser = new MinoLix.MainPage.EMMainPageService();
        /// <summary>
        /// Created anew on every load, but its storage is the application-wide Application state,
        /// so the cached tables it returns are shared by all requests.
        /// </summary>
        private EMDataCache.EMClientDataCache clientDataCache;

        #endregion
        public Logger Logger
        {
            get
            {
               // Looked up on every access rather than stored, so each Debug call asks NLog's
               // LogManager for the logger again.
               return NLog.LogManager.GetCurrentClassLogger();
            }

        }
        /// <summary>
        /// emSession ID
        /// </summary>
        public String EMSessionID
        {
            get { return _emSessionID; }
            set { _emSessionID = value; }
        }

        /// <summary>
        /// XmlParam Url parameter in XML
        /// </summary>
        public MinoLix.UrlUtil.UrlParamTransition  XmlParam
        {
           
            get { return _urlPara; }
            set { _urlPara = value; }
        }

        /// <summary>
        /// 语言
        /// </summary>
        public String Language
        {
            get { return strLanguage; }
            set { strLanguage = value; }
        }

        /// <summary>
        /// 应用ID
        /// </summary>
        public String AppID
        {
            get { return _appID; }
            set { _appID = value; }
        }
        /// <summary>
        /// 当前登录用户Code
        /// </summary>
        public String UserID
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }
        /// <summary>
        /// 页面设置
        /// </summary>
        public DevStyle DevStyles
        {
            get { 
                // Created lazily, so the getter never returns null unless null was assigned
                // through the setter.
                if(devStyles==null)
                {
                  devStyles=new DevStyle();
                 }
             return devStyles; }
            set { devStyles = value; }
        }

        /// <summary>
        /// Storage UI language, Used to get constant object UI language
        /// </summary>
        public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> UILanguageEntity
        {
            get { return _uiLanguageEntitySet; }
            set { _uiLanguageEntitySet = value; }
        }

        /// <summary>
        /// The width of page
        /// </summary>
        public int PageWidth
        {
            get { return _PageWidth; }
            set { _PageWidth = value; }
        }

        /// <summary>
        /// The Height of page
        /// </summary>
        public int PageHeight
        {
            get { return _pageHeight; }
            set { _pageHeight = value; }
        }
        /// <summary>
        /// dbconnstr
        /// </summary>
        public string DBConnStr
        {
            get { return dbconnstr; }
            set { dbconnstr = value; }
        }


        #region 生命周期
        /// <summary>
        /// 生命周期: 页面加载 主要：获取尺寸信息 获取用户信息 获取用户对应的UI多语言信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string xml = Request.QueryString["XmlParam"];
            if (!string.IsNullOrEmpty(xml))
            {
                XmlParam = new MinoLix.UrlUtil.UrlParamTransition(xml);
                if (XmlParam.Contains("Height"))
                {
                    string strHeight = XmlParam.GetParamValue("Height");
                    if (!String.IsNullOrEmpty(strHeight))
                    {
                        // Height may carry a fraction: "600.6" gives 601, and because Math.Round
                        // rounds halves to even, "600.5" gives 600.
                        _pageHeight = Convert.ToInt32(Math.Round(Double.Parse(strHeight)));
                    }
                }
                if (XmlParam.Contains("Width"))
                {
                    string strWidth = XmlParam.GetParamValue("Width");
                    if (!String.IsNullOrEmpty(strWidth))
                    {
                        // Width, unlike height, must be whole-number text; "600.5" or any
                        // non-numeric text makes Int32.Parse throw.
                        _PageWidth = Int32.Parse(strWidth);
                    }
                }
            }
            string webPath = HttpRuntime.AppDomainAppVirtualPath;
            // The error page is built from the application's virtual path without its trailing
            // slash, so a site at the root gives "/WebPage/ErrorMsg.aspx".
            strErrPageUrl = webPath.TrimEnd('/') + "/WebPage/ErrorMsg.aspx";
           
            clientDataCache = new EMDataCache.EMClientDataCache();
            clientDataCache.DataCacheContainer = Application;
             
            
            // Only a user whose online record and cookie match gets the language set and the
            // client script; otherwise the request is redirected.
            if ( checkUser())
            {
                this.UILanguageEntity = clientDataCache.EMUILanguage;
                #region 页面初始化
                System.Text.StringBuilder script = new System.Text.StringBuilder();
                script.Append("var pubdata=");
                script.Append("{");
                // The virtual path is written verbatim between double quotes, so the client sees
                // the same value the error page URL was built from.
                script.Append("    Path\t: \"" + webPath + "\"");
                
                script.Append("};");
                script.Append("function GetUrl(FilePath)");
                script.Append("{");
             
                script.Append("var strVirtualPath=location.host+pubdata.Path;");
                script.Append("if(strVirtualPath==\"/\")");
                script.Append("strVirtualPath=\"\";");
                script.Append(" var sUrl = location.protocol + \"//\"+strVirtualPath+\"/WebPage/\"+FilePath;");
                script.Append("  RegisterUrl(sUrl);return sUrl;");
                script.Append("};");
                // Assumes the cached global configuration holds a record with ID 1; its
                // DecimalAccuracy becomes the client-side MaxMoneyNumeric global.
                MinoLix.EMData.SysEMGlobalConfig Emconfig = clientDataCache.SysEMGlobalConfig.FindFirst("ID", 1);
                script.Append("MaxMoneyNumeric = " + Emconfig.DecimalAccuracy + ";");
                script.Append("function GetWorkFlowUrl(FilePath)");
                script.Append("{");
                // GetWorkFlowUrl builds the same kind of absolute URL under "/WorkFlow/WorkFlow/"
                // and, unlike GetUrl, does not call RegisterUrl.
                script.Append("    return location.protocol + \"//\"+location.host+pubdata.Path+\"/WorkFlow/WorkFlow/\"+FilePath;");
                script.Append("}");
                script.Append("function ButtonCss(obj, style) {");
                script.Append("$(obj).attr(\"class\", style);");
                script.Append("}");

                // Writes an access log entry for this request only when the configuration's
                // AutoUnLineDate is positive.
                log(Emconfig);

                // The block already carries its own script tags, so the helper registers it
                // without letting ASP.NET add them again.
                ClientScriptBlockRegister("FunPathscript", "<script style=\"height:0px;\" type=\"text/javascript\" language=\"javascript\">" + script.ToString() + "</script>");
                #endregion
            }
            else
            {
                Logger.Debug("非法用户");
                // Response.Redirect with only a URL ends the response, so InitDBConnStr below is
                // reached only by a valid user.
                Response.Redirect(strErrPageUrl);
            }
            InitDBConnStr(); //登录成功后再执行，不然进入错误页后还要做登录的SESSION操作
        }
        private void InitDBConnStr()
        {
            // The string is read once per AppDomain and kept there, and every request reads it
            // back into the dbconnstr field.
            if (System.AppDomain.CurrentDomain.GetData("DBConnStr") == null)
            {
                System.AppDomain.CurrentDomain.SetData("DBConnStr", System.Configuration.ConfigurationManager.AppSettings["DBConnStr"]);
            }
            // If the setting is absent, null is stored, the check above re-reads the configuration
            // on every request, and Convert.ToString turns the null into an empty string.
            dbconnstr = Convert.ToString(System.AppDomain.CurrentDomain.GetData("DBConnStr"));
        }
        private void log(MinoLix.EMData.SysEMGlobalConfig config)
        {
            if (config.AutoUnLineDate > 0)
            {
                EMLogBLL logBll = new EMLogBLL();
                logBll.AddLog(Request.Url.ToString(), UserID);
            }
        }
        public void ClientScriptBlockRegister(string Key, string ContentScript)
        {
            if (!Page.ClientScript.IsClientScriptBlockRegistered(Key))
            {
                // Registered under typeof(string) plus the key; a second call with a key already
                // registered is ignored, so the first content wins.
                Page.ClientScript.RegisterClientScriptBlock(typeof(string), Key, ContentScript, false);
            }
        }
        #endregion

        /// <summary>
        /// 校验是否是合法用户
        /// </summary>
        private bool checkUser()
        {
            // Valid only when the online-user store and the "EMUSER-" cookie for the same user
            // both return non-empty values that are exactly equal; with an empty UserID the cookie
            // name is just "EMUSER-".
            bool isValid = false;

            //在线用户验证
            string onlineUser = EMOnlineUser.Get(UserID);
            //Cooike验证
            string userSes=Convert.ToString( EMCookieDisposer.GetCooike("EMUSER-" + UserID));
            if (!String.IsNullOrEmpty(userSes) && !String.IsNullOrEmpty(onlineUser))
            {
                if (userSes == onlineUser)
                {
                    isValid = true;
                }
            }
            return isValid;
        }

        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <param name="strUserID"></param>
        /// <returns></returns>
        private DataSet getCurrentUserInfo(string strUserID)
        {
            DataSet currentUserDataSet = new DataSet();
            //读取解析用户登录的数据
            string remoteAddress = Request.ServerVariables["REMOTE_ADDR"].ToString();
            if (remoteAddress == "::1")
            {
                remoteAddress = "127.0.0.1";
            }

            string strUserinfo;
            string strErrMsg ;
            // On failure the error text is only logged, and the caller receives the empty DataSet
            // created at the start rather than null.
            bool isSucess=Mainser.GetCurrentLoginUserInfo(strUserID,out strUserinfo, out strErrMsg);
            if (isSucess)
            {
                //解析用户数据
                currentUserDataSet = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strUserinfo);
            }
            else
                Logger.Debug( strErrMsg);
            return currentUserDataSet;
        }
        /// <summary>
        /// 通过ID获取语言包中的值
        /// </summary>
        /// <param name="iID"></param>
        public void GetEMLanguage(int iID, out string  strCaption, out string strTitle)
        {

            // Without a loaded language set both outputs become empty strings, so callers always
            // receive non-null text.
            if (this.UILanguageEntity != null)
            {
                EMLanguageManage EMLanM = new EMLanguageManage(Language,this.UILanguageEntity);
                EMLanM.getLanguage(iID, out  strCaption, out  strTitle);
                EMLanM = null;
            }
            else
            {
               strTitle ="";
               strCaption = "";

            }
        }
        public void GetEMLanguageRef(int iID,ref string strCaption, ref string strTitle)
        {

            // Unlike GetEMLanguage, this leaves the caller's caption and title untouched when no
            // language set is loaded, so they keep whatever defaults were passed in.
            if (this.UILanguageEntity != null)
            {
                EMLanguageManage EMLanM = new EMLanguageManage(Language,this.UILanguageEntity);
                EMLanM.getLanguageref(iID,ref  strCaption, ref strTitle);
                EMLanM = null;
            }
        }
    }
