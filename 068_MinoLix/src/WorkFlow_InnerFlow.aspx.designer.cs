public partial class WebPage_WorkFlow_InnerFlow
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
