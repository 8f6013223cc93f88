public partial class WebPage_UserAndRoleManager_ConfigPopedomByPost
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.WebControls.TreeView SysModeListTree;
}
