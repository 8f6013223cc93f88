using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// Per-user search modes for each module.
    /// </summary>
    public interface IPersonalitySearchConfigRem : RemObjects.SDK.IROService
    {

        /// <summary>
        /// 获取所有有搜索配置的模块
        /// </summary>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetModulesHaveSearchMode(out string outXml, out string errMsg);

        /// <summary>
        /// 保存所有模块的搜索
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="searchMode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveSearchConfigByUserID(string userId, string searchMode, out string errMsg);

        /// <summary>
        /// 根据用户ID和模块功能代码更新具体的值
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="GNID"></param>
        /// <param name="searchMode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveSearchConfigByUserIDAndGNID(string userId, string GNID, string searchMode, out string errMsg);

        /// <summary>
        /// 根据语言获取EMSysModuleList表中的相关数据
        /// </summary>
        /// <param name="language"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableFieldByLanguage(string language, out string outXml, out string errMsg);

        /// <summary>
        /// 根据用户ID获取当前模块搜索配置表中的状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetInfoFromTableByUserID(string userId, out string outXml, out string errMsg);

        /// <summary>
        /// 根据用户ID和模块功能代码获取对应的采用某一搜索方式的值
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="GNID"></param>
        /// <param name="outStr"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSeachModeByUserIDAndGNID(string userId, string GNID, out string outStr, out string errMsg);

        /// <summary>
        /// 添加信息到搜索配置表，仅仅在整个系统第一次使用此功能是使用
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddInfoToTable(string userId, out string errMsg);

        /// <summary>
        /// Returns the user's whole search config, which SaveSearchModeConfig writes back as XML.
        /// </summary>
        bool GetSearchConfigByUserIDData(string userId, out string dataXml, out string errMsg);

        bool SaveSearchModeConfig(string dataXml, out string errMsg);
    }

}
