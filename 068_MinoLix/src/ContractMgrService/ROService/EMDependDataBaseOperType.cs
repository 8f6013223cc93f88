/*
 * Marked Remotable so the RemObjects SDK can send it, as the operType argument of
 * UpdateDataAccordToXMLAndSaveHistoryData.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 数据操作类型
    /// </summary>
    [Remotable]
    public enum EMDependDataBaseOperType
    {
        otAdd = 0,
        otModify = 1,
        otDel = 2
    }
}
