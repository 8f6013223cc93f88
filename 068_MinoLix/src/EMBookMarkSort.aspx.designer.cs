public partial class WebPage_FormatBookmark_EMBookMarkSort
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_bookItem;
}
