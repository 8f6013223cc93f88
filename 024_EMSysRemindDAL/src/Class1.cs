/*
 * Reads reminder-related data through the inherited DaoService and writes reminder records and log
 * rows. Most reads build a SELECT with SqlUtil and return the resulting DataSet unchanged.
 * Inserting a reminder runs in two steps. RemindData first expands one EMSysRemind into rows of an
 * in-memory table shaped like 预警提醒信息表. AddRemind then pushes those rows through a DbDataAdapter
 * whose insert command is derived by a command builder. WriteRemindLog instead fills the inherited
 * ParamList and runs a parameterised INSERT, so it depends on clearing that shared list first.
 */
using System;
using EMSysRemindDAL.DataModel;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;

namespace EMSysRemindDAL
{
    /// <summary>
    /// Has only a parameterless constructor and no other members.
    /// </summary>
    public class EmptyRemindHelper
    {
        public EmptyRemindHelper() { }
    }

    /// <summary>
    /// Data access for the reminder module; every query goes through members inherited from
    /// DAOBase.
    /// </summary>
    public class SysRemindDAL : MinoLix.DA.DAOBase
    {

        /// <summary>
        /// 获取员工数据集
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmployeeData()
        {
            string strSql = SqlUtil.GetSelSql("员工编号,姓名,上级员工编号,移动电话,邮件", "员工视图");
            return DaoService.GetDBDataSet(strSql);           
        }

        /// <summary>
        /// 获取提醒功能模块数据集
        /// </summary>
        /// <returns></returns>
        public DataSet GetRemindProjectData() 
        {
            string strSql = SqlUtil.GetSelSql("*", "EMSysModuleRemindConfigView");
            return DaoService.GetDBDataSet(strSql);        
        }

        /// <summary>
        /// 获取提醒日志集
        /// </summary>
        /// <returns></returns>
        public DataSet GetRemindLogData() 
        {
            string strSql = SqlUtil.GetSelSql("*", "EMSysRemindLog", null, "RemindDate");

            return DaoService.GetDBDataSet(strSql);        
        }

        /// <summary>
        /// 调用函数，获取业务表数据集
        /// </summary>
        /// <param name="tableName">业务表名</param>
        /// <param name="whereStr">Where条件</param>
        /// <returns></returns>
        public DataSet GetModuleData(string tableName,string whereStr) 
        {
            // tableName and whereStr are handed to SqlUtil as the table and condition text, so
            // both go into the SQL string as given rather than as parameters.
            string strSql = SqlUtil.GetSelSql("*", tableName, whereStr);
            return DaoService.GetDBDataSet(strSql);       
        }

        /// <summary>
        /// 获取提醒消息编辑信息数据集
        /// </summary>
        /// <param name="RemindObj">单次提醒编辑DataModel</param>
        /// <returns></returns>
        private DataSet RemindData(EMSysRemind RemindObj)
        {
            // The condition 1=2 matches no row, so this query only obtains a table with the
            // columns of 预警提醒信息表, into which new rows are added below.
            string strSql = SqlUtil.GetSelSql("*", "预警提醒信息表", "1=2");
            DataSet ds = DaoService.GetDBDataSet(strSql);

            // Produces one row per entry in RemindManList. Three recipients give three rows that
            // share function, source, principal, type, content, time and theme, and differ only in
            // 提醒人编号 and key. An empty list gives no rows; a null list throws when enumerated.
            foreach (string RemindMan in RemindObj.RemindManList)
            {
                DataRow dr = ds.Tables[0].NewRow();
                // Each row gets a fresh Guid as its key, so repeated calls with the same model
                // insert new rows instead of colliding.
                dr["预警提醒信息编号"] = Guid.NewGuid();
                dr["功能编号"] = RemindObj.FunId;
                dr["来源编号"] = RemindObj.SourceID;
                dr["责任人"] = RemindObj.PrincipalCode;
                dr["提醒人编号"] = RemindMan;
                dr["提醒类别"] = RemindObj.RemindType;
                dr["提醒内容"] = RemindObj.RemindContent;
                dr["提醒时间"] = RemindObj.Reminddate;
                dr["提醒主题"] = RemindObj.Remindtheme;
                ds.Tables[0].Rows.Add(dr);
            }


            // Rows were added rather than loaded, so each carries the Added state that makes the
            // adapter's Update issue an INSERT for it.
            return ds;
        }

