public partial class WebPage_FunModuleMulSearchDefField_MulSearchDefFieldConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_ControlXml;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
}
