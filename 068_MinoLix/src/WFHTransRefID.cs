/// <summary>
/// 自由流程提交方式页面(FreeWorkFlowTrans)控件的多语言编号
/// (the code tells none: the next free IDs after EMTransferPageControlls')
/// </summary>
public enum WFHTransRefID
{
    WHFFlowFinish = MinoLix.Language.EMTransferPageControlls.AssistanceControls.strEditAssis + 1,
    WHFGoToApprove,
    WHFGoToMoot,
    WHFReturnToUser,
    WHFAppMootExpline,
    WHFAppMootContent,
    WHFExecAfterAlert,
    WHFExecAfterFinish
}
