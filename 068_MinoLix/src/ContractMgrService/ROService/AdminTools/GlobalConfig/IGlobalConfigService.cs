/*
 * Contract for the global-configuration service: GetConfig returns the configuration as XML text,
 * and UpdateConfig writes the settings; both report success as a boolean with an error message.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
    /// <summary>
    /// 全局配置服务接口
    /// </summary>
    public interface IGlobalConfigService : IROService
    {
        bool GetConfig(out string dataXml, out string errMsg);
        bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, int forceRemindPeriod, int decimalDigit, string printPost, out string errMsg);
    }
}
