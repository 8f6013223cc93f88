/*
 * Builds the feedback-entry page (page title 审签反馈). On first load it copies the gnid, PrincipalID
 * and sourceID request parameters into hidden fields and fills the ApplyBackType drop-down from an
 * enum table fetched through EMApplyBack. It then registers a search condition limited to the
 * current user and stores the resulting search GUID in HidGuidAftCondition. Postbacks only refresh
 * hidGUID; the binding steps run once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MinoLix;
using MinoLix.Util;
using MinoLix.Util.XmlCondition;
using System.Xml;
using MinoLix.Util.Xml;

public partial class WebPage_ApplyBack_ApplyBackPage : EMSessionPage
{
    protected string pageTitle = "审签反馈";
    /// <summary>
    /// Created only inside the first-load branch of Page_Load, so BindSelect has to run after it
    /// within that same branch.
    /// </summary>
    private EMApplyBack emAB;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        hidGUID.Value = GUID;
        if (!IsPostBack)//用Ispostback作为判断，所有控件级的操作，第一次的处理不需要函数来控制。
        {
            emAB = new EMApplyBack();
            HidGnid.Value = XmlParam.GetParamValue("gnid");
            HidPrincipalID.Value = XmlParam.GetParamValue("PrincipalID");
            HidSourceID.Value = XmlParam.GetParamValue("sourceID");
            BindSelect();
            SetAfterCondition();
            
        }
    }
    private void BindSelect()
    {
        string EnumTableXml, EnumTableXsd;
        // Fetches the enum table as XML text; each node named 共享反馈类别 then becomes one drop-down
        // item.
        emAB.GetSelType("共享反馈类别", "共享反馈类别表", out EnumTableXml, out EnumTableXsd);
        XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(EnumTableXml);
        foreach (XmlNode xmlNode in MinoLix.Util.Xml.XmlOperator.GetNodeList(doc, "共享反馈类别"))
        {
            // Text and value are both the node's inner text, so the posted value is the displayed
            // label itself.
            System.Web.UI.WebControls.ListItem itemTemp = new System.Web.UI.WebControls.ListItem(xmlNode.InnerText, xmlNode.InnerText);
            this.ApplyBackType.Items.Add(itemTemp);

        }
    }
    /// <summary>
    /// 拼写后台设置的查询条件
    /// </summary>
    private void SetAfterCondition()
    {
        XmlConditionBuilder xmlCndtBuilder = new XmlConditionBuilder();
        // Sets a single condition, 员工编号 equal to the logged-in UserID and joined with AND, so the
        // search covers only this user's records.
        xmlCndtBuilder.AppendSelCondition(1, "员工编号", EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, UserID, 1, EnumLinkLogic.AND);
        string strAfterCondition = xmlCndtBuilder.GetXmlCondition();
        EMSessionCreator sessionCreator = new EMSessionCreator();
        sessionCreator.FunCode = 104;
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = this.Application;
        sessionCreator.ClientCache = dataCache;
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(strAfterCondition);
        // Only the inner XML of the XmlConditionGroup element is passed on, not the whole document
        // that the builder produced.
        sessionCreator.FindCondition = XmlOperator.GetInnerXml(doc, "XmlConditionGroup");
        // OldGUID links the new search to this page's session GUID; the search GUID returned for
        // OpenNewWin mode is handed to the client through a hidden field.
        sessionCreator.OldGUID = this.GUID;
        sessionCreator.OrderByFieldList = string.Empty;
        sessionCreator.UserID = UserID;
        HidGuidAftCondition.Value = sessionCreator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
    }
}
