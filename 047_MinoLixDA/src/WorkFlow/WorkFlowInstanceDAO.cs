/*
 * Reads and writes rows of 流程实例表 through one GeneralTableDAO bound to that table. Lookups return a
 * WorkFlowInstance model, a DataTable or a DataSet; inserts copy a model into a row from the table
 * schema; updates and deletes build SQL with SqlUtil and run it through the helper's DaoService.
 * Every SQL-building method clears the helper's ParamList before adding values, because the same
 * list serves every call on this object. getWFInstanceData is the common query behind both lookups
 * by function number and source number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DataModel;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.DA;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 流程实例DAO
    /// </summary>
    public class WorkFlowInstanceDAO
    {
        /// <summary>
        /// Table name used both for the helper DAO and in every SQL statement built in this class.
        /// </summary>
        public const string TABLE_NAME = "流程实例表";

        /// <summary>
        /// One helper per instance; its ParamList and DaoService are reused by every method below,
        /// so calls on one object must not overlap.
        /// </summary>
        GeneralTableDAO dao = new GeneralTableDAO(WorkFlowInstanceDAO.TABLE_NAME);

        /// <summary>
        /// 根据流程实例编号获取流程实例(从流程实例表中获取)
        /// </summary>
        /// <param name="wfInstanceID">流程实例编号</param>
        /// <returns>流程实例</returns>
        public WorkFlowInstance GetWorkFlowInstance(string wfInstanceID)
        {
            // When EMIsNullOrEmpty holds for the ID, null is returned without querying.
            if (wfInstanceID.EMIsNullOrEmpty())
            {
                return null;
            }

            // GetRecords filters on 流程实例编号 equal to the ID and maps the rows to WorkFlowInstance
            // objects; only the first is returned, and no match gives null.
            List<WorkFlowInstance> list = this.dao.GetRecords<WorkFlowInstance>(
                new Dictionary<string, object>() { { "流程实例编号", wfInstanceID } });

            if (list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// 根据流程实例编号获取流程实例DataTable对象(从流程实例表中获取)
        /// </summary>
        /// <param name="wfInstanceID">流程实例编号</param>
        /// <returns>dt对象</returns>
        public DataTable GetWorkFlowInstanceDT(string wfInstanceID)
        {
            if (wfInstanceID.EMIsNullOrEmpty())
            {
                return null;
            }

            // Same filter as GetWorkFlowInstance, but the rows stay in a DataTable, which can be
            // edited and passed to UpdateWFInstance(DataTable).
            return this.dao.GetRecords(null, new Dictionary<string, object>() { { "流程实例编号", wfInstanceID } });
        }

        /// <summary>
        /// 更新流程实例数据
        /// </summary>
        /// <param name="dt_wfInstance">流程实例对应的DataTable</param>
        /// <returns>bool 是否成功</returns>
        public bool UpdateWFInstance(DataTable dt_wfInstance)
        {
            // Writes the changes held in the DataTable back through the helper's Update and
            // returns its bool result unchanged.
            return this.dao.Update(dt_wfInstance);
        }





        /// <summary>
        /// 获取流程实例的运行状态
        /// </summary>
        /// <param name="WFInstanceID">流程实例编号</param>
        /// <returns>运行状态，无值时为“启动”</returns>
        public string GetFlowRunStatus(string WFInstanceID)
        {

            string strSql = SqlUtil.GetSelSql("运行状态", TABLE_NAME, "流程实例编号=@WFInstanceID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            object obj = this.dao.DaoService.ExecuteScalar(System.Data.CommandType.Text, strSql, this.dao.ParamList);

            // null means no row matched and DBNull means the row's 运行状态 is empty; both report 启动.
            if (obj == DBNull.Value || obj == null)
            {
                return "启动";
            }
            return obj.ToString();
        }

        /// <summary>
        /// 添加流程实例信息
        /// </summary>
        /// <param name="wfInstance">流程实例</param>
        /// <returns>bool是否添加成功</returns>
        public bool InsertWFInstance(WorkFlowInstance wfInstance)
        {
            // The new row comes from the helper's TableSchema, so it already has the table's
            // columns before CopyToDataRow fills it.
            DataTable dt = this.dao.TableSchema;
            DataRow row = dt.NewRow();
            dt.Rows.Add(row);

            // Any failure while copying or saving is logged with the instance's text and reported
            // as false instead of being thrown.
            try
            {
                wfInstance.CopyToDataRow(row);
                this.dao.Update(dt);

                return true;
            }
            catch (Exception ex)
            {
                ErrLogger.Error(new Exception("插入流程实例失败。" + wfInstance.ToString(), ex));

                return false;
            }
        }

        /// <summary>
        /// 更新流程实例
        /// </summary>
        /// <param name="WFInstanceID">流程实例编号</param>
        /// <param name="endTime">终审时间</param>
        /// <param name="shareUserID">共享人编号</param>
        /// <param name="endResult">最终结论</param>
        /// <param name="runStatus">运行记录状态</param>
        /// <param name="currentApproveUserID">当前审批人编号</param>
        /// <param name="currentApproveUserName">当前审批人姓名</param>
        /// <returns></returns>
        public int UpdateWFInstance(string WFInstanceID, DateTime endTime,string shareUserID, string endResult, string runStatus, string currentApproveUserID, string currentApproveUserName)
        {
            // Sets final review time, final result, status, sharing user and current approver in
            // one statement; the return value is the count of rows changed, so 0 means no instance
            // has that ID.
            string strSql = SqlUtil.GetUpdatesql(TABLE_NAME, "终审时间=@endTime,最终结论=@endResult,运行状态=@runStatus,共享人编号=@shareUserID,当前审批人编号=@currentApproveUserID,当前审批人姓名=@currentApproveUserName", "流程实例编号=@WFInstanceID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            this.dao.ParamList.Add("@endTime", endTime);
            this.dao.ParamList.Add("@endResult", endResult);
            this.dao.ParamList.Add("@runStatus", runStatus);
            this.dao.ParamList.Add("@shareUserID", shareUserID);
            this.dao.ParamList.Add("@currentApproveUserID", currentApproveUserID);
            this.dao.ParamList.Add("@currentApproveUserName", currentApproveUserName);
            return this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }



        /// <summary>
        /// 更新流程实例
        /// </summary>
        /// <param name="WFInstanceID">流程实例编号</param>
        /// <param name="currentStepID">当前节点编号</param>
        /// <param name="currentStepName">当前节点名称</param>
        /// <param name="currentApproveUserID">当前审批人编号</param>
        /// <param name="currentApproveUserName">当前审批人姓名</param>
        /// <param name="shareUserID">共享人编号</param>
        /// <param name="endResult">最终结论</param>
        /// <param name="runStatus">运行记录状态</param>
        /// <returns></returns>
        public int UpdateWFInstance(string WFInstanceID, int currentStepID, string currentStepName, string currentApproveUserID, string currentApproveUserName, string shareUserID, string endResult, string runStatus)
        {
            // Moves the instance to a new step and approver and sets result and status, without
            // touching 终审时间; returns the count of rows changed.
            string strSql = SqlUtil.GetUpdatesql(TABLE_NAME, "当前节点编号=@currentStepID,当前节点名称=@currentStepName,当前审批人编号=@currentApproveUserID,当前审批人姓名=@currentApproveUserName,共享人编号=@shareUserID,最终结论=@endResult,运行状态=@runStatus", "流程实例编号=@WFInstanceID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            this.dao.ParamList.Add("@currentStepID", currentStepID);
            this.dao.ParamList.Add("@currentApproveUserID", currentApproveUserID);
            this.dao.ParamList.Add("@currentApproveUserName", currentApproveUserName);
            this.dao.ParamList.Add("@shareUserID", shareUserID);
            this.dao.ParamList.Add("@endResult", endResult);
            this.dao.ParamList.Add("@currentStepName", currentStepName);
            this.dao.ParamList.Add("@runStatus", runStatus);
            return this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }

        /// <summary>
        /// 更新流程实例
        /// </summary>
        /// <param name="WFInstanceID">流程实例编号</param>
        /// <param name="endTime">终审时间</param>
        /// <param name="endResult">最终结论</param>
        /// <param name="runStatus">运行记录状态</param>
        /// <returns></returns>
        public int UpdateWFInstance(string WFInstanceID, DateTime endTime, string endResult, string runStatus)
        {
            // Only closes the instance, leaving approver, step and sharing columns as they are.
            string strSql = SqlUtil.GetUpdatesql(TABLE_NAME, "终审时间=@endTime,最终结论=@endResult,运行状态=@runStatus", "流程实例编号=@WFInstanceID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            this.dao.ParamList.Add("@endTime", endTime);
            this.dao.ParamList.Add("@endResult", endResult);
            this.dao.ParamList.Add("@runStatus", runStatus);
            return this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }

        /// <summary>
        /// 更新流程实例
        /// </summary>
        /// <param name="Gind">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        /// <param name="principal">责任人</param>
        /// <param name="runStatus">运行记录状态</param>
        /// <returns></returns>
        public int UpdateWFInstance(int Gind, string sourceID, string principal, string runStatus)
        {
            // Matches on function number, source number and 责任人 together instead of the instance
            // ID, so one call can change the status of several rows.
            string strSql = SqlUtil.GetUpdatesql(TABLE_NAME, "运行状态=@runStatus", @"功能编号=@Gnid and 来源编号=@sourceID and 责任人=@principal");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@Gnid", Gind);
            this.dao.ParamList.Add("@sourceID", sourceID);
            this.dao.ParamList.Add("@principal", principal);
            this.dao.ParamList.Add("@runStatus", runStatus);
            return this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }
        /// <summary>
        /// 删除基于基础平台创建的流程实例信息
        /// </summary>
        ///<param name="WFInstanceID">流程实例编号</param>
        public int DeleteWFInstance(string WFInstanceID)
        {
            // Returns the count of deleted rows, which is 0 when the ID is not present.
            string strSql = SqlUtil.GetDelsql(TABLE_NAME, "流程实例编号=@WFInstanceID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            return this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }
        /// <summary>
        /// 删除基于基础平台创建的流程实例信息
        /// </summary>
        /// <param name="SourceID"></param>
        /// <param name="GNID"></param>
        public void DeleteWFInstance(string SourceID,int GNID)
        {
            // Deletes every instance for this source record and function number, whatever its
            // workflow number, and reports no count.
            string strSql = SqlUtil.GetDelsql(TABLE_NAME, "来源编号=@SourceID and 功能编号=@GNID");
            this.dao.ParamList.Clear();
            this.dao.ParamList.Add("@SourceID", SourceID);
            this.dao.ParamList.Add("@GNID", GNID);
            this.dao.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }
        /// <summary>
        /// 获取已终审的流程实例信息
        /// </summary>
        /// <param name="Gnid">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        /// <param name="WFID">流程编号</param>
        /// <returns>已审批完的流程实例信息</returns>
        public DataSet GetEndedWFInstanceInfo(int Gnid, string sourceID, string WFID)
        {
            DataSet ds = this.getWFInstanceData(Gnid, sourceID, WFID);
            // The table is cut down with the filter 终审时间 is not null, so only instances with a
            // recorded final review time stay in the returned set.
            ds.Tables[0].RemoveRecordsNotInFilter("终审时间 is not null");
            return ds;
        }

        /// <summary>
        /// Shared query for the lookups by function number and source number; it returns every
        /// matching row.
        /// </summary>
        private DataSet getWFInstanceData(int Gnid, string sourceID, string WFID)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            this.dao.ParamList.Clear();
            // The workflow term is added only when WFID has a value: with a WFID the condition
            // reads 流程编号=@WFID and 功能编号=@Gnid and 来源编号=@sourceID, without one it starts at
            // 功能编号=@Gnid.
            if (!WFID.EMIsNullOrEmpty())
            {
                sb.Append(" 流程编号=@WFID ");
                this.dao.ParamList.Add("@WFID", WFID);
                sb.Append(" and ");
            }
            sb.Append(" 功能编号=@Gnid ");
            this.dao.ParamList.Add("@Gnid", Gnid);
            sb.Append(" and 来源编号=@sourceID ");
            this.dao.ParamList.Add("@sourceID", sourceID);
            string strSql = SqlUtil.GetSelSql("*", WorkFlowInstanceDAO.TABLE_NAME, sb.ToString());
            return this.dao.DaoService.GetDBDataSet(System.Data.CommandType.Text, strSql, this.dao.ParamList);
        }

        /// <summary>
        /// 获取流程实例信息
        /// </summary>
        /// <param name="Gnid">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        /// <param name="WFID">流程编号</param>
        /// <returns>WorkFlowInstance</returns>
        public WorkFlowInstance GetWorkFlowInstance(int Gnid, string sourceID, string WFID)
        {
            DataSet ds = this.getWFInstanceData(Gnid, sourceID, WFID);
            // Both a DataSet without tables and a table without rows give null; otherwise only the
            // first row is copied into a new model, and any further matches are ignored.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            WorkFlowInstance wfInstance = new WorkFlowInstance();
            wfInstance.CopyFromDataRow(ds.Tables[0].Rows[0]);
            return wfInstance;
        }
    }
}
