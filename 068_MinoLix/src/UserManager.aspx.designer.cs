public partial class ContractSoftWare_OtherModule_UserAndRoleManager_UserManager
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConfigFeildPeopdomBtn;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GuidHidd;
    protected global::DevExpress.Web.ASPxGridView UserList;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
