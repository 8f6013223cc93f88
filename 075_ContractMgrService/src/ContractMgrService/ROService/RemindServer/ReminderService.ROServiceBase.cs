/*
 * Serves the reminder calls of IReminderService on the server. Each explicitly implemented method
 * builds a fresh SystemRemindBLL, passes its arguments straight through, and turns the outcome
 * into a bool plus out strings. Out values start empty, so a caller gets empty dataXml and errMsg
 * unless the BLL returns data or an exception fills errMsg. ExceptionHandler both logs the
 * exception and produces that message. The methods share no state, so they can be called in any
 * order.
 */
using System;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.RemindServer {
    /// <summary>
    /// 此类用来和客户端进行通讯。
    /// </summary>
    public partial class ReminderService : ROServiceBase, IReminderService {


        [Info("开发者丙", "2011-12-8", "获取系统提醒信息")]
        bool IReminderService.GetSysRemindInfo(string userCode, string storedProcedureName, out string dataXml, out string errMsg) {
            // Out parameters are set before the try so they are assigned on every path, as C#
            // requires, and they stay empty on failure.
            bool result = false;
            dataXml = "";
            errMsg = "";
            try {
                SystemRemindBLL reminderService = new SystemRemindBLL();
                dataXml = reminderService.GetSysRemindInfo(userCode, storedProcedureName);
                result = true;
            } catch (Exception ex) {
                // dataXml is assigned only when the BLL call returns, so a failure leaves it empty
                // and only errMsg carries information.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        [Info("开发者丙", "2011-12-8", "获取协同提醒信息")]
        bool IReminderService.GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg) {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try {
                SystemRemindBLL reminderService = new SystemRemindBLL();
                dataXml = reminderService.GetCooperateRemindInfo(userCode);
                result = true;
            } catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        [Info("开发者丙", "2011-12-10", "公用删除系统提醒记录方法")]
        bool IReminderService.DeleteRemindInfo(string keyFieldValue, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                SystemRemindBLL reminderService = new SystemRemindBLL();
                // The BLL returns nothing here, so true only means no exception was thrown, not
                // that a record matched keyFieldValue.
                reminderService.DeleteRemindInfo(keyFieldValue);
                result = true;
            } catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 编辑个性化提前时间
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="aheadDate"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [Info("开发者丁", "2012-04-18", "编辑个性化提前时间")]
        bool IReminderService.EditPersonalityAheadDate(string userID, string aheadDate, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                SystemRemindBLL reminderService = new SystemRemindBLL();
                // As with delete, true here reflects only that the BLL call completed without
                // throwing.
                reminderService.EditPersonalityAheadDate(userID, aheadDate);
                result = true;
            } catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
    }
}
