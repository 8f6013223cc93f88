public partial class ContractSoftWare_Config_GridColumnCaptionConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ConfigTabContent;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmdAllChecked;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cmdAllClear;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdConfigViewFieldTitle;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtIsDetail;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtIsVindicator;
}
