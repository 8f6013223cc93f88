public partial class WebPage_ConfigModuleProperty_ConfigBtnPopedom
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidFunType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FunType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Popedom;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
