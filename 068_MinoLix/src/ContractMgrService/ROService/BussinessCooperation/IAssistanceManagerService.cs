/*
 * Remote contract for managing assistants on shared records, identified by a num string or by
 * sourceID, funId and shareManID. HasCooperated, HasChecked and HasReaded return their answer in a
 * separate bool out flag. funId is an int in ModifyPopedom but a string in
 * GetAssistancePopedomData.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.BussinessCooperation
{
    /// <summary>
    /// 协助人管理服务接口
    /// </summary>
    public interface IAssistanceManagerService : IROService
    {
        bool HasCooperated(string num, out bool isCooperated, out string errMsg);
        bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg);
        bool GetAssistanceManList(string num, out string dataXml, out string errMsg);
        bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg);
        bool HasChecked(string num, out bool isChecked, out string errMsg);
        bool HasReaded(string num, out bool isReaded, out string errMsg);
    }
}
