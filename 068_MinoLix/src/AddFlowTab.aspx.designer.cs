public partial class ContractSoftWare_Config_AddFlowTab
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_TabList;
}
