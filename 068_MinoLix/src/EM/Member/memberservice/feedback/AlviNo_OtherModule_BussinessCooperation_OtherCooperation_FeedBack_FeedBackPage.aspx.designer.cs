namespace EM.Member.memberservice.feedback
{
    public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_FeedBackPage
    {
    }
}
