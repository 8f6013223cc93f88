public partial class WebPage_WorkFlow_SingleFreeCite
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl gridContent;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
