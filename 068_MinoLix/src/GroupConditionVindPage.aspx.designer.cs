public partial class GroupConditionVindPage
{
}
