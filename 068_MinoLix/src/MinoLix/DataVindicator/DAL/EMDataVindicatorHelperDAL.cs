/*
 * Data-access helper that writes and removes edit-lock rows in EMLockCurrentEditRecord and reads
 * plan-task turn-on configuration from EMPlanTaskTurnOnConfigView by PlanGNID or AlterGNID. Each
 * method clears the inherited ParamList before adding its own parameters, so values from an
 * earlier call on the same instance do not carry over. The lock methods run through DataAccess and
 * rethrow after logging, while the lookups run through DaoService.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml.Schema;
using NLog;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.DA;

namespace MinoLix.DataVindicator.DAL
{
    public class EMDataVindicatorHelperDAL : DAOBase
    {
        public EMDataVindicatorHelperDAL()
        {
        }

        public bool LockData(int funCode, string srcId, string appId, string userCode, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                // Each lock row gets a fresh GUID as ID and the server's local time as LockTime;
                // the insert does not check for an existing lock on the same record.
                string sqlstr = SqlUtil.GetInsertsql("EMLockCurrentEditRecord", "ID,EMSourceID,APPID,USERID,GNID,LockTime", "@ID,@SourceID,@AppID,@UserCode,@GNID,@LockTime");
                ParamList.Clear();
                ParamList.Add("@SourceID", srcId);
                ParamList.Add("@AppID", appId);
                ParamList.Add("@UserCode", userCode);
                ParamList.Add("@GNID", funCode);
                ParamList.Add("@ID", Guid.NewGuid());
                ParamList.Add("@LockTime", DateTime.Now);

                DataAccess.ExecuteNonQuery(CommandType.Text, sqlstr, ParamList);

                result = true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex.ToString());
                errMsg = ex.Message.ToString();
                result = false;
                // After logging and filling errMsg the exception is rethrown, so the method only
                // ever returns true and callers must catch to see a failure.
                throw ex;
            }

            return result;
        }

        public bool UnLockData(int funCode, string srcId, string userCode, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                // Removes every lock row for that record, user and function; appId is not part of
                // the match, so locks taken under any APPID are cleared.
                string sqlstr = SqlUtil.GetDelsql("EMLockCurrentEditRecord", "EMSourceID=@SourceID and USERID=@UserCode and GNID=@GNID");
                ParamList.Clear();
                ParamList.Add("@SourceID", srcId);
                ParamList.Add("@UserCode", userCode);
                ParamList.Add("@GNID", funCode);

                DataAccess.ExecuteNonQuery(CommandType.Text, sqlstr, ParamList);

                result = true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex.ToString());
                errMsg = ex.Message.ToString();
                result = false;
                throw ex;
            }

            return result;
        }

        /// <summary> 获取子功能代码
        /// 根据父功能代码获取子功能代码
        /// </summary>
        /// <param name="gnid"></param>
        /// <returns></returns>
        public DataSet GetPlanTaskTurnOnCfgByPlanGNID(int gnid)
        {
            // Returns all matching columns of the view as a DataSet; a function code with no
            // configuration gives whatever empty result DaoService returns.
            string sqlstr = SqlUtil.GetSelSql("*", "EMPlanTaskTurnOnConfigView", "PlanGNID=@PlanGNID");

            this.ParamList.Clear();
            this.ParamList.Add("@PlanGNID", gnid);
            return this.DaoService.GetDBDataSet(sqlstr, this.ParamList);
        }

        /// <summary> 获取子更正功能代码
        /// 根据父功能代码获取子更正代码
        /// </summary>
        /// <param name="gnid"></param>
        /// <returns></returns>
        public DataSet GetPlanTaskTurnOnCfgByAlterGNID(int gnid)
        {
            // Same query as the plan lookup, filtered on AlterGNID instead of PlanGNID.
            string sqlstr = SqlUtil.GetSelSql("*", "EMPlanTaskTurnOnConfigView", "AlterGNID=@AlterGNID");

            this.ParamList.Clear();
            this.ParamList.Add("@AlterGNID", gnid);
            return this.DaoService.GetDBDataSet(sqlstr, this.ParamList);
        }
    }
}
