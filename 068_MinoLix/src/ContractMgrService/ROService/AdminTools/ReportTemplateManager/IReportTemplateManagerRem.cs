/*
 * Remote contract for report templates: one call returns all template records as XML, the other
 * deletes one record by its string ID.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ReportTemplateManager
{
    /// <summary>
    /// 报表模板管理服务接口
    /// </summary>
    public interface IReportTemplateManagerRem : IROService
    {
        bool GetReportTemplateInfo(out string outXml, out string ErrMsg);
        bool DelReportTempInfoByID(string ID, out string ErrMsg);
    }
}
