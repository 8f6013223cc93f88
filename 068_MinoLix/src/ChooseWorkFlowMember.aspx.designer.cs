public partial class WebPage_WorkFlow_ChooseWorkFlowMember
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidAppType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidColumnMsg;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlTable TabMemberList;
}
