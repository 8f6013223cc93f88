/*
 * Remote contract for module attribute settings. Reads return XML through dataXml and are keyed by
 * a function ID, a table name or nothing at all; writes take the new values as strings. Every
 * method returns a bool and passes error text back through errMsg.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
    /// <summary>
    /// 模块属性配置服务接口
    /// </summary>
    public interface IConfigModuleService : IROService
    {
        bool GetPartModuleList(int funId, out string dataXml, out string errMsg);
        bool GetAllSysModuleList(out string dataXml, out string errMsg);
        bool UpdateSysModuleList(string operName, string value, out string errMsg);
        bool SaveDetailConfig(int funId, string configXml, string operType, out string errMsg);
        bool SelectSysModuleListByTableName(int functionID, out string dataXml, out string errMsg);
        bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg);
        bool UpdateModuleList(int functionID, string configDataXml, out string errMsg);
        bool SelectSysModuleList(out string dataXml, out string errMsg);
    }
}
