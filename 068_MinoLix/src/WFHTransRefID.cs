/// <summary>
/// 自由流程提交方式页面(FreeWorkFlowTrans)控件的多语言编号
/// </summary>
public enum WFHTransRefID
{
    WHFFlowFinish,
    WHFGoToApprove,
    WHFGoToMoot,
    WHFReturnToUser,
    WHFAppMootExpline,
    WHFAppMootContent,
    WHFExecAfterAlert,
    WHFExecAfterFinish
}
