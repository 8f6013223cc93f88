public partial class ContractSoftWare_OtherModule_UserManager_AddUser
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden confirmPasswordTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden loginNameTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden loginPasswordTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden userIDTxt;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden userNameTxt;
}
