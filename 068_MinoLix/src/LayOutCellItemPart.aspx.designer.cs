public partial class WebPage_FormatHTDraft_LayOutCellItemPart
{
}
