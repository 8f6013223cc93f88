/*
 * Declares the remote contract that OtherService_Invoker calls into.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.OtherServer
{
    public interface IOtherService : IROService
    {
        bool SaveContractContent(string contractID, out string dataXml, out string fileName, out string errMsg);
    }
}
