public partial class WebPage_ConfigFunctionModuleDefaultField_FunctionModuleShowPage
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl configFrame;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FunctionList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_IfrmPan;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageWidth;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
