public partial class EMSoft_Configure_TabPageConfig_TabPageConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
