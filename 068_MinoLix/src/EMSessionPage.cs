using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.EMSession;
using MinoLix.EMGeneral;
using System.Xml;

    /// <summary>
    /// the page session base class
    /// </summary>
    public class EMSessionPage : EMBasePage
    {
        #region 变量
        //GUID正在使用页面的ID
        private String _GUID;
        private PopedomInfo emPopedomInfo;
        private ModuleInfo emModuelInfo;
        private SearchConditionInfo emSearchCondition;
        private OrderConditionInfo emOrderCondition;
        private EMSessionBaseInfo emsessionbaseinfo;
        private XmlDocument _SessionXml;
        protected string TempdirPath;
        public string dataHtmlGrid;
        #endregion

        /// <summary>
        /// page id
        /// </summary>
        public String GUID
        {
            get { return this._GUID; }
            set { this._GUID = value; }
        }
        /// <summary>
        /// Page PopedomControl
        /// </summary>
        public PopedomInfo EMPopedomInfo
        {
            get { return emPopedomInfo; }
            set { emPopedomInfo = value; }
        }

        /// <summary>
        /// Page ModuelControl
        /// </summary>
        public ModuleInfo EMModuleInfo
        {
            get { return emModuelInfo; }
            set { emModuelInfo = value; }
        }

        /// <summary>
        /// 主模块: the session of the module the page was opened with (EMModuleMain.EMModuleInfo)
        /// </summary>
        public EMSessionPage EMModuleMain
        {
            get { return this; }
        }

        /// <summary>
        /// When from Search to get the Seach parameter.
        /// </summary>
        public SearchConditionInfo EMSearchCondition
        {
            get { return emSearchCondition; }
            set { emSearchCondition = value; }
        }
        public OrderConditionInfo EMOrderCondition
        {
            get { return emOrderCondition; }
            set { emOrderCondition = value; }
        }

        public EMSessionBaseInfo EMSessionBaseInfo
        {
            get { return emsessionbaseinfo; }
            set { emsessionbaseinfo = value; }
        }
        

        /// <summary>
        /// emSessionXml
        /// </summary>
        public XmlDocument SessionXml
        {
            get { return _SessionXml; }
            set { _SessionXml = value; }
        }

        #region 生命周期
        /// <summary>
        /// get and initiate the Session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected new void Page_Load(object sender, EventArgs e)
        {
            this._GUID = Request.QueryString["GUID"];
            ObtainEMSession(this._GUID);
            string emsessionid = null;
            if (EMSessionBaseInfo != null)
            {
            // This value is overwritten a few lines below with the SessionID.
            EMSessionID = EMSessionBaseInfo.AppID;
            emsessionid = EMSessionBaseInfo.SessionID;

            //设置所需用到的公共参数
            AppID = EMSessionBaseInfo.AppID;
            Language = EMSessionBaseInfo.Language;
            // If the session XML was empty, EMSessionBaseInfo is null, the reads above are
            // skipped, and the base load rejects the empty user.
            UserID = emsessionbaseinfo.CurrentUserID ;
            }
            else
            {
                UserID = string.Empty;
            }

            string webPath = HttpRuntime.AppDomainAppVirtualPath;
            // The base load sets this again, so this assignment has no lasting effect.
            strErrPageUrl = webPath + "/WebPage/ErrorMsg.aspx";
            EMSessionID = emsessionid;
            base.Page_Load(sender, e);

        }
        /// <summary>
        /// get the session from database by id
        /// </summary>
        /// <param name="GUID"></param>
        private void ObtainEMSession(string GUID)
        {
            
            EMGeneralSer generalSer = new EMGeneralSer();
            string emSessionXml = string.Empty;
            string errorMsg = string.Empty;
            // errorMsg is not checked, so a failed read shows up only as an empty or unchanged
            // session XML.
            generalSer.ReadEMSessionXML(GUID, out errorMsg, out emSessionXml);
            EMSessionMessage(emSessionXml);
        }
        /// <summary>
        /// get the information of Session
        /// </summary>
        /// <param name="emSessionXml"></param>
        private void EMSessionMessage(string emSessionXml)
        {
            // An empty XML string leaves every session field null. A null string would instead
            // reach LoadXml and throw.
            if (emSessionXml == "")
            {
                return;
            }
            XmlDocument tempsessionxml = new XmlDocument();
            tempsessionxml.LoadXml(emSessionXml);
            SessionXml = tempsessionxml;
            //实体化信息
            EMModuleInfo = new ModuleInfo(tempsessionxml);
            EMPopedomInfo = new PopedomInfo(tempsessionxml);
            EMSessionBaseInfo = new MinoLix.EMSession.EMSessionBaseInfo(tempsessionxml);
            XmlNode emSearchConditionDoc = tempsessionxml.SelectSingleNode("//XmlConditionGroup");
            // Search and order conditions are optional and stay null when their groups are missing
            // from the session XML.
            if (emSearchConditionDoc != null)
            {
                EMSearchCondition = new SearchConditionInfo(tempsessionxml);
            }
            XmlNode emOrderConditionDoc = tempsessionxml.SelectSingleNode("//XMLOrderConditionGroup");
            if (emOrderConditionDoc != null)
            {
                EMOrderCondition = new OrderConditionInfo(tempsessionxml);
            }

        }
        #endregion
        public EMSessionPage()
        {
            // The path is built from the application root, which ends with a backslash, so no
            // separator is added before "WebPage".
            TempdirPath = HttpRuntime.AppDomainAppPath + "WebPage\\DocComPares\\DocTemp";
            dataHtmlGrid = string.Empty;
        }
    }
