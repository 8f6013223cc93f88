public partial class WebPage_ProjectNodeGantt_ProjectNodeGanttPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ganttContent;
    protected global::System.Web.UI.WebControls.DropDownList rblViewMode;
}
