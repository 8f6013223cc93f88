public partial class WebPage_FormatHTDraft_FillDraft
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_content;
}
