public partial class WebPage_EvaluationPaper_ReviewTestPaper
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
