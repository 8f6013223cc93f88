using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;


namespace ContractMgrService.ROService.BatchOperServer
{
    /// <summary>
    /// Batch operations act on the records selected under a GUID, together with a table name.
    /// UpdateShareData also carries sourceType, principalID and a list of primary key values.
    /// GetHandOverLogDS filters by a DateTime range from bgTime to endTime.
    /// </summary>
    public interface IBatchOperateServerService:IROService
    {
        /// <summary>
        /// 设置共享数据
        /// </summary>
        /// <param name="language"></param>
        /// <param name="userID"></param>
        /// <param name="EMGNID"></param>
        /// <param name="mainTableXml"></param>
        /// <param name="dataVindicateXml"></param>
        /// <param name="outKeyFieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>

        bool UpdateShareData(string GUID, Int32 funId, string sourceType, string sharePeopleID, string principalID, string tableName, string primaryValueList, out string errMsg);
        /// <summary>
        /// Unlike UpdateShareData, this takes no principalID, sourceType or key list. It identifies
        /// the share only by GUID, funId, tableName and sharePeopleID.
        /// </summary>
        bool DeleteShareData(string GUID, Int32 funId, string tableName, string sharePeopleID, out string errMsg);
        /// <summary>
        ///获取员工列表 
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEmployees(out string dataXml, out string errMsg);

        /// <summary>
        /// 批量反审
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UnAuditing(string GUID, string tablName, out string errMsg);
        /// <summary>
        /// 批量转交
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="principalID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool HandOver(string GUID, string tableName, string principalID, out string errMsg);

        /// <summary>
        /// 获取批量转交日志数据集
        /// </summary>
        bool GetHandOverLogDS(int FunCode, string JSR,DateTime bgTime,DateTime endTime, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取批量转交XML
        /// </summary>
        bool GetHandOverXml(int Id, out string dataXml, out string errMsg);

    }
}
