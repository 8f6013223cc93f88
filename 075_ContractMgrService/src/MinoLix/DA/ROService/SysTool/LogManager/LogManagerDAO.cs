/*
 * Reads and deletes rows in log tables by time window, building SQL text with SqlUtil and running
 * it through the inherited dataAccessIntf. Table and column names supplied by callers pass through
 * CheckName before being concatenated into SQL; day offsets, dates and IDs go in as parameters.
 * The (table, key) methods compute calendar windows with SQL Server datediff against getdate().
 * For weeks they use GetDayOfWeek, which numbers Monday as 1 and Sunday as 7. The
 * searchType/deleteType methods choose between two fixed tables and their column names.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;

namespace MinoLix.DA.ROService.SysTool.LogManager
{
    /// <summary>
    /// strSql and paraList are instance fields inherited from DataAccessBase, not locals. Every
    /// method overwrites strSql, and the parameterized ones clear paraList first, so calls on one
    /// instance must not overlap.
    /// </summary>
    public class LogManagerDAO : DataAccessBase
    {
        /// <summary>
        /// 获取本月的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件字段</param>
        /// <returns></returns>
        public DataSet GetLogByNowMonth(string table, string key)
        {
            // datediff(mm, key, getdate())=0 counts month boundaries crossed, so it keeps rows in
            // the current calendar month. This query has no parameters, so null is passed.
            strSql = SqlUtil.GetSelSql("*", CheckName(table), "datediff(mm," + CheckName(key) + ",getdate())=0", key);
            return this.dataAccessIntf.GetDBDataSet(strSql, null);
        }

        /// <summary>
        /// 获取本周的日志额信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件字段</param>
        /// <returns></returns>
        public DataSet GetLogByNowWeek(string table, string key)
        {

            // The window runs from this week's Monday up to now. On a Wednesday GetDayOfWeek gives
            // 3, so @p1 is 2 and getdate()-2 is Monday; the first datediff keeps rows on or after
            // Monday, and the second drops rows later than now. The unwrapped key is the same
            // string CheckName already accepted earlier in the expression, so a bad name has
            // already thrown.
            strSql = SqlUtil.GetSelSql("*", CheckName(table), "datediff(day," + CheckName(key) + ",getdate()-@p1)<=0 and datediff(ss," + key + ",getdate())>=0", key);
            // paraList is shared across methods, so it is cleared here to keep parameters from an
            // earlier call out of this query.
            paraList.Clear();
            paraList.Add("@p1", GetDayOfWeek(DateTime.Now) - 1);
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 获取今天的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件字段</param>
        /// <returns></returns>
        public DataSet GetLogByNowDay(string table, string key)
        {
            // Keeps only rows dated on the current calendar day: zero day boundaries between key
            // and now.
            strSql = SqlUtil.GetSelSql("*", CheckName(table), "datediff(day," + CheckName(key) + ",getdate())=0", key);
            return this.dataAccessIntf.GetDBDataSet(strSql, null);
        }

        /// <summary>
        /// 获取前一个星期的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件字段</param>
        /// <returns></returns>
        public DataSet GetLogByBeforeWeek(string table, string key)
        {
            // This selects the previous Monday-to-Sunday week. On a Wednesday @Dkey is 3, so
            // getdate()-3 is last Sunday and getdate()-9 is the Monday before it; rows from that
            // Monday through that Sunday are kept. On a Sunday @Dkey is 7, so the window is the
            // week ending the previous Sunday.
            strSql = SqlUtil.GetSelSql("*", CheckName(table), "datediff(day," + CheckName(key) + ",getdate()-@Dkey-6)<=0 and datediff(day," + key + ",getdate()-@Dkey)>=0", key);
            paraList.Clear();
            paraList.Add("@Dkey", GetDayOfWeek(DateTime.Now));
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 获取上个月信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件字段</param>
        /// <returns></returns>
        public DataSet GetLogByBeforeMonth(string table, string key)
        {
            // datediff(mm, ...)=1 means exactly one month boundary lies between key and now. That
            // is the previous calendar month, and it also works across a year change, for example
            // a December row seen in January.
            strSql = SqlUtil.GetSelSql("*", CheckName(table), "datediff(mm," + CheckName(key) + ",getdate())=1", key);
            return dataAccessIntf.GetDBDataSet(strSql, null);
        }

        /// <summary>
        /// 获取日志信息
        /// </summary>
        /// <param name="searchType">操作的类型</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>查询到的日志信息</returns>
        public DataSet GetLog(string searchType, DateTime startDate, DateTime endDate)
        {
            // searchType "1" picks VisistPageRecord and its column names. Any other value, null
            // included, picks VisistSysRecord.
            string tableNameStr = searchType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            string timeStr = searchType == "1" ? "进入时间" : "登录时间";
            string endTimeStr = searchType == "1" ? "退出时间" : "结束时间";

            // A row qualifies when it starts on or after @key and either ended before @key1, or
            // has a null end and started before @key1.
            strSql = SqlUtil.GetSelSql("*", tableNameStr, timeStr + ">=@key and (" + endTimeStr + "<@key1 or (" + timeStr + "<@key1 and " + endTimeStr + " is null))", timeStr);
               
            paraList.Clear();
            paraList.Add("@key", startDate.ToShortDateString());
            // @key1 is the day after endDate, so with a strict < comparison every record of
            // endDate itself is included. Both bounds are sent as current-culture short-date
            // strings, which drops any time of day.
            paraList.Add("@key1", endDate.AddDays(1).ToShortDateString());
            return dataAccessIntf.GetDBDataSet(strSql, paraList);
        }


        /// <summary>
        /// 获取最近的日志信息
        /// </summary>
        /// <param name="searchType">操作的类型</param>
        /// <returns></returns>
        public DataSet GetLog(string searchType)
        {
            string tableNameStr = searchType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            string timeStr = searchType == "1" ? "进入时间" : "登录时间";
            // Uses the same table and column choice as the overload above, without date bounds.
            // timeStr is passed as the final GetSelSql argument.
            strSql = SqlUtil.GetSelSql("*", tableNameStr, "1<>@p1", timeStr);
            paraList.Clear();
            paraList.Add("@p1", 1);
            return dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 删除一条的日志信息
        /// </summary>
        /// <param name="deleteType">操作的类型</param>
        /// <param name="Id">日志的ID</param>
        /// <returns></returns>
        public int DeleteSingleLog(string deleteType, string Id)
        {
            string tableNameStr = deleteType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            // Deletes by ID in the chosen table and returns whatever ExecuteNonQuery reports.
            strSql = SqlUtil.GetDelsql(tableNameStr, "ID=@ID");
            paraList.Clear();
            paraList.Add("@ID", Id);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql,paraList);
        }

        /// <summary>
        /// 删除一段日志
        /// </summary>
        /// <param name="deleteType">操作的类型</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public int DeleteLogByPeriod(string deleteType, DateTime startDate, DateTime endDate)
        {
            string tableNameStr = deleteType == "1" ? "VisistPageRecord" : "VisistSysRecord";
            string timeStr = deleteType == "1" ? "进入时间" : "登录时间";
            string endTimeStr = deleteType == "1" ? "退出时间" : "结束时间";

            // Unlike GetLog, both bounds here are inclusive (<=) and sent with the time of day
            // from DateTime.ToString. An endDate at midnight therefore stops at the start of that
            // day instead of covering it.
            strSql = SqlUtil.GetDelsql(tableNameStr, timeStr + ">=@key and (" + endTimeStr + "<=@key1 or (" + timeStr + "<=@key1 and " + endTimeStr + " is null))");
            paraList.Clear();
            paraList.Add("@key", startDate.ToString());
            paraList.Add("@key1", endDate.ToString());
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql,paraList);
        }

        /// <summary>
        /// 删除本月的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件语句</param>
        /// <returns></returns>
        public int DeleteLogByNowMonth(string table, string key)
        {
           // Uses the same current-month condition as GetLogByNowMonth, but deletes the rows
           // instead of selecting them.
           strSql = SqlUtil.GetDelsql(CheckName(table), "datediff(mm," + CheckName(key) + ",getdate())=0");
           paraList.Clear();
           paraList.Add("@MK", DateTime.Now.Month);
           paraList.Add("@YK", DateTime.Now.Year);
           return dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql, paraList);
        }

        /// <summary>
        /// 删除本周的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件语句</param>
        /// <returns></returns>
        public int DeleteLogByNowWeek(string table, string key)
        {
            // Uses the same Monday-to-now window as GetLogByNowWeek, with @p1 set to GetDayOfWeek
            // minus one.
            strSql = SqlUtil.GetDelsql(CheckName(table), "datediff(day," + CheckName(key) + ",getdate()-@p1)<=0 and datediff(ss," + key + ",getdate())>=0");
            paraList.Clear();
            paraList.Add("@p1", GetDayOfWeek(DateTime.Now) - 1);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        /// <summary>
        /// 删除今天的日志信息
        /// </summary>
        /// <param name="table">操作的日志表</param>
        /// <param name="key">条件语句</param>
        /// <returns></returns>
        public int DeleteLogByNowDay(string table, string key)
        {
            // Deletes today's rows. The statement uses no parameters, so null is passed instead of
            // paraList.
            strSql = SqlUtil.GetDelsql(CheckName(table), "datediff(day," + CheckName(key) + ",getdate())=0");
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql,null);
        }

        /// <summary>
        /// 删除前一个星期的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件语句</param>
        /// <returns></returns>
        public int DeleteLogByBeforeWeek(string table, string key)
        {
            // Uses the same previous-week window as GetLogByBeforeWeek, with @Dkey set to today's
            // GetDayOfWeek number.
            strSql = SqlUtil.GetDelsql(CheckName(table), "datediff(day," + CheckName(key) + ",getdate()-@Dkey-6)<=0 and datediff(day," + key + ",getdate()-@Dkey)>=0");
            paraList.Clear();
            paraList.Add("@Dkey", GetDayOfWeek(DateTime.Now));
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text,strSql, paraList);
        }

        /// <summary>
        /// 删除上一个月的日志信息
        /// </summary>
        /// <param name="table">操作的表</param>
        /// <param name="key">条件语句</param>
        /// <returns></returns>
        public int DeleteLogByBeforeMonth(string table, string key)
        {
            // Deletes the previous calendar month's rows, found by counting month boundaries as in
            // GetLogByBeforeMonth.
            strSql = SqlUtil.GetDelsql(CheckName(table), "datediff(mm," + CheckName(key) + ",getdate())=1");
            paraList.Clear();
            paraList.Add("@Mkey", DateTime.Now.Month - 1);
            paraList.Add("@Ykey", DateTime.Now.Year);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        /// <summary>
        /// 获取指定日期是星期几
        /// </summary>
        /// <param name="nowDataTime">指定的日期</param>
        /// <returns></returns>
        private int GetDayOfWeek(DateTime nowDataTime)
        {
            // Maps DayOfWeek to Monday=1 through Sunday=7, whereas the enum itself has Sunday as
            // 0. The week windows depend on Monday being 1. The initial 0 is returned only for a
            // value outside the seven named days.
            int i = 0;
            switch (nowDataTime.DayOfWeek)
            {
                case System.DayOfWeek.Friday: i = 5; break;
                case System.DayOfWeek.Monday: i = 1; break;
                case System.DayOfWeek.Saturday: i = 6; break;
                case System.DayOfWeek.Sunday: i = 7; break;
                case System.DayOfWeek.Thursday: i = 4; break;
                case System.DayOfWeek.Tuesday: i = 2; break;
                case System.DayOfWeek.Wednesday: i = 3; break;
            }
            return i;
        }

        /// <summary>
        /// 检查表名或字段名只含合法字符
        /// </summary>
        /// <param name="name">表名或字段名</param>
        /// <returns></returns>
        private static string CheckName(string name)
        {
            // Null or empty names are returned unchanged. Otherwise every character must be a
            // letter, digit, underscore, dot or square bracket, so "dbo.[Log_1]" passes, while a
            // space, comma or quote throws ArgumentException before any SQL is built.
            // char.IsLetterOrDigit accepts Unicode letters, so the Chinese column names pass too.
            if (!string.IsNullOrEmpty(name))
            {
                foreach (char c in name)
                {
                    if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '[' && c != ']')
                        throw new ArgumentException("Invalid identifier: " + name);
                }
            }
            return name;
        }
    }

}
