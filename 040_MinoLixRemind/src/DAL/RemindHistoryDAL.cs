/*
 * Logs sent reminders in EMRemindHistory and answers whether one was already logged for a given
 * config, function, source record and recipient. The IsExists overloads check at any time or
 * within the same clock hour as a given time. A row written by WriteRemindHistory is what IsExists
 * later finds.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.Remind.DAL
{
    /// <summary>
    /// 提醒历史记录DAL
    /// </summary>
    public class RemindHistoryDAL : DAOBase
    {
        /// <summary>
        /// 写提醒历史记录
        /// </summary>
        /// <param name="funcId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        /// <param name="remindUserId">提醒人</param>
        /// <param name="configId">配置ID</param>
        /// <returns>成功(true)/失败(false)</returns>
        public bool WriteRemindHistory(int funcId, string sourceId, string remindUserId, string configId)
        {
            string sql = @"insert into EMRemindHistory (Id,功能编号,来源编号,提醒人,提醒时间,配置编号) values (@Id,@功能编号,@来源编号,@提醒人,@提醒时间,@配置编号)";

            ParamList.Clear();
            // Each history row gets a new GUID key.
            ParamList.Add("@Id", System.Guid.NewGuid().ToString());
            ParamList.Add("@来源编号", sourceId);
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@提醒人", remindUserId);
            // The time comes from the application server's clock, so the hour-level IsExists
            // compares it against whatever time the caller passes.
            ParamList.Add("@提醒时间", System.DateTime.Now);
            ParamList.Add("@配置编号", configId);

            return DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0 ? true : false;
        }

        public bool IsExists(string configId, int funcId, string sourceId, string remindUserId)
        {
            string sql = "select * from EMRemindHistory where 功能编号=@功能编号 and 配置编号=@配置编号 and  来源编号=@来源编号 and 提醒人=@提醒人";

            ParamList.Clear();
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@来源编号", sourceId);
            ParamList.Add("@提醒人", remindUserId);
            ParamList.Add("@配置编号", configId);

            // Any matching row counts as existing; the rows themselves are discarded.
            return !DataSetUtil.IsEmptyRows(DataAccess.GetDBDataSet(sql, ParamList));
        }
        public bool IsExists(string configId, int funcId, string sourceId, string remindUserId, DateTime time)
        {
            // Matches only when year, month, day and hour all agree. On one day, 09:05 and 09:55
            // match, but 09:55 and 10:05 do not; minutes and seconds are ignored.
            string sql = @"select * from EMRemindHistory where 功能编号=@功能编号 and 配置编号=@配置编号 and  来源编号=@来源编号 and 提醒人=@提醒人 and  DATENAME(YEAR ,提醒时间)= DATENAME(YEAR ,@time) and DATENAME(MONTH ,提醒时间)=DATENAME(MONTH ,@time) and DATENAME(DAY ,提醒时间)=DATENAME(DAY ,@time) and DATENAME(HOUR ,提醒时间)=DATENAME(HOUR ,@time)";

            ParamList.Clear();
            ParamList.Add("@功能编号", funcId);
            ParamList.Add("@来源编号", sourceId);
            ParamList.Add("@提醒人", remindUserId);
            ParamList.Add("@time", time);
            ParamList.Add("@配置编号", configId);

            return !DataSetUtil.IsEmptyRows(DataAccess.GetDBDataSet(sql, ParamList));
        }
    }
}
