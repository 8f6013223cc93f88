namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_PartManger
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppQuestGuid;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppQue;

        protected global::DevExpress.Web.ASPxGridView settingGrid;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
