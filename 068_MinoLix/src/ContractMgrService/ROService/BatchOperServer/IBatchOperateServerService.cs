/*
 * Remote contract for batch operations on records, such as sharing, un-auditing and hand-over,
 * mostly identified by a GUID and a table name. System is imported for the pair of DateTime values
 * that GetHandOverLogDS takes.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// 批量操作服务接口
    /// </summary>
    public interface IBatchOperateServerService : IROService
    {
        bool UpdateShareData(string GUID, int funId, string sourceType, string sharePeopleID, string principalID, string tableName, string primaryValueList, out string errMsg);
        bool DeleteShareData(string GUID, int funId, string tableName, string sharePeopleID, out string errMsg);
        bool GetEmployees(out string dataXml, out string errMsg);
        bool UnAuditing(string GUID, string tablName, out string errMsg);
        bool HandOver(string GUID, string tableName, string principalID, out string errMsg);
        bool GetHandOverLogDS(int FunCode, string JSR, DateTime bgTime, DateTime endTime, out string dataXml, out string errMsg);
        /// <summary>
        /// GetHandOverXml looks up one hand-over entry by its integer Id.
        /// </summary>
        bool GetHandOverXml(int Id, out string dataXml, out string errMsg);
    }
}
