public partial class WebPage_FormatHTDraft_ContractItemPreViewPage
{
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdpreview;
}
