public partial class ContractSoftWare_OtherModule_UserAndRoleManager_RoleManager
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_RoleListArea;
    protected global::DevExpress.Web.ASPxGridView RoleGrid;
}
