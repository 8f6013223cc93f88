public partial class WebPage_DataStatisticor_FlashChartForOneContract
{
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChartList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlashContainer;
    protected global::OpenFlashChart.OpenFlashChartControl OpenFlashChartControl1;
}
