public partial class WebPage_UserAndRoleManagerSL_UserManagerSL
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
