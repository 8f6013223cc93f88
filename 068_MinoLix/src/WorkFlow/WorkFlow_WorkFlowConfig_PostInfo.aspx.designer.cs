namespace WorkFlow
{
    public partial class WorkFlow_WorkFlowConfig_PostInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden workFlowIDText;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
