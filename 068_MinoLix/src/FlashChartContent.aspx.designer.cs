public partial class WebPage_DataStatisticor_FlashChartContent
{
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChartList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ToolDiv;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlashContainer;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_SearchPanel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_searchTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSearchXml;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSeriesCount;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtWidth;
    protected global::OpenFlashChart.OpenFlashChartControl OpenFlashChartControl1;
}
