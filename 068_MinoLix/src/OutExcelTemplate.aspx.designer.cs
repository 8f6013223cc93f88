public partial class WebPage_OutFile_OutExcelTemplate
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
