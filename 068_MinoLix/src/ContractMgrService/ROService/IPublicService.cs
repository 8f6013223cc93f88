/*
 * Remote contract for shared search helpers: search conditions are saved and read back by GUID,
 * and grid data is fetched by GUID together with a field list. UpdateRemindFlag returns a bool
 * with no errMsg.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 公共服务接口
    /// </summary>
    public interface IPublicService : IROService
    {
        bool GetSearchCondition(string GUID, out string dataXml, out string errMsg);
        bool SaveSearchCondition(string GUID, string searchData, out string errMsg);
        bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg);
        bool TranslateFieldName(string language, string tableName, out string dataXml, out string errMsg);
        bool GetGridData(string guid, string searchFieldList, out string dataXml, out string errMsg);
        bool UpdateRemindFlag(string code);
    }
}
