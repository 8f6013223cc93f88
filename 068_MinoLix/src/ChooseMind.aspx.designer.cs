public partial class ChooseMind
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divHistory;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidUserId;
}
