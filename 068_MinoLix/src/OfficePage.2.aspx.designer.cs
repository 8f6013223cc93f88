public partial class WebPage_FormatBookmark_OfficePage
{
}
