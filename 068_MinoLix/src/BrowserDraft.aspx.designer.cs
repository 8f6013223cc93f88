public partial class WebPage_FormatHTDraft_BrowserDraft
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_content;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtDraftID;
}
