using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// The search condition is stored and fetched by GUID. GetMoreSearchXml and TranslateFieldName
    /// return their results as XML.
    /// </summary>
    public interface IPublicService:IROService
    {
        /// <summary>
        /// 获取查询条件xml
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSearchCondition(string GUID, out string dataXml, out string errMsg);
        /// <summary>
        /// 保存查询条件
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveSearchCondition(string GUID, string searchData, out string errMsg);
        /// <summary>
        /// 获取用户自定义的查询字段
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg);
        /// <summary>
        /// 翻译字段的名称
        /// </summary>
        /// <param name="language"></param>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool TranslateFieldName(String language, string tableName, out string dataXml, out string errMsg);

        /// <summary>
        /// 待办已办数据
        /// </summary>
        /// <param name="language"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetGridData(String guid, string searchFieldList, out string dataXml, out string errMsg);


        /// <summary>
        /// Returns a bare bool and has no errMsg.
        /// </summary>
        bool UpdateRemindFlag(String code);
    }
}
