using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    /// <summary>
    /// Update carries a language along with the function ID and the data XML.
    /// </summary>
    public interface IMainPageConfigService : IROService
    {
        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSchema(string tableName, out string dataXml, out string errMsg);

        /// <summary>
        /// 修改值
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Update(Int32 funId, string language, string dataXml, out string errMsg);
    }
}
