public partial class WebPage_ResourceScheduler_ResourceSchedulerPage
{
}
