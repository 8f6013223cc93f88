using System;

using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.DataVindicateServer
{
    /// <summary>
    /// Records are identified by a string ID. Add takes no ID, only the data XML.
    /// </summary>
    public interface IGroupBoxService: IROService
    {
        /// <summary>
        /// 获取分组框配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetData(Int32 funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据关键字获取分组框配置
        /// </summary>
        /// <returns></returns>
        bool GetDataByKeyValue(string keyValue, out string dataXml, out string errMsg);

        /// <summary>
        /// 增加新记录
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Add(string dataXml, out string errMsg);

        /// <summary>
        /// 修改原纪录
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Modify(string ID, string dataXml, out string errMsg);


        /// <summary>
        /// 删除原有记录
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Delete(string ID, out string errMsg);
    }
}
