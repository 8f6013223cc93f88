public partial class WebPage_OutPutReport_Telbevik
{
}
