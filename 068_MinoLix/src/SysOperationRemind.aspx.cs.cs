/*
 * Builds a tabbed reminder page from the system remind list and shows only the functions the user
 * holds a right on. Page_Load points the cache at Application and the script adapter at Response,
 * and creates a language manager. On the first request it then reads the page size and loads the
 * cached PopedomOperate set for this session. It either shows a no-permission message or calls
 * CreateJQUITabs and GetBeginDate and writes strContractXml into div_tabs. CreateTabPage builds
 * the same filtered list as object-literal text. ControlCaption fills the localized captions after
 * either builder reads the list successfully.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.BaseBusiness;
using System.Collections.Generic;

using DevExpress.XtraCharts;
using DevExpress.Web;
using System.Web.Services;
using MinoLix.EMRemind;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using EMDataCache;
using Mirono.DEO.Typed;

public class WebPage_Remind_SysOperationRemind : EMSessionPage
{

    #region 初始化参数

    /// <summary>
    /// Tab markup or object-literal text built by the tab builders and written to div_tabs; it
    /// stays empty if the remind list cannot be read.
    /// </summary>
    public string strContractXml = "";
    public string strLanguage = "";
    public string strUserCode = "";
    public string strGUID = "";
    public string strLinkGNID = "";
    public string strbtnFristPageTitle = "";
    public string strbtnPrevPageTitle = "";
    public string strbtnNextPageTitle = "";
    public string strbtnLastPageTitle = "";
    public string strTQDate = "";
    public string strRefDataCaption = "";
    public string strRefDataTitle = "";
    public string strsettingCaption = "";
    public string strsettingTitle = "";
    public string strKeyField = "";
    /// <summary>
    /// Days of advance reminder; stays 7 unless the user's personality config gives another number.
    /// </summary>
    public string txtBeginDate = "7";
    public string strTabXml = "";
    public string strOutput = "输出数据";
    public string strConfig = "配置网格字段";

    #endregion
    /// <summary>
    /// Cache of per-session data; Page_Load sets its container to Application before any load.
    /// </summary>
    private EMClientDataCache clientDataCache = new EMClientDataCache();
    private EMLanguageManage lang;
    /// <summary>
    /// Shared adapter instance; its Initiator is set to this request's Response on every load.
    /// </summary>
    private MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    public int iPageHeight;
    public int iPageWidth;
    protected HtmlHead Head1;
    protected HtmlInputHidden txtAppID;
    protected HtmlInputHidden txtSessionId;
    protected HtmlGenericControl div_tabs;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // These are set before base.Page_Load runs and before any cache lookup or language call
        // below.
        clientDataCache.DataCacheContainer = Application;
        js.Initiator = Response;
        lang = new EMLanguageManage(Language, this.UILanguageEntity);
        base.Page_Load(sender, e);

        this.txtAppID.Value = EMSessionBaseInfo.AppID;
        // On postbacks only txtAppID is set; the tab markup is built on the first request only.
        if (!this.Page.IsPostBack)
        {
            strGUID = GUID;
            strLanguage = Language;
            strUserCode = EMSessionBaseInfo.CurrentUserID;

            iPageHeight = int.Parse(this.XmlParam.GetParamValue("Height"));
            // Width loses 108; int.Parse throws if Height or Width is missing or not an integer.
            iPageWidth = int.Parse(this.XmlParam.GetParamValue("Width")) - 108;
            //2015-6-21添加判断该用户是否有功能权限

            EntitySet<PopedomOperate> OPopeDom;
            // Rights are read from the cache under "Popedom" plus the session id. A null set gives
            // the user the message from language id 1099 and no tabs.
            clientDataCache.LoadPersonalData<PopedomOperate>("Popedom" + this.EMSessionID, out OPopeDom);      
            this.txtSessionId.Value = this.EMSessionID;
            string strPopedom = "您没有权限访问!";
            this.lang.getLanguageref(1099, ref strPopedom, ref strPopedom);
            if (OPopeDom == null)
            {
                div_tabs.InnerHtml = strPopedom;
                return;
            }
            CreateJQUITabs(OPopeDom);
            GetBeginDate();
            div_tabs.InnerHtml = strContractXml;
        }
    }
    /// <summary>
    /// 获取提前提醒的天数
    /// </summary>
    private void GetBeginDate() 
    {
        EntitySet<SysEMPersonalityConfig> oSysEMPersonalityConfig;
        clientDataCache.LoadPersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + this.EMSessionID, out oSysEMPersonalityConfig);
        if (oSysEMPersonalityConfig != null)
        {
            // The first config row whose UserID is the current user supplies the advance days;
            // with no set or no such row the default stays.
            SysEMPersonalityConfig item1 = oSysEMPersonalityConfig.FindFirst("UserID", this.EMSessionBaseInfo.CurrentUserID);
            if (item1 != null)
            {
                this.txtBeginDate = item1.DefaultRemindAheadDateNumber.ToString();
            }
        }
    }
    /// <summary>
    /// 创建TAB页
    /// </summary>
    /// <param name="sb"></param>
    /// <param name="oPopeDom"></param>
    private void CreateTabPage(StringBuilder sb, EntitySet<PopedomOperate> oPopeDom)
    {
        string xmlTabContent = "";
        EMRemindServer toDoList = new EMRemindServer();
        string strError = "";
        bool isSucess = toDoList.GetEMSysRemind(out xmlTabContent, out strError);
        if (isSucess)
        {
            DataSet dsTabContent = OperateDataSet.ToDataSet(xmlTabContent);
            DataRowCollection drcTab = dsTabContent.Tables[0].Rows;
            int a = 0;
            for (int i = 0; i < drcTab.Count; i++)
            {
                // A row is included when a right exists whose FunctionID is the row's EMGNID and
                // at least one of the six flags is true; EMGNID must parse as an int.
                PopedomOperate oPopedom1 = oPopeDom.FindFirst("FunctionID", int.Parse(drcTab[i]["EMGNID"].ToString()));
                if (oPopedom1 != null)
                {
                    if (oPopedom1.Add == true || oPopedom1.Modify == true || oPopedom1.Browse == true || oPopedom1.Complement == true || oPopedom1.Delete == true || oPopedom1.Output == true)
                    {
                        sb.Append("{");
                        // The title is read from the column named by the current language code, so
                        // strLanguage must already be set.
                        sb.Append("title: '" + drcTab[i][strLanguage].ToString() + "',");
                        sb.Append("caption: '" + drcTab[i]["EMCaption"].ToString() + "',");
                        sb.Append("ID:'" + MinoLix.EMPublicClass.Get_Py.Convert(drcTab[i]["EMCaption"].ToString()) + "',");
                        sb.Append("FunCode: '" + drcTab[i]["EMGNID"].ToString() + "',");
                        sb.Append("listeners: {activate: handleActivate},");
                        sb.Append("html: '<iframe frameborder=\"0\" id=\"iframe" + MinoLix.EMPublicClass.Get_Py.Convert(drcTab[i]["EMCaption"].ToString()) + drcTab[i]["EMGNID"].ToString() + "\"  style=\"width:100%;height:100%;overflow:hidden;\"></iframe>'");
                        sb.Append("},");
                        // a keeps the index of the last included row.
                        a = i;
                    }
                }
            }

            // When a is 0, which holds both when no row was included and when only row 0 was, a
            // placeholder object is appended and the text is kept whole. Otherwise the trailing
            // comma after the last object is cut.
            if (a == 0)
            {
                sb.Append("{");
                sb.Append("title: 'test',");
                sb.Append("ID:'0',");
                sb.Append("FunCode: '0',");
                sb.Append("listeners: {activate: handleActivate},");
                sb.Append("html: '<iframe id=\"iframe style=\"width:100%;height:100%;\"></iframe>'");
                sb.Append("}");
                strContractXml = sb.ToString();
            }
            else
            {
                strContractXml = sb.ToString().Remove(sb.ToString().Length - 1, 1);
            }

            ControlCaption();
        }
    }

    /// <summary>
    /// 创建JQuery UI的TAB页
    /// </summary>
    private void CreateJQUITabs(EntitySet<PopedomOperate> oPopeDom)
    {
        string xmlTabContent = "";
        EMRemindServer toDoList = new EMRemindServer();
        string strError = "";
        bool isSucess = toDoList.GetEMSysRemind(out xmlTabContent, out strError);
        if (isSucess)
        {
            //主页面的ID与JS无关,只是用于标识
            DataSet dsTabContent = OperateDataSet.ToDataSet(xmlTabContent);
            DataRowCollection drcTab = dsTabContent.Tables[0].Rows;
            StringBuilder divContent = new StringBuilder();
            //配置窗口
            StringBuilder divConfig=new StringBuilder();                      
            divContent.Append("<ul>");
            // Anchors and panels use the row index i rather than a running count, so ids can have
            // gaps. If rows 0 and 2 qualify, the tabs are #tabs-0 and #tabs-2, and each href
            // matches its panel's id.
            for (int i = 0; i < drcTab.Count; i++)
            {
                PopedomOperate oPopedom1 = oPopeDom.FindFirst("FunctionID", int.Parse(drcTab[i]["EMGNID"].ToString()));
                if (oPopedom1 != null)
                {
                    if (oPopedom1.Add == true || oPopedom1.Modify == true || oPopedom1.Browse == true || oPopedom1.Complement == true || oPopedom1.Delete == true || oPopedom1.Output == true)
                    {
                        divContent.Append("<li >");             
                        divContent.AppendFormat("<a href=\"{0}\" title=\"{1}\" gnid=\"{2}\">{3}</a>", "#tabs-" + i, drcTab[i][strLanguage].ToString(), drcTab[i]["EMGNID"].ToString(), drcTab[i][strLanguage].ToString());
                        divContent.Append("</li>");
                        divConfig.AppendFormat("<div  id=\"tabs-{0}\">", i.ToString());
                        // The iframe id is iframe-, the row index, a dash, then the EMGNID; row 2
                        // with EMGNID 1005 gives iframe-2-1005.
                        divConfig.AppendFormat("<iframe id=\"{0}\" frameborder=\"0\"  style=\"width: 100%;height:100%;\"></iframe>", "iframe-" + i + "-" + drcTab[i]["EMGNID"].ToString());
                        divConfig.Append("</div>");
                    }
                }
            }
            // The configuration button block is written inside the list, before the closing </ul>.
            divContent.Append("<div style=\"text-align: right; padding-bottom: 3px; padding-right: 10px;\">");
            divContent.Append(" <div style=\"text-align: right; padding-top: 2px;\">");
            divContent.Append("<button style=\" id=\"btnsetting\" type=\"button\" onclick=\"OpenRemindConfigPanel()\"  class=\"ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only wfbtn\">配置</button>");
            divContent.Append("</div>");
            divContent.Append("</div>");
            divContent.Append("</ul>");
            // The result is the tab list followed by all the panel divs.
            strContractXml = divContent.Append(divConfig).ToString();
            // Captions are localized only after the remind list was read successfully.
            ControlCaption();
        }
    }
    private void ControlCaption()
    {
        // Most caption fields start empty, so they hold text only if the lookup by id fills the
        // ref argument.
        this.GetEMLanguageRef(125, ref strbtnFristPageTitle, ref strbtnFristPageTitle);
        this.GetEMLanguageRef(126, ref strbtnPrevPageTitle, ref strbtnPrevPageTitle);
        this.GetEMLanguageRef(127, ref strbtnNextPageTitle, ref strbtnNextPageTitle);
        this.GetEMLanguageRef(128, ref strbtnLastPageTitle, ref strbtnLastPageTitle);

        this.GetEMLanguageRef(933, ref strTQDate, ref strTQDate);
        this.GetEMLanguageRef(109, ref strRefDataCaption, ref strRefDataTitle);
        this.GetEMLanguageRef(934, ref strsettingCaption, ref strRefDataTitle);
        this.GetEMLanguageRef(318, ref strsettingTitle, ref strsettingTitle);
        this.GetEMLanguageRef(502, ref strOutput, ref strOutput);
        this.GetEMLanguageRef(133, ref strConfig, ref strConfig);
    }

    /// <summary>
    /// Profile of the current request, cast to DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Application instance that is handling the current request.
    /// </summary>
    protected System.Web.HttpApplication ApplicationInstance
    {
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
}
