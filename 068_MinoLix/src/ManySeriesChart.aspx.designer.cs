public partial class WebPage_DataStatisticor_ManySeriesChart
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChartList;
    protected global::OpenFlashChart.OpenFlashChartControl OpenFlashChartControl1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden ShowLarger;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ToolDiv;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlashContainer;
    protected global::System.Web.UI.WebControls.TextBox txtSeriesCount;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtSearchYear;
    protected global::System.Web.UI.WebControls.Button btnSearch;
}
