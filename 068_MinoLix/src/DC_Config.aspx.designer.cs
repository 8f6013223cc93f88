public partial class WebPage_DController_DC_Config
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl menuContainer;
}
