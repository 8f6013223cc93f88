public partial class WebPage_FormatHTDraft_LayOutCellEdit
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
