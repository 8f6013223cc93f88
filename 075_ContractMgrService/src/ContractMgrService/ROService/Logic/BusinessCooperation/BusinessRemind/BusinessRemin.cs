/*
 * Sends a free-form reminder about one source record to every employee in a comma-separated list,
 * titled with the source ID followed by 提醒. Any exception becomes a false result, with
 * ExceptionHandler's message in errMsg.
 */
using System;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.RemindServer;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.Logic.BusinessCooperation.BusinessRemind
{
    // 【业务提醒】类
    public class BusinessRemin
    {
        // 【Public方法】：【添加业务提醒】
        public bool AddBusinessRemind(int funCode, string sourceID, string empCodeList, string userID, string remindContent, out string errMsg)
        {
            // flag becomes true only when AddRemind returns without throwing; on success errMsg
            // stays empty.
            bool flag = false;
            errMsg = string.Empty;
            try
            {
                BaseRemind remind = new BaseRemind();
                string[] emparray = empCodeList.Split(',');
                remind.AddRemind(sourceID + "：提醒！", sourceID, funCode, emparray, userID, remindContent, "自由提醒");

                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return flag;
           
        }

    }
}
