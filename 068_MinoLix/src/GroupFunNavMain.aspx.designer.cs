public partial class WebPage_Remind_GroupFunRemindMain
{
}
