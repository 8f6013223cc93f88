/*
 * Groups workflow status codes into three enums, each numbered from zero: end result, in-approval
 * condition and running stage.
 */
namespace MinoLix.Biz.WorkFlow
{
    //审批结束状态
    public enum WFAppEndState
    {
        PassApprove = 0,
        FailApprove = 1
    }

    //审批中状态
    public enum WFApprovingState
    {
        WaitMind = 0,
        ReturnForModify = 1,
        Pause = 2
    }

    //审批流运行阶段
    public enum WFRunningStage
    {
        UnApprove = 0,
        InApprove = 1,
        ApproveEnd = 2
    }
}
