public partial class MultiCitedDataGridViewPage
{
}
