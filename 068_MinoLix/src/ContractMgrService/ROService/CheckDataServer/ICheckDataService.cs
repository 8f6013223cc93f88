/*
 * Remote contract for checks on whether a record may be modified: each takes a function ID and a
 * record key value, returns a bool and puts any message in errMsg.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.CheckDataServer
{
    /// <summary>
    /// 数据检查服务接口
    /// </summary>
    public interface ICheckDataService : IROService
    {
        bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue, string mode, string wfMode, out string errMsg);
        bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg);
        bool IsApproveModifyData(int funId, string keyVal, string userId, out string errMsg);
    }
}
