public partial class WebPage_DataStatisticor_FlashChartForOneContract
{
    protected global::System.Web.UI.WebControls.DropDownList RadioChartList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFlashContainer;
}
