public partial class WebPage_OutPutReport_SummaryInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tableDiv;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