        /// <summary>
        /// 插入提醒消息
        /// </summary>
        /// <param name="RemindObj">单次提醒编辑Model</param>
        /// <returns></returns>
        public bool AddRemind(EMSysRemind RemindObj)
        {
            bool isSucceed = false;
            DataSet ds = RemindData(RemindObj);
            IEMDataAccess ida = DaoService;
            DbDataAdapter myDataAdapter = ida.GetDBDataAdapter();
            DbCommandBuilder myCommandBuilder = ida.GetDBCommandBuilder(myDataAdapter);

            // The command builder derives the INSERT from the adapter's SelectCommand, so this
            // query must be set before GetInsertCommand is called; 1<>1 keeps it from returning
            // data.
            myDataAdapter.SelectCommand = ida.GetDbCommand(ida.GetDbConn());
            myDataAdapter.SelectCommand.CommandText = string.Format("SELECT * FROM 预警提醒信息表 WHERE 1<>1");
            try
            {
                myDataAdapter.InsertCommand = myCommandBuilder.GetInsertCommand();
                // Update sends one INSERT per Added row; with an empty table nothing is sent and
                // the method still reports success.
                myDataAdapter.Update(ds);
                isSucceed = true;
                myCommandBuilder.Dispose();
                myDataAdapter.Dispose();
            }
            catch (SqlException ex)
            {
                // A SqlException leaves isSucceed false, disposes the builder and adapter and is
                // rethrown, so the caller gets either true or an exception.
                myCommandBuilder.Dispose();
                myDataAdapter.Dispose();
                throw ex;
            }
            return isSucceed;
        }

        /// <summary>
        /// 插入提醒日志表
        /// </summary>
        /// <param name="funID">模块ID</param>
        /// <param name="sourceID">源ID</param>
        /// <param name="remindMan">提醒人</param>
        /// <param name="date">日志时间</param>
        /// <returns></returns>
        public int WriteRemindLog(int funID, string sourceID, string remindMan, DateTime date) 
        {
            string strSql = SqlUtil.GetInsertsql("EMSysRemindLog", "FunID,SourceFieldValue,RemindManID,RemindDate", "@FunID,@SourceFieldValue,@RemindManID,@RemindDate");
            // ParamList is shared inherited state; clearing it first keeps parameters from an
            // earlier call out of this INSERT.
            ParamList.Clear();
            ParamList.Add("@FunID", funID);
            ParamList.Add("@SourceFieldValue", sourceID);
            ParamList.Add("@RemindManID", remindMan);
            ParamList.Add("@RemindDate", date);
            // Returns whatever ExecuteNonQuery reports for this single INSERT.
            return DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);  
        }

        /// <summary>
        /// 获取节假日dataset（公用）
        /// </summary>
        /// <returns></returns>
        public DataSet GetNoWorkDays()
        {
            // Only the NoWorkDate column is read from EMNoWorkDays.
            string strSql = SqlUtil.GetSelSql("NoWorkDate", "EMNoWorkDays");
            return DaoService.GetDBDataSet(strSql);
        }

        /// <summary>
        /// 获取工作时间段 (公用)
        /// </summary>
        /// <returns></returns>
        public DataSet GetWorkTimeSpanDS()
        {
            string strSql = SqlUtil.GetSelSql("StartHour,OverHour,StartMinute,OverMinute,StartDate,OverDate", "EMWorkTimespan");
            return DaoService.GetDBDataSet(strSql);
        }

    }


}
