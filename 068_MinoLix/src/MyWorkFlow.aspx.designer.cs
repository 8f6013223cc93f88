public partial class WebPage_WorkFlowWatch_MyWorkFlow
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ApproveRecordGrid;
}
