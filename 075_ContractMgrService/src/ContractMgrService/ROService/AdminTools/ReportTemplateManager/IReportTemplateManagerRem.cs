/*
 * Remote service contract over report template records: one call lists them into outXml, the other
 * deletes one by its string ID, both signalling outcome by bool plus errMsg.
 */
using MinoLix.DataBaseClient;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    public interface IReportTemplateManagerRem : IROService
    {

        /// <summary>
        /// 获得报表模板信息
        /// </summary>
        /// <returns></returns>
        bool GetReportTemplateInfo(out string outXml, out string errMsg);

        /// <summary>
        /// 删除报表模板信息
        /// </summary>
        /// <returns></returns>
        bool DelReportTempInfoByID(string ID, out string errMsg);

    }
}
