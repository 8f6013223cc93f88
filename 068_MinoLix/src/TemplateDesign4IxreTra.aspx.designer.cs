public partial class TemplateDesign4IxreTra
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
