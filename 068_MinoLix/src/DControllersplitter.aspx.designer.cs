public partial class WebPage_DController_DControllersplitter
{
    protected global::System.Web.UI.WebControls.Button btnMainExcel;
    protected global::System.Web.UI.WebControls.Button btnTest;
}
