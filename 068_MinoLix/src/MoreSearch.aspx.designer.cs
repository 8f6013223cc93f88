public partial class EMSoft_UserWebControls_MoreSearch
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Search;
}
