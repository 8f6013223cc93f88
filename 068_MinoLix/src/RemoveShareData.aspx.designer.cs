public partial class WebPage_RemoveShareData
{
}
