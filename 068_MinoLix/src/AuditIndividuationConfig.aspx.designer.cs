public partial class WebPage_AuditIndividuationConfig_AuditIndividuationConfig
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidPreCondition;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidUserID;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfigUser;
}
