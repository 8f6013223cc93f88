public partial class WebPage_RemoveShareData
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DBNull;
}
