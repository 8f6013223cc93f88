public partial class WebPage_DVindication_DVMultiyModule
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText searchInput;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelbar;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
