public partial class WebPage_FormatBookmark_TemplateDesign
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
