public partial class ContractSoftWare_Config_MainModuleDataVindicatePageConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlTable FormInputPropTbl;
    protected global::System.Web.UI.HtmlControls.HtmlTable DispPropTbl;
}
