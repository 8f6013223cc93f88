/*
 * Reads reminder rows whose reminder window contains the current time. It reuses the inherited
 * paraList and dataAccessIntf and clears the parameters before each query.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DA;

namespace MinoLix.DA.ROService.Reminder
{
    /// <summary>
    /// 工作备忘DAO
    /// </summary>
    public class WorkReminderDAL : ContractMgrService.ROService.Common.DataAccessBase
    {
        /// <summary>
        /// 取得工作备忘
        /// </summary>
        /// <param name="userId">发令人</param>
        public DataSet GetWorkRemind(string userId)
        {
            string  sql = SqlUtil.GetSelSql("*", "工作计划表", "需要提醒=1 and 开始提醒<=@startTime and 结束提醒>=@endTime and (实施人员 like @userId or 责任人=@Zrr)");
            paraList.Clear();
            paraList.Add("@startTime", DateTime.Now);
            paraList.Add("@endTime", DateTime.Now);
            // The user id is wrapped in % for a substring LIKE match, so "u1" becomes "%u1%" and
            // also matches a list holding "u10"; the second condition compares the id exactly.
            paraList.Add("@userId", "%"+userId+"%");
            paraList.Add("@Zrr", userId);
            return dataAccessIntf.GetDBDataSet(sql,paraList);
        }

        /// <summary>
        /// 取得通知
        /// </summary>
        /// <param name="userId">取得通知人</param>
        public DataSet GetNotifyRemind(string userId)
        {
            string sql=SqlUtil.GetSelSql("*","通知表","开始提醒<=@startTime and 结束提醒>=@endTime and 通知人员 like @userId ");
            // paraList is shared by the instance, so clearing it keeps the previous query's
            // parameters out of this one.
            paraList.Clear();
            paraList.Add("@startTime", DateTime.Now);
            paraList.Add("@endTime", DateTime.Now);
            paraList.Add("@userId", "%" + userId + "%");
            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }


    }
}
