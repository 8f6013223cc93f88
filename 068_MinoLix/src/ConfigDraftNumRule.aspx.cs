/*
 * Shows the numbering-rule picker for a template. It reads the template's rule XML through
 * ContractDraftDataDisposer, puts the rule id from its 编号规则编号 node into KeyValHid, and fills
 * divNumRuleList with the rule list HTML. Any failure is reported as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using System.Xml;
using RalroRiaV11;

public partial class WebPage_FormatHTDraft_ConfigDraftNumRule : System.Web.UI.Page
{
    public string TemplateID = "";
    public string NumStyleId = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            NumStyleId = Request.QueryString["NumStyleId"];
            ContractDraftDataDisposer contractCategory = new ContractDraftDataDisposer();
            TemplateID = Request.QueryString["TemplateID"];
            string relatxml = contractCategory.GetTemplateDraftNumRule(TemplateID);
            XmlDocument erp = XmlOperator.Load(relatxml);
            // The NumStyleId read from the query string is overwritten here by the one stored for
            // the template.
            NumStyleId = XmlOperator.GetInnerText(erp, "编号规则编号");
            KeyValHid.Value = NumStyleId;
            divNumRuleList.InnerHtml = new ContractDraftdDisposer().GetNumRuleListHtml();
        }
        catch (Exception ex)
        {
            Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
        }
    }
}
