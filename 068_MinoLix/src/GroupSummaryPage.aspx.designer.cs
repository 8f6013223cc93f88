public partial class GroupSummaryPage
{
}
