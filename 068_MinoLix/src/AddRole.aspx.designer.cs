public partial class ContractSoftWare_OtherModule_UserManager_AddRole
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden roleNameTxt;
}
