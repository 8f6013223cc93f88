/*
 * Remote contract for batch settlement: lookups by contract ID or function ID, and lists of
 * settlement types and characters, return XML. AddBatchBalanceDetail takes the contract info and
 * the detail rows as two separate XML strings.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchBalanceServer
{
    /// <summary>
    /// 批量结算服务接口
    /// </summary>
    public interface IBatchBalanceService : IROService
    {
        bool GetContractInfo(string contractId, out string dataXml, out string errMsg);
        bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg);
        bool GetBalanceDir(string language, int funId, out string dataXml, out string errMsg);
        bool GetBalanceType(out string dataXml, out string errMsg);
        bool GetBalanceCharacter(out string dataXml, out string errMsg);
        bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg);
    }
}
