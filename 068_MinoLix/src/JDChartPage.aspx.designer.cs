public partial class JDChartPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
