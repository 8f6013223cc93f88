namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_PartManager
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppQuestGuid;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppQue;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGridColNames;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGridColModel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divJQGrid;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
