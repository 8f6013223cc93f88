/*
 * Wraps template lookup and module report generation for the remote report service, and turns any
 * exception into a logged error plus an error-message out value. Template names come from a static
 * call. Generation builds one ModuleReport per request from the function code, key value and
 * template name.
 */
using System;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.FlexReport
{
    class ModuleReportBL
    {
        //获得功能模板列表
        public string GetTemplateNames(int funCode, out string errMsg)
        {
            errMsg = "";
            try
            {
                return ModuleReport.GetTemplateNames(funCode);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                // A null return with a non-empty errMsg marks failure, because errMsg is set only
                // in this catch and starts as an empty string.
                return null;
            }

        }

        //生成报表
        public bool GenerateModuleReport(int funCode,string templateName, string keyValue, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            xlsData = null;
            try
            {
                ModuleReport mr = new ModuleReport(funCode, keyValue, templateName);
                xlsData = mr.GenerateModuleReport();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            // The flag turns true only after the Excel bytes are in xlsData; on failure xlsData
            // stays null.
            return result;
        }
    }
}
