public partial class WebPage_FormatHTDraft_StylePreViewPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
