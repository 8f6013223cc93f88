public partial class WebPage_WorkFlowWatch_UpdateApproveRecord
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAfterCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidValue;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
