public partial class ContractSoftWare_OtherModule_ImportHistoryData_SubTableView
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Sub;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
