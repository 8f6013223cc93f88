public partial class ContractSoftWare_WorkFlow_AddDeleteFlowStep
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect SelectedFlowStep;
}
