/*
 * Remote contract for budget statistics and control checks. The two Calc methods return XML keyed
 * by a schema ID. GetOperatorMode returns only a bool and has no errMsg out parameter.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.EMBudgetService
{
    /// <summary>
    /// 预算服务接口
    /// </summary>
    public interface IEMBudgetService : IROService
    {
        bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg);
        bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg);
        bool GetButtonInfos(int gnid, out string dataXml, out string errMsg);
        bool GetOperatorMode(int funId);
        bool CheckedBudgetControlled(int masterFunId, string masterData, string EditMode, int OperatorMode, out string errMsg);
    }
}
