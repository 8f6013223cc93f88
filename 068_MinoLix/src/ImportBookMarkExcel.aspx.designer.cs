public partial class WebPage_FormatBookmark_ImportBookMarkExcel
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton cmdSaveClick;
}
