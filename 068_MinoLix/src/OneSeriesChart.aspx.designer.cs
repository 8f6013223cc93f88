public partial class WebPage_DataStatisticor_OneSeriesChart
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::OpenFlashChart.OpenFlashChartControl OpenFlashChartControl1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ShowLarger;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChangeShowDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChartDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl GridDiv;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchYear;
    protected global::System.Web.UI.WebControls.TextBox hideGrapType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl EmGridDiv;
    protected global::System.Web.UI.WebControls.Button btnSearch;
}
