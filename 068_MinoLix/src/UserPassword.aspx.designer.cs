public partial class WebPage_UserPassword_UserPassword
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden UserName;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
