/*
 * Reads and writes the SysEMGlobalConfig settings, deletes old rows from EMLogPageUrl, and finds a
 * user's latest page access time. GetConfig delegates to DataServer.GetTableDataXml. The other
 * methods use the inherited paraList and dataAccessIntf and clear paraList before adding
 * parameters. UpdateConfig catches exceptions and reports them through errMsg.
 * UpdateGlobalConfigDataOnline, DeleteLogPageUrl and GetLogData return row counts or data directly
 * and let exceptions propagate to the caller.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
    /// <summary>
    /// 系统全局配置服务类
    /// </summary>
    class GlobalConfigServer:DataAccessBase
    {
        /// <summary>
        /// 获取系统全局配置
        /// </summary>
        /// <param name="dataXml">返回配置数据</param>
        /// <returns></returns>
        public bool GetConfig(out string dataXml,out string errMsg)
        {
            return new DataServer().GetTableDataXml("SysEMGlobalConfig", "1", "1", out dataXml, out errMsg);
        }

        /// <summary>
        /// 更新系统全局配置
        /// </summary>
        /// <returns></returns>
        public bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, int forceRemindPeriod, int decimalDigit, string printPost, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            try
            {
                this.paraList.Clear();
                // The three flag arguments arrive as strings and are stored as the result of
                // Util.BoolToInt.
                this.paraList.Add("@autoEditDutyPerson", Util.BoolToInt(autoEditDutyPerson));
                this.paraList.Add("@PageAccLog", Util.BoolToInt(PageAccLog));
                this.paraList.Add("@forceEdition", Util.BoolToInt(forceEdition));
                this.paraList.Add("@forceRemindPeriod", forceRemindPeriod);
                this.paraList.Add("@decimalDigit", decimalDigit);
                string sql="";
                // Loads the table to check whether the print post column exists; when it does not,
                // printPost is ignored and the other five settings are still written.
                if (dataAccessIntf.GetDBDataSet("select * from SysEMGlobalConfig",null).Tables[0].Columns.Contains("允许付款申请打印岗位编号"))
                {
                    sql = SqlUtil.GetUpdatesql("SysEMGlobalConfig",
                                                                   "允许修改自动责任人=@autoEditDutyPerson,允许记录页面访问日志=@PageAccLog,系统强制保留记录版本=@forceEdition,系统强制提醒周期=@forceRemindPeriod,小数位数=@decimalDigit,允许付款申请打印岗位编号=@printPost", null);
                    // @printPost is added only in this branch, where the SQL refers to it.
                    this.paraList.Add("@printPost", printPost);
                }else
                {
                    sql = SqlUtil.GetUpdatesql("SysEMGlobalConfig",
                                                                   "允许修改自动责任人=@autoEditDutyPerson,允许记录页面访问日志=@PageAccLog,系统强制保留记录版本=@forceEdition,系统强制提醒周期=@forceRemindPeriod,小数位数=@decimalDigit", null);
                }
                int count = dataAccessIntf.ExecuteNonQuery(CommandType.Text,sql,this.paraList);
                // Zero affected rows, for example when the table has no row, returns false with an
                // empty errMsg.
                if (count > 0)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 更改自动退出时间
        /// </summary>
        /// <returns></returns>
        public int UpdateGlobalConfigDataOnline(int autounonline)
        {
            // An empty condition string is passed, so no row filter is supplied.
            string sql = SqlUtil.GetUpdatesql("SysEMGlobalConfig", "自动下线时间=@autounonline", "");
            this.paraList.Clear();
            this.paraList.Add("@autounonline", autounonline);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, this.paraList);
        }

        /// <summary>
        /// 删除昨天的页面访问日志
        /// </summary>
        /// <returns></returns>
        public int DeleteLogPageUrl()
        {
            this.paraList.Clear();
            // The cutoff is exactly 24 hours before now, not midnight; a call at 10:00 deletes
            // rows logged before 10:00 the previous day.
            this.paraList.Add("@LogDate", DateTime.Now.AddDays(-1));
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text,SqlUtil.GetDelsql("EMLogPageUrl","LogDate<@LogDate"),this.paraList);
        }

        /// <summary>
        /// 获取当前用户最近访问页面的时间
        /// </summary>
        /// <returns></returns>
        public DataSet GetLogData( string userId)
        {
            // MAX returns one row, whose LogDate is NULL when the user has no log entries.
            string strSql = SqlUtil.GetSelSql("MAX(LogDate) AS LogDate", "EMLogPageUrl", "USERID=@USERID");
            this.paraList.Clear();
            this.paraList.Add("@USERID",userId);
            return dataAccessIntf.GetDBDataSet(strSql,this.paraList);
        }
    }
}
