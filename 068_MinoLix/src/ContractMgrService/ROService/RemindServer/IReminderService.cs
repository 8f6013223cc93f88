/*
 * Declares a RemObjects SDK service for a user's reminders. System reminders are read through a
 * stored procedure whose name the caller passes in.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.RemindServer
{
    public interface IReminderService : RemObjects.SDK.IROService
    {
        bool GetSysRemindInfo(string userCode,string storedProcedureName,out string dataXml, out string errMsg);

        bool GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg);

        bool DeleteRemindInfo(string keyFieldValue, out string errMsg);

        bool EditPersonalityAheadDate(string userID, string aheadDate, out string errMsg);
    }

}
