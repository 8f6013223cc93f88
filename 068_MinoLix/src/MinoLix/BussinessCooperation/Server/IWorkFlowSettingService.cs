using RemObjects.SDK;

namespace MinoLix.BussinessCooperation.Server
{
    /// <summary>
    /// The workflow setting operations of the "BussinessCooperateServer" service, as WorkFlowSettingService_Proxy calls them.
    /// </summary>
    public interface IWorkFlowSettingService : IROService
    {
        string GetWorkFlowStep(string workFlowID);
        bool RemoveWorkFlow(string workFlowID);
        bool CloneWorkFlow(string workFlowID);
        bool SaveEntireFlow(string mainTableXml, string attachTable);
        string GetPositionToSelect(string workFlowID, string positionToSelect);
    }
}
