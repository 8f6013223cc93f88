public partial class WebPage_FastReport_DotNetFastReportPage
{
    protected global::FastReport.Web.WebReport WebReport;
}
