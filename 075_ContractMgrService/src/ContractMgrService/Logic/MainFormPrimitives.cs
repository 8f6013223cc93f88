/*
 * Wraps single-statement checks and cleanups for the main window: a process count, plus reads and
 * deletes on the login, edit-lock, session and temporary-image tables, each run through
 * DataSetPrimitives. RemoveUser deletes a user's EMCurrentLogin row, and a later
 * RemoveExpiredUsers call then drops that user's edit locks.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;

namespace ContractMgrService.Logic
{
    class MainFormPrimitives
    {
        public bool InstanceRunning()
        {
            Process[] procs = System.Diagnostics.Process.GetProcessesByName("EMWebAppServerV10");
            // True only when more than one process has this name; a single match, such as the
            // current process alone, gives false.
            return (procs != null && procs.Length > 1);
        }
        public string GetCompanyName()
        {
            string strsql = "SELECT 公司名称 FROM 公司信息表";

            // An empty string is returned if no company row exists, because ExecuteScalar then has
            // nothing to return.
            return Convert.ToString(DataSetPrimitives.ExecuteScalar(CommandType.Text, strsql));
        }
        public void RemoveUser(string userID)
        {            
            // A null or empty ID skips the delete entirely.
            if(!string.IsNullOrEmpty(userID))
            {
                string strsql = "DELETE FROM EMCurrentLogin Where USERID=@p1";
                DataSetPrimitives.ExecuteNonQuery(CommandType.Text,strsql,new string[]{"@p1"},new object[]{userID});
            }                   
        }

        // 移除已不在线用户的编辑锁定记录
        public void RemoveExpiredUsers()
        {
            string strSql = "delete from EMLockCurrentEditRecord where USERID not in (select distinct USERID from EMCurrentLogin)";

            DataSetPrimitives.ExecuteNonQuery(CommandType.Text, strSql);   
        }

        // 清除登录中残留的资源        
        public void ClearResources()
        {
            /* 两天前的Session记录及临时图片记录 */
            DateTime t = DateTime.Now.AddDays(-2);
            // Both deletes use the same cutoff t and an inclusive comparison. For a call at noon,
            // rows stamped at or before noon two days earlier are removed from both tables.
            DataSetPrimitives.ExecuteNonQuery(CommandType.Text,"DELETE FROM EMSession WHERE CreateTime <= @p1",new string[]{"@p1"},new object[]{t});
            DataSetPrimitives.ExecuteNonQuery(CommandType.Text,"DELETE FROM EMTempImage WHERE CreateTime <= @p1",new string[]{"@p1"},new object[]{t});
            
        }
        
        public DataSet GetOnlineUserList()
        {
            // The left outer join keeps logins that have no matching employee; their name column
            // is then null.
            string strSql = "select USERID 用户编号,员工表.姓名,ClientIP as IP地址,Logintime as 登录时间 from EMCurrentLogin left outer join 员工表 on EMCurrentLogin.UserID=员工表.员工编号";
            
            return DataSetPrimitives.SelectDataSet("员工表",strSql);
        }        
    }
}
