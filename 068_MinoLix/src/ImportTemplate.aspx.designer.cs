public partial class WebPage_ImportTemplate_ImportTemplate
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
