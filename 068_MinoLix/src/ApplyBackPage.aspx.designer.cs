public partial class WebPage_ApplyBack_ApplyBackPage
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect ApplyBackType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGnid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGuidAftCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPrincipalID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidSourceID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
}
