public partial class WebPage_WorkFlowWatch_MyWorkFlow
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidCurrentUserID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidgridWidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidgridHeight;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ApproveRecordGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl GnNameList;
    protected global::DevExpress.Web.ASPxSplitter ASPxSplitter1;
    protected global::UCFormalWebEMGrid FlowInstanceGrid;
}
