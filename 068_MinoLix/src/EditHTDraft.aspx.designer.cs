public partial class WebPage_FormatHTDraft_EditHTDraft
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divItem;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTemplateId;
    protected global::System.Web.UI.HtmlControls.HtmlSelect selectedItemID;
}
