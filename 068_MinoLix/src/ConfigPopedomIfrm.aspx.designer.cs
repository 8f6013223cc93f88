public partial class WebPage_UserAndRoleManager_ConfigPopedomIfrm
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFunID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPostID;
}
