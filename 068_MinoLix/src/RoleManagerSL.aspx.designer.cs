public partial class WebPage_UserAndRoleManagerSL_RoleManagerSL
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
