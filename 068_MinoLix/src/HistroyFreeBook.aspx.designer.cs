public partial class WebPage_FormatBookmark_HistroyFreeBook
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden DBNull;
}
