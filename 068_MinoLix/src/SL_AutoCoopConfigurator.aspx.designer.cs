public partial class WebPage_SL_AutoCoopConfigurator
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
