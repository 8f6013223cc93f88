public partial class ContractSoftWare_OtherModule_ImportHistoryData_ImportHistoryData
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList importTableList;
}
