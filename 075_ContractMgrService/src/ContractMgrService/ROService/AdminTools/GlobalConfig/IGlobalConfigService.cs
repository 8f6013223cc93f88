/*
 * Remote service contract for one system-wide configuration: GetConfig hands it back in dataXml,
 * UpdateConfig writes six settings, and both report the outcome by bool plus errMsg.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
    public interface IGlobalConfigService : IROService
    {
        /// <summary>
        /// 加载系统级公式配置
        /// </summary>
        /// <returns></returns>
        bool GetConfig(out string dataXml, out string errMsg);
        
        /// <summary>
        /// 更新系统级公式参数
        /// </summary>
        /// <returns></returns>
        bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, Int32 forceRemindPeriod, Int32 decimalDigit, string printPost, out string errMsg);
    }
}
