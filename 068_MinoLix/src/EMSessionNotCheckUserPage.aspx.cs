/*
 * Fills a page's session state from the GUID query value instead of from a user check.
 * ObtainEMSession fetches the session XML through EMGeneralSer, and EMSessionMessage parses it
 * into the module, permission, base, search and order info objects. Page_Load then copies the
 * session ID, app ID, language and user ID into the base page before calling EMBasePage's own
 * load, so the base step sees them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Data.Sql;
using  MelsaNia;


public class EMSessionNotCheckUserPage : EMBasePage
{
    string _GUID = "";
    public string GUID
    {
        get { return _GUID; }
        set { _GUID = value; }
    }

    private MinoLix.EMSession.PopedomInfo emPopedomInfo;
    public MinoLix.EMSession.PopedomInfo EMPopedomInfo
    {
        get { return emPopedomInfo; }
        set { emPopedomInfo = value; }
    }

    private MinoLix.EMSession.ModuleInfo emModuelInfo;
    public MinoLix.EMSession.ModuleInfo EMModuleInfo
    {
        get
        {
            return emModuelInfo;
        }
        set
        {
            emModuelInfo = value;
        }
    }

    private MinoLix.EMSession.SearchConditionInfo emSearchCondition;
    public MinoLix.EMSession.SearchConditionInfo EMSearchCondition
    {
        get
        {
            return emSearchCondition;
        }
        set
        {
            emSearchCondition = value;
        }
    }

    private MinoLix.EMSession.OrderConditionInfo emOrderCondition;
    public MinoLix.EMSession.OrderConditionInfo EMOrderCondition
    {
        get
        {
            return emOrderCondition;
        }
        set
        {
            emOrderCondition = value;
        }
    }

    private MinoLix.EMSession.EMSessionBaseInfo emsessionbaseinfo;
    public MinoLix.EMSession.EMSessionBaseInfo EMSessionBaseInfo
    {
        get
        {
            return emsessionbaseinfo;
        }
        set
        {
            emsessionbaseinfo = value;
        }
    }

    private XmlDocument _SessionXml;
    /// <summary>
    /// 取得EMSession Xml
    /// </summary>
    public XmlDocument SessionXml
    {
        get { return _SessionXml; }
        set { _SessionXml = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The value is null when the query string has no GUID key.
        this._GUID = Request.QueryString["GUID"];
        ObtainEMSession(this._GUID);

        // EMSessionBaseInfo is only set by EMSessionMessage, so these reads depend on
        // ObtainEMSession having just parsed the XML.
        EMSessionID = EMSessionBaseInfo.SessionID;
        AppID = EMSessionBaseInfo.AppID;
        Language = EMSessionBaseInfo.Language;
        UserID = emsessionbaseinfo.CurrentUserID;
        base.Page_Load(sender, e);
    }

    //取得EMSession组件指定会话ID数据
    private void ObtainEMSession(string GUID)
    {
        MinoLix.EMGeneral.EMGeneralSer EMessionSer = new MinoLix.EMGeneral.EMGeneralSer();
        String emSessionXml = string.Empty;
        String sessionId = string.Empty;
        // The session ID returned here is not used; only the XML text goes on to be parsed.
        EMessionSer.ReadEMSessionXML(GUID, out sessionId, out emSessionXml);
        EMSessionMessage(emSessionXml);
    }

    //EMSession数据信息
    private void EMSessionMessage(string emSessionXml)
    {
        // With empty XML the method returns early, so every info property keeps its previous
        // value, which is null on a fresh page.
        if (emSessionXml == "")
        {
            return;
        }
        String ConditionValueXMLPath = String.Empty;
        XmlDocument xmldocSsession = new XmlDocument();
        // LoadXml throws an XmlException if the non-empty text is not well-formed XML.
        xmldocSsession.LoadXml(emSessionXml);
        SessionXml = xmldocSsession;
        EMModuleInfo = new MinoLix.EMSession.ModuleInfo(xmldocSsession);
        EMPopedomInfo = new MinoLix.EMSession.PopedomInfo(xmldocSsession);
        EMSessionBaseInfo = new MinoLix.EMSession.EMSessionBaseInfo(xmldocSsession);
        // The "//" path finds the group node at any depth. The node is only tested for presence,
        // and the info object is built from the whole document.
        XmlNode searchNode = xmldocSsession.SelectSingleNode("//XmlConditionGroup");
        if (searchNode != null)
        {
            EMSearchCondition = new MinoLix.EMSession.SearchConditionInfo(xmldocSsession);
        }
        // EMOrderCondition stays unset when no order group node exists, just as EMSearchCondition
        // does for the search group.
        XmlNode orderNode = xmldocSsession.SelectSingleNode("//XMLOrderConditionGroup");
        if (orderNode != null)
        {
            EMOrderCondition = new MinoLix.EMSession.OrderConditionInfo(xmldocSsession);
        }
    }
}
