public partial class WebPage_ConfigFunctionModuleDefaultField_DetailConfig
{
    protected global::DevExpress.Web.ASPxListBox ASPxLbxInvisibleField;
    protected global::DevExpress.Web.ASPxListBox ASPxLbxVisibleField;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridKey;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Status;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
