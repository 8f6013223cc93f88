public partial class WebPage_ConfigModuleProperty_ConModAppBtnShow
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
