public partial class WebPage_FormatHTDraft_ConfigDraftNumRule
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden KeyValHid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNumRuleList;
}
