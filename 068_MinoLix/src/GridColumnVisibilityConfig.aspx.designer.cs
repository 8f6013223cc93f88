public partial class ContractSoftWare_Config_GridColumnVisibilityConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridKey;
}
