public partial class GroupConditionVindPage
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DBNull;
}
