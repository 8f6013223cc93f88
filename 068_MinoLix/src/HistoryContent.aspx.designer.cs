public partial class WebPage_history_HistoryContent
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
