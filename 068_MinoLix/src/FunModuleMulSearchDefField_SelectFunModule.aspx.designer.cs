public partial class WebPage_FunModuleMulSearchDefField_SelectFunModule
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FunctionList;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageHeight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageWidth;
}
