public partial class WebPage_Office_ReadHistoryDoc
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
