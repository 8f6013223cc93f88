public partial class WebPage_history_HistoryDiff
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_list;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_content;
}
