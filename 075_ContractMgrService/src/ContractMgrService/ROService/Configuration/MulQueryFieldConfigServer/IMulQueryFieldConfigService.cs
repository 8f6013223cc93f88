using System;

using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    /// <summary>
    /// Update puts valuesList first and funId second, unlike GetConfig, which starts with funId.
    /// Settings are kept per function and per user.
    /// </summary>
    public interface IMulQueryFieldConfigService : IROService
    {
        /// <summary>
        /// 修改查询设置
        /// </summary>
        /// <param name="valuesList"></param>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Update(string valuesList, Int32 funId, string userID, out string errMsg);


        /// <summary>
        /// 获取该表的结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSchema(string tableName, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取配置
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetConfig(Int32 funId, string userID, out string dataXml, out string errMsg);

    }
}
