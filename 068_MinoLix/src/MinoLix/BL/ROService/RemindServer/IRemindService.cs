/*
 * Declares a RemObjects SDK service for reminders. It covers memo reminders read or deleted by
 * code, registering and removing reminders against a source record and function, and paged reading
 * of reminder information.
 */
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.RemindServer
{
    public interface IRemindService : RemObjects.SDK.IROService
    {
        bool GetRemindData(string userId,out string dataXml, out string errMsg);

         bool GetEMSynthesisRemind(out string dataXml, out string errMsg);

         bool GetRemindRegisterData(string userId, out string dataXml, out string errMsg);

         #region 备忘录部分

         /// <summary>
         /// 改造为单条数据返回
         /// </summary>
         /// <param name="code"></param>
         /// <param name="dataXml"></param>
         /// <param name="errMsg"></param>
         /// <returns></returns>
         bool GetRemindInfo(string code, out string dataXml, out string errMsg);

         /// <summary>
         /// Memo entries are read and deleted by the same code.
         /// </summary>
         bool DelRemindInfo(string code, out string errMsg);

         bool GetWorkRemind(string userId, out string dataXml, out string errMsg);

         bool GetNotifyRemind(string userId, out string dataXml, out string errMsg);

         #endregion

        #region 提醒注册表
         /// <summary>
         /// Unlike every other method here, errMsg is an ordinary string parameter, not out, so no
         /// error text can come back to the caller. The mail and message sending flags are passed
         /// as strings as well.
         /// </summary>
         bool AddRemind(string remindSubject,string sourceId, int funId, string remindIds, 
             string principal,
             string content, string remindType,string deleteManually, string mail,
             string message, string mailSended, string messageSended, string errMsg);
         //删除提醒
         bool RemoveRemind(int funId, string sourceId, string remindIds, string remindType, out string errMsg);
         
         #endregion

         #region 获取提醒信息
         /// <summary>
         /// currentPage goes in and pageCount comes back, so a caller can bound its paging after
         /// the first reply.
         /// </summary>
         bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg);
         #endregion
    }

}
