public partial class ImportHistoryPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
