/*
 * Manages rows in the approval lock table, keyed by approval record number and operation type: it
 * reads, inserts and deletes them. It also checks the current-login table and looks up active
 * business agencies. Insert and delete return true on success; on any exception they log it and
 * return false, so callers see failure only as false. IsOnline likewise turns a failing query into
 * false, and each method clears the inherited ParamList before adding its parameters.
 */
using System;
using System.Data;
using NLog;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.Util.Str;


namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 审批加锁DAO
    /// </summary>
    public class ApproveLockDAO : DAOBase
    {
        /// <summary>
        /// 根据审批记录编号和操作类型获取加锁表信息
        /// </summary>
        /// <param name="apprecordID">审批记录编号</param>
        /// <param name="lockType">操作类型</param>
        /// <returns>加锁表记录</returns>
        public DataSet GetLockRecord(string apprecordID, string lockType)
        {
            // Both the record number and the operation type must match; an empty DataSet is
            // returned as is, so callers check the row count.
            string sqlStr = SqlUtil.GetSelSql("*", "审签加锁表", "审批记录编号=@apprecordID "+
                " AND 操作类型=@lockType");
            ParamList.Clear();
            ParamList.Add("@apprecordID", apprecordID);
            ParamList.Add("@lockType", lockType);
            return DaoService.GetDBDataSet(CommandType.Text, sqlStr, ParamList);
        }

        /// <summary>
        /// 从加锁表删除锁
        /// </summary>
        /// <param name="apprecordID">审批记录编号</param>
        /// <param name="lockType">操作类型</param>
        /// <returns>布尔值，操作成功返回真，否则返回假</returns>
        public Boolean DeleteLockRecord(string apprecordID, string lockType)
        {
            try
            {
                string sqlStr = SqlUtil.GetDelsql("审签加锁表", "审批记录编号=@apprecordID "+
                " AND 操作类型=@lockType"); ;
                ParamList.Clear();
                ParamList.Add("@apprecordID", apprecordID);
                ParamList.Add("@lockType", lockType);
                // The affected-row count is not checked, so deleting a lock that does not exist
                // still returns true.
                DaoService.ExecuteNonQuery(CommandType.Text, sqlStr, ParamList);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 向加锁表插入记录
        /// </summary>
        /// <param name="apprecordID">审批记录编号</param>
        /// <param name="lockType">操作类型</param>
        /// <returns>布尔值，操作成功返回真，否则返回假</returns>
        public Boolean InsertLockRecord(string apprecordID, string lockType,string AppUserID)
        {
            try
            {
                // The registration date comes from the application server's clock through
                // DateTime.Now, not from the database.
                string sqlStr = SqlUtil.GetInsertsql("审签加锁表", "审批记录编号,操作类型,审批人编号,登记日期", "@apprecordID,@lockType,@appUserID,@regDate");
                ParamList.Clear();
                ParamList.Add("@apprecordID", apprecordID);
                ParamList.Add("@lockType", lockType);
                ParamList.Add("@AppUserID", AppUserID);
                ParamList.Add("@regDate", DateTime.Now);
                DaoService.ExecuteNonQuery(CommandType.Text, sqlStr, ParamList);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 判断用户是否在线
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns>布尔值，用户在线返回真，否则返回假</returns>
        public Boolean IsOnline(string userID)
        {
            try
            {
                string sqlStr = SqlUtil.GetSelSql("USERID", "EMCurrentLogin", "USERID=@userID");
                ParamList.Clear();
                ParamList.Add("@userID", userID);
                // Any row for the user in EMCurrentLogin counts as online; when the query fails,
                // the error is logged and the user is reported as offline.
                if (DaoService.GetDBDataSet(CommandType.Text, sqlStr, ParamList).Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据责任人编号得到业务代理表信息
        /// </summary>
        /// <param name="userId">责任人编号</param>
        /// <param name="errorMsg">错误提示信息</param>
        /// <returns>业务代理，有效期内的数据</returns>
        public DataSet GetWorkSupplyByUserID(string userId,out string errorMsg)
        {
            // Starts as an empty DataSet, so on failure the caller gets an empty set together with
            // the error text.
            DataSet result = new DataSet();
            //结束日期大于等于当前日期为本期代理
            string sql = "select * from 业务代理视图 where 责任人=@责任人 AND "
                    + "代理结束日期>=@代理结束日期 AND 启用标志=@启用标志";
            try
            {
                ParamList.Clear();
                ParamList.Add("@责任人", userId);
                // Comparing with today's date at midnight, an agency ending today stays current
                // for the whole day.
                ParamList.Add("@代理结束日期", DateTime.Today);
                // Only agencies whose enabled flag is true are returned; the flag is bound as a
                // bool.
                ParamList.Add("@启用标志", true);
                result = DaoService.GetDBDataSet(sql, ParamList);
                errorMsg = "";
            }
            catch (Exception ex)
            {
                // errorMsg carries the full exception text, including the stack trace; an empty
                // string signals success.
                errorMsg = ex.ToString();
            }
            return result;
        }
    }
}
