/*
 * Reads and maintains per-employee reminder data through the inherited paraList and dataAccessIntf
 * members. Each method clears paraList and fills in the parameters its SQL needs. It then runs one
 * or two statements and reports success as a bool, with result rows as XML in an out string. Any
 * exception is turned into errMsg by ExceptionHandler. Because paraList is instance state that
 * every method refills, calls on one instance must not overlap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.RemindServer
{
    internal class Reminder : DataAccessBase
    {
        public Reminder()
        {
        }

        /// <summary>
        /// 判断当前职员是否有提醒信息
        /// </summary>
        /// <param name="userCode">工号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true:取得提醒信息,false:获取提醒信息失败</returns>
        public bool GetSysRemindInfo(string userCode, string storedProcedureName,out string dataXml, out string errMsg)
        {
            dataXml = string.Empty;
            errMsg = string.Empty;
            bool isSuccess = false;
            try
            {
                // Only a procedure configured in EMSynthesisRemind (as the ApplySoftName under
                // which the callers also read the reminder's items) is run.
                paraList.Clear();
                paraList.Add("@ApplySoftName", storedProcedureName);
                // The lookup only tests whether any row matches; the ApplySoftName values it
                // returns are not read.
                if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dataAccessIntf.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("ApplySoftName", "EMSynthesisRemind", "ApplySoftName=@ApplySoftName"), paraList)))
                {
                    errMsg = "未配置的提醒存储过程！";
                    return false;
                }
                // The check's parameter must be removed here, because the procedure call below
                // receives only @EmployeeID.
                paraList.Clear();
                paraList.Add("@EmployeeID", userCode);
                // The connection is opened explicitly and is closed on both the success and the
                // error path.
                dataAccessIntf.GetDbConn().Open();
                DataSet ds = new DataSet();
                SqlDataAdapter sda = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
                SqlCommand sqlCom = (SqlCommand)dataAccessIntf.GetDbCommand(storedProcedureName, paraList);
                // Setting StoredProcedure makes storedProcedureName run as a procedure name rather
                // than as SQL text.
                sqlCom.CommandType = CommandType.StoredProcedure;
                sda.SelectCommand = sqlCom;
                // Fill puts each result set the procedure returns into its own table of ds.
                sda.Fill(ds);
                dataAccessIntf.GetDbConn().Close();
                dataXml = ds.GetXml();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                isSuccess = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                // Closing here as well leaves the connection closed when Open, Fill or the casts
                // throw.
                dataAccessIntf.GetDbConn().Close();
            }
            return isSuccess;
        }
          /// <summary>
        /// 判断当前职员是否有协作提醒
        /// </summary>
        /// <param name="userCode">工号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true:取得提醒信息,false:获取提醒信息失败</returns>
        public bool GetCooperateRemindInfo(string userCode, out string dataXml, out string errMsg)
        {
            dataXml = string.Empty;
            errMsg = string.Empty;
            bool isSuccess = false;
            try
            {
                // Returns every reminder in the view addressed to the employee, whatever its
                // category; an employee with none still gets a successful call with no rows.
                string seleString = MinoLix.Util.Str.SqlUtil.GetSelSql("提醒主题,来源编号,功能编号,功能名称,提醒内容,提醒类别,提供人姓名,编号", "提醒信息视图", "被提醒人编号=@EmployeeID ");
                paraList.Clear();
                paraList.Add("@EmployeeID", userCode);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(seleString, paraList));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSuccess = false;
            }

            return isSuccess;
        }     
        public bool DeleteRemindInfo(string strKeyFieldValue, out string errMsg)
        {
            errMsg = "";
            bool bSuccess = false;
            try
            {
                string queryString = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "提醒信息表", "编号=@Code");
                paraList.Clear();
                paraList.Add("@Code", strKeyFieldValue);
                DataSet ds = dataAccessIntf.GetDBDataSet(queryString, paraList);
                // If no reminder has this 编号, Rows[0] throws and the catch reports it, so an
                // unknown id returns false with an error message.
                DateTime lastAddDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["登记日期"]);
                // Deletion is allowed when 可以手动删除 reads "true" in any letter case, or once 登记日期 is
                // more than five days old. For example, a reminder registered on the 1st at 09:00
                // passes the age test after the 6th at 09:00.
                if (String.Compare(ds.Tables[0].Rows[0]["可以手动删除"].ToString(), "true",true) == 0 || lastAddDate.AddDays(5) < DateTime.Now)
                {
                    string strSQL = MinoLix.Util.Str.SqlUtil.GetDelsql("提醒信息表", "编号=@Code");
                    // paraList still holds @Code from the lookup above, so the DELETE reuses it
                    // without refilling.
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSQL, paraList);
                    bSuccess = true;
                }
                else
                {
                    errMsg = "您不能删除当前提醒信息！";
                }
            }
            catch (Exception exc)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(exc);
                bSuccess = false;
            }
            return bSuccess;
        }
        /// <summary>
        /// 更改个人配置中提前天数
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="strAheadDate">提前天数</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool EditPersonalityAheadDate(string userID, string strAheadDate, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // The day count is bound as the caller's string, leaving conversion to the
                // database. A user with no config row is updated in zero rows, and the method
                // still returns true.
                string updateSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("SysEMPersonalityConfig", "defaultRemindAheadDateNumber=@DateNum", "userid=@EmployeeID");
                paraList.Clear();
                paraList.Add("@EmployeeID", userID);
                paraList.Add("@DateNum", strAheadDate);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList);
                result = true;
            }
            catch(Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
    }
}
