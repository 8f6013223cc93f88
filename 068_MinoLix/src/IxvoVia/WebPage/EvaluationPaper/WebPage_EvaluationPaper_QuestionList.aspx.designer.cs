namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_QuestionList
    {
        protected global::DevExpress.Web.ASPxGridView questionGrid;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
