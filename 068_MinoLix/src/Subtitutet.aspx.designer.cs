public partial class WebPage_SL_EMPostAgency_Subtitutet
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
