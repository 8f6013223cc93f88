namespace IxvoVia.WebPage.EvaluationPaper
{
    public partial class WebPage_EvaluationPaper_BrowseTransitionPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEvalProjId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidEvalPaperId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;

        protected global::System.Web.UI.WebControls.DropDownList ddlEvalPeople;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGrid1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
