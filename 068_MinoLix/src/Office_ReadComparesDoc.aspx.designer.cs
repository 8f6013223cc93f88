public partial class WebPage_Office_ReadComparesDoc
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
