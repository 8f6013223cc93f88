public partial class WebPage_LogOut_User
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
