/*
 * Declares the workflow calls as a RemObjects SDK service interface. Each call takes the request
 * as one string, except DrawFixedFlowGraphic, which takes a workflow ID. Each answers with an int,
 * bool, string or object.
 */
using RemObjects.SDK;

namespace MinoLix.BussinessCooperation.Server
{
    /// <summary>
    /// The workflow operations of the "BussinessCooperateServer" service, as WorkFlowService_Proxy calls them.
    /// </summary>
    public interface IWorkFlowService : IROService
    {
        int CanSubmitNext(string receivedXml);
        bool Terminate(string receivedXml);
        string ObtainWorkFlowID(string receivedXml);
        string ObtainFixedFlow(string receivedXml);
        string GenerateHistoryPanel(string receivedXml);
        string ObtainFlowState(string received);
        string GenerateEmployeePage(string receivedXml);
        string ObtainInitialOrLastEmployee(string receivedXml, ContinueOrAfresh initialOrLast);
        string ObtainInitialOrLastExamType(string receviedXml, ContinueOrAfresh initialOrLast);
        string ObtainFlowType(string receivedXml);
        string GenerateButton(string receivedXml, string execMode);
        bool IfHasSubmited(string receivedXml);
        /// <summary>
        /// Returns object, so a caller must cast the result before using it.
        /// </summary>
        object DrawFixedFlowGraphic(string workFlowID);
        string ObtainHistoryToDelete(string receivedXml);
    }
}
