public partial class WebPage_FormatHTDraft_LayOutTableEdit
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
