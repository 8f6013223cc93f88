public partial class WebPage_DataStatisticor_MoreSeriesChart
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
