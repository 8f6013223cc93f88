public partial class WebPage_UserPassword_UserPassword
{
    protected new global::System.Web.UI.HtmlControls.HtmlInputHidden User;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden UserName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Guid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
