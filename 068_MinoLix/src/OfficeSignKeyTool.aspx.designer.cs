public partial class WebPage_Office_OfficeSignKeyTool
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
