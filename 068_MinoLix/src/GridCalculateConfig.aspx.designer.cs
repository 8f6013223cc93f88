public partial class ContractSoftWare_Config_GridCalculateConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdTitle;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivContent;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidConfigState;
}
