/*
 * Declares a RemObjects SDK service contract that reads and updates one function's search field
 * configuration, keyed by funId.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.FunModuleMulSearchDefField
{
    public interface IFunModuleMulSearchDefFieldService : RemObjects.SDK.IROService
    {
        bool GetConfig(int funId, out string dataXml, out string errMsg);

        bool UpdateConfig(int funId, string searchFields, out string errMsg);
    }
}
