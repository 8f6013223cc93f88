using System;

using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
    /// <summary>
    /// Visibility is kept per function and per user. Main fields have one setting. Detail and
    /// output fields are stored separately for each page, through iPage or ipage. Saving and
    /// updating are separate calls for both main and detail. The parameter order differs between
    /// them. SaveMainVisibleField takes (funcode, visiblefield, userid), while
    /// UpdateMainVisibleField takes (funId, userId, visiblefields). The user and the field list are
    /// both strings, so a swap compiles without error. GetEMLoadSearchFieldConfigByUser returns a
    /// user's search columns. GetEMLoadSearchFieldConfigByFuncCode returns the module's defaults,
    /// with no user. funcode as int and funId as Int32 are the same type.
    /// </summary>
    public interface IColumnVisibilityConfigService : IROService
    {

        /// <summary>
        /// 获取用户保存的主字段可见性方案
        /// </summary>
        /// <returns></returns>
        bool GetCurrentMainVisibleField(Int32 funId, string userId, out string currentMainVisibleField, out string errMsg);


        /// <summary>
        /// 获取用户保存的查询列配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEMLoadSearchFieldConfigByUser(Int32 funId, string userId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取功能模块默认的查询列配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEMLoadSearchFieldConfigByFuncCode(Int32 funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取用户已配置的分页列表数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEMDetailOutFieldListByUserAndPage(Int32 funId, string userId,Int32 iPage, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取表数据结构
        /// </summary>
        /// <param name="tableOrViewName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg);

        /// <summary>
        /// 保存主字段可见性配置
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="visiblefield"></param>
        /// <param name="userid"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string errMsg);

        /// <summary>
        /// 更新主字段可见行配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="visiblefield"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateMainVisibleField(Int32 funId, string userId, string visiblefields, out string errMsg);

        /// <summary>
        /// 更新详细的查询列的配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="visiblefield"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateDetailVisibleField(Int32 funId, string userId, string visiblefields, Int32 ipage, out string errMsg);

        /// <summary>
        /// 获取查询列配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEMDetailOutFieldList(Int32 funId, string userId, Int32 iPage, out string currentVisibleField, out string errMsg);

        /// <summary>
        /// 保存主字段可见性配置
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="visiblefield"></param>
        /// <param name="userid"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveDetailVisibleField(int funcode, string visiblefield, string userid,Int32 ipage, out string errMsg);
    }

}
