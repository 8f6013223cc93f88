public partial class WorkFlow_WorkFlowConfig_LoadPage
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtLangType;
}
