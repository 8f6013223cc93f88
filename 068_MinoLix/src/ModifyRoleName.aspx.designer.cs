public partial class WebPage_UserAndRoleManager_ModifyRoleName
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtOld;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtNew;
}
