public partial class WebPage_ApplyBack_ManageApplyBack
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden gridwidth;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden gridheight;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
}
