using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// GetTableSchemaXml and GetTableDataXml are keyed by function ID, while the View variants read
    /// the module's view. SavePageUrl, DeletePageUrl and GetPageUrl take only a URL and return a
    /// bare bool, with no errMsg. GetPageUrl returns no data, only the bool. CreateAutoID returns
    /// the generated number as a string through autoID.
    /// </summary>
    public interface IFunIDQueryService : IROService
    {
        /// <summary>
        /// 根据功能代号获取数据表数据结构
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableSchemaXml(Int32 funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取功能号的Excel的文件名
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetExcelTempleXml(Int32 funcode,out string dataXml,out string errMsg);

        /// <summary>
        /// 根据功能代号及关键字段值获取数据表数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableDataXml(Int32 funId, String keyValue, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据视图ID获取数据表数据结构
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetViewSchemaXml(Int32 funId, out String dataXml, out string errMsg);

        /// <summary>
        /// 根据视图ID及关键字段值该ID查询时的数据表数据表中字段数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetViewDataXml(Int32 funId, String keyValue, out String dataXml, out string errMsg);

        /// <summary>
        /// 根据功能代号获取数据表的关键字段数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetKeyDataXml(Int32 funId, out String dataXml, out string errMsg);

        /// <summary>
        /// 保存用户以管理的页面URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        bool SavePageUrl(String sUrl);

        /// <summary>
        /// 删除用户以管理的页面URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        bool DeletePageUrl(String sUrl);

        /// <summary>
        /// 获取已管理的页面URL
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        bool GetPageUrl(String sUrl);

        /// <summary>
        /// 获取自动编号
        /// </summary>
        /// <param name="tableName">数据模型名称</param>
        /// <param name="keyFieldName">关键字段名称</param>
        /// <param name="autoID">返回的自动编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool</returns>
        bool CreateAutoID(string tableName, string keyFieldName, out string autoID, out string errMsg);

        /// <summary>
        /// 由功能模块ID获取 数据模型结构
        /// 及视图名称
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="viewName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSchemaXmlAndViewName(int funId, out string dataXml, out string viewName, out string errMsg);

        /// <summary>
        /// 根据FunID,字段名以及字段值获取数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableData(Int32 funId, string fieldName, string fieldValue, out string dataXml, out string errMsg);
    }
}
