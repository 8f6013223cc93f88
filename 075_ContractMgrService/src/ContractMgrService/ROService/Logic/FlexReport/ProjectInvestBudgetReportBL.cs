/*
 * Builds the project investment budget report from a project ID and a template file name and
 * returns the generated binary. Any exception is turned into a false status and an error message
 * rather than being thrown to the caller.
 */
namespace ContractMgrService.ROService.Logic.FlexReport
{
    using ContractMgrService.Budget.Report;
    using MinoLix.Common.EmException;
    using RemObjects.SDK.Types;
    using System;

    /// <summary>
    /// 项目投资预算报表的逻辑层
    /// </summary>
    internal class ProjectInvestBudgetReportBL
    {
        /// <summary>
        /// 生成项目投资预算报表
        /// </summary>
        public bool GetReport(string projId, String templateFileName, out Binary data, out string errMsg)
        {
            errMsg = "";
            bool retStatus = false;
            data = null;
            try
            {
                ProjectInvestBudgetReport report = new Budget.Report.ProjectInvestBudgetReport(projId, templateFileName);

                data = report.GenerateReport();

                retStatus = true;
            }
            catch (Exception e)
            {
                // On failure the exception is logged, data stays null, and errMsg carries the
                // exception's message.
                ExceptionHandler.GetMessageAndLogByException(e);
                errMsg = e.Message;
                retStatus = false;
            }
            return retStatus;
        }
    }
}
