using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;


namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
    /// <summary>
    /// funId and functionID are typed both int and Int32 here; these are the same type.
    /// UpdateSysModuleList changes a single property named by operName to value. UpdateModuleList
    /// instead takes a whole configuration XML for one module.
    /// </summary>
    public interface IConfigModuleService : IROService
    {

        /// <summary>
        /// 获取模块附属表列表
        /// </summary>
        /// <returns></returns>
        bool GetPartModuleList(int funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取所有系统模块列表
        /// </summary>
        /// <returns></returns>
        bool GetAllSysModuleList(out string dataXml, out string errMsg);

        /// <summary>
        /// 修改系统模块的某个属性
        /// </summary>
        /// <param name="ModuleConfigInfo"></param>
        /// <returns></returns>
        bool UpdateSysModuleList(string operName, string value, out string errMsg);       

        /// <summary>
        /// 保存Grid明细配置信息
        /// </summary>
        /// <param name="ModuleConfigInfo"></param>
        /// <returns></returns>
        bool SaveDetailConfig(int funId, string configXml, string operType, out string errMsg);
        /// <summary>
        /// 根据过滤模块列表
        /// </summary>
        /// <returns></returns>
        bool SelectSysModuleListByTableName(Int32 functionID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据表名在Emtable表中查找表的中文名
        /// </summary>
        /// <returns></returns>
        bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg);


        /// <summary>
        /// Replaces a module's configuration with configDataXml in one call, keyed by functionID.
        /// </summary>
        bool UpdateModuleList(int functionID, string configDataXml, out string errMsg);

        /// <summary>
        /// 获取系统模块列表
        /// </summary>
        /// <returns></returns>
        bool SelectSysModuleList(out string dataXml, out string errMsg);
    }

}
