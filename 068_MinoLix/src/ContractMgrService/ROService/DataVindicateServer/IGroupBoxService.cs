/*
 * Remote contract for group box records: they are read by function ID or key value as XML, added,
 * and modified or deleted by ID, with records passed as XML strings.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.DataVindicateServer
{
    /// <summary>
    /// 分组框服务接口
    /// </summary>
    public interface IGroupBoxService : IROService
    {
        bool GetData(int funID, out string dataXml, out string errMsg);
        bool GetDataByKeyValue(string keyValue, out string dataXml, out string errMsg);
        bool Add(string dataXml, out string errMsg);
        bool Modify(string ID, string dataXml, out string errMsg);
        bool Delete(string ID, out string errMsg);
    }
}
