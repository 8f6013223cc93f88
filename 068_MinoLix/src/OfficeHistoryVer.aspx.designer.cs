public partial class WebPage_Office_OfficeHistoryVer
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
