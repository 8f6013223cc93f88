using System.Web.Configuration;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.FlexReportService
{
    /// <summary>
    /// Report service contract. Generated reports come back as Binary, and failures are reported
    /// through errMsg.
    /// </summary>
    public interface IFlexReportService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 立项投资预算表:
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="templateFileName"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ProjectInvestBudgetReport(string projectId, string templateFileName,  out Binary data, out string errMsg);

        /// <summary>
        /// 根据功能代号获取能使用的模板名
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        string GetTemplateNames(int funCode, out string errMsg);

        /// <summary>
        /// 根据功能代号，模板名，以及keyValue生成报表
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="templateName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GenerateModuleReport(int funCode, string templateName, string keyValue, out Binary xlsData, out string errMsg);
    }
}
