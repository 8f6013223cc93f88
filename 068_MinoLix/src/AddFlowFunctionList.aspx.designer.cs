public partial class ContractSoftWare_Config_AddFlowFunctionList
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_EMWebNavGrid;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell td_AddFCaption;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell td_AddPCaption;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell td_DelCaption;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell td_EditCaption;
}
