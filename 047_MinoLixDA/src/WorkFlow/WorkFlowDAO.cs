/*
 * Reads workflow templates from 工作流程表 by function number, allowed post and id, and rewrites the
 * approval chain of a running form. InsertWorkFlowNode and ModifyMootNodePostion both copy the
 * current workflow row to a new temporary workflow with a fresh GUID. They copy its steps,
 * renumbered around an inserted node or with changed countersign posts, then repoint the form's
 * approval records and workflow instance to the copy. When the source was itself temporary, it is
 * deleted. Every method that uses the inherited ParamList clears it before adding its own
 * parameters, so a helper called mid-method replaces what was set before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DataModel;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Str;
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using System.Data.Common;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 工作流模板
    /// </summary>
    public class WorkFlowDAO : DAOBase
    {

        #region 获取基础数据
        /// <summary>
        /// 根据当前岗位编号和GNID 得到工作流模板数据
        /// </summary>
        /// <param name="gnid">GNID</param>
     
        /// <returns></returns>
        public DataSet GetDataSetFromWorkFlow(int gnid)
        {
            // Returns every workflow of the function number, with no filter on status or post.
            string sql = SqlUtil.GetSelSql("流程编号,流程名称,功能编号,责任人,详细说明,提醒内容,工作流类型,显示审批状态字段",
                "工作流程表 ", "功能编号=@gnid ");
            ParamList.Clear();
         
            ParamList.Add("@gnid", gnid);
            
           return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取数据集合
        /// 类  型：修改
        /// 说  明：添加了对岗位可用工作流的筛选
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <param name="currentPostIdList">岗位编号</param>
        /// <returns>数据集</returns>
        public DataSet LXG_GetDataSETFromWorkFlow(int gnid, string[] currentPostIdList)
        {
            ParamList.Clear();
            // Each post adds an OR'd LIKE with %post%, so a workflow matches when its 允许使用岗位编号
            // contains any listed post; only enabled workflows (状态=1) are returned, temporary ones
            // included.
            StringBuilder whereSql = new StringBuilder("功能编号=@gnid  and 状态=@openFlag and (");
            for (int i = 0; i < currentPostIdList.Length; i++)
            {
                whereSql.Append("允许使用岗位编号 like @currentPostId" + i + " or ");
                ParamList.Add("@currentPostId" + i, "%" + currentPostIdList[i] + "%");
            }
            // Cutting at the last "or" drops the trailing "or " before the closing bracket: for
            // ["A","B"] the filter ends "like @currentPostId1 )". An empty array leaves no "or",
            // LastIndexOf gives -1 and Substring throws, so at least one post is required.
            string sql = SqlUtil.GetSelSql("流程编号,流程名称,功能编号,启用复杂约束,数值型约束字段,下限值 as 数值约束下限条件,上限值 as 数值约束上限条件,字符型约束字段,约束内容 as 字符型约束条件,详细说明,工作流类型,复杂约束内容",
          "工作流程表 ",whereSql.ToString().Substring(0,whereSql.ToString().LastIndexOf("or")) + ")");
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@openFlag", 1);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据当前岗位编号和GNID 得到工作流模板数据
        /// </summary>
        /// <param name="gnid">GNID</param>
        /// <param name="currentPostId">当前岗位编号</param>
        /// <returns></returns>
        public DataSet GetDataSETFromWorkFlow(int gnid,string currentPostId)
        {
            // Single-post variant that also skips temporary workflows, treating a null 是否临时工作流 as
            // not temporary.
            StringBuilder whereSql = new StringBuilder("功能编号=@gnid and 状态=@openFlag and (允许使用岗位编号 like @currentPostId) and (是否临时工作流 is null or 是否临时工作流=0)");
            string sql = SqlUtil.GetSelSql("流程编号,流程名称,功能编号,启用复杂约束,数值型约束字段,下限值 as 数值约束下限条件,上限值 as 数值约束上限条件,字符型约束字段,约束内容 as 字符型约束条件,详细说明,工作流类型,复杂约束内容",
          "工作流程表 ", whereSql.ToString());
            ParamList.Clear();
      
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@openFlag", 1);
            ParamList.Add("@currentPostId",  "%" + currentPostId + "%");
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据当前岗位编号和GNID 得到工作流模板数据
        /// </summary>
        /// <param name="WorkflowTempleteID">工作流程编号</param>
        /// <returns></returns>
        public DataSet GetDataSetFromWorkFlowByID(string WorkflowTempleteID)
        {
            // Returns all columns of one workflow, including 是否临时工作流 and 原始流程编号 that the copy
            // logic below reads.
            string sql = SqlUtil.GetSelSql("*", "工作流程表", "流程编号=@WorkflowTempleteID");
            ParamList.Clear();
          
            ParamList.Add("@WorkflowTempleteID",WorkflowTempleteID);
          
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据当前岗位编号和GNID 得到工作流模板数据
        /// </summary>
        /// <param name="gnid">GNID</param>
        /// <param name="currentPostIdList">当前岗位编号</param>
        /// <param name="wfID">指定除此工作流后取符合条件的工作流</param>
        /// <returns></returns>
        public DataSet GetWFExcludeSpecifyID(int gnid, string wfID, string[] currentPostIdList)
        {
            ParamList.Clear();
            // Same trailing-or trim as LXG_GetDataSETFromWorkFlow, here on text that starts with
            // "("; an empty post array throws the same way. wfID is excluded, so the caller gets
            // the other enabled workflows of the function.
            StringBuilder whereSql = new StringBuilder("(");
            for (int i = 0; i < currentPostIdList.Length; i++)
            {
                whereSql.Append("允许使用岗位编号 like @currentPostId" + i + " or ");
                ParamList.Add("@currentPostId" + i, "%" + currentPostIdList[i] + "%");
            }
            string sql = SqlUtil.GetSelSql("流程编号,流程名称,功能编号,责任人,详细说明,提醒内容,工作流类型,显示审批状态字段", 
                "工作流程表 ", "功能编号=@gnid and 流程编号<>@wfID and 状态=@openFlag and " + whereSql.ToString().Substring(0, whereSql.ToString().LastIndexOf("or")) + ")");
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@wfID", wfID);
            ParamList.Add("@openFlag", 1);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 插入步骤节点
        /// </summary>
        /// <param name="workFlowID">生成工作流ID</param>
        /// <param name="stepEntity">结构化步骤实体</param>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceid">来源编号</param>
        /// <param name="userID">登陆人eno</param>
        /// <param name="insertPostion">插入位置 1向下插入，0向上插入</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool InsertWorkFlowNode(string workFlowID, FSORecordStruct stepEntity, string gnid, string sourceid, string userID, int insertPostion, out string errMsg)
        {
            #region 获取必要数据
            // Read before the transaction opens: the highest step number already recorded in
            // approvals for this form. When nothing is recorded, ExecuteScalar returns DBNull,
            // TryParse fails and the result falls back to 1.
            int appMootRecode = GetAppMootRecode(workFlowID, gnid, sourceid);
            // Only the workflow copy, the step copy and DeleteAppAndRemind run inside this
            // transaction; the approval-record, instance and cleanup updates after Commit go
            // through DaoService outside it.
            DbConnection conn = DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction transaction = conn.BeginTransaction();
            // Set after Commit so that a failure in the later updates does not call Rollback on a
            // committed transaction; in that case the method returns false while the new workflow
            // is already saved.
            bool committed = false;
            #endregion
            try
            {
                #region 新插入工作流
                string sql = SqlUtil.GetSelSql("*", "工作流程表", "流程编号=@workFlowID");
                DbDataAdapter ad = DaoService.GetDBDataAdapter();
                DaoService.GetDBCommandBuilder(ad);
                ad.SelectCommand = DaoService.GetDbCommand();
                ad.SelectCommand.Transaction = transaction;
                ad.SelectCommand.CommandText = sql;
                DbParameter paramWFID = ad.SelectCommand.CreateParameter();
                paramWFID.ParameterName = "@workFlowID";
                paramWFID.Value = workFlowID;
                ad.SelectCommand.Parameters.Add(paramWFID);
                DataSet ds = new DataSet();
                ad.Fill(ds, "工作流程表");
                bool isTempleteFlow = false;
                // Rows[0] assumes the workflow exists; an empty result throws here, and the catch
                // turns that into a rollback and false.
                if (ds.Tables[0].Rows[0]["是否临时工作流"] != DBNull.Value)
                {
                    isTempleteFlow = (bool)ds.Tables[0].Rows[0]["是否临时工作流"];
                }
                // The copy starts from every value of the source row; the source row stays
                // unchanged, so Update writes only this added row.
                DataRow dr = ds.Tables[0].NewRow();
                dr.ItemArray = ds.Tables[0].Rows[0].ItemArray;
                string sWFID = Guid.NewGuid().ToString();
                dr.BeginEdit();
                dr["流程编号"] = sWFID;
                dr["状态"] = true;
                dr["登记日期"] = DateTime.Now;
                // A temporary source passes on its own 原始流程编号, so each copy points back to the
                // first non-temporary workflow rather than to another temporary one.
                if (isTempleteFlow)
                {
                    dr["原始流程编号"] = ds.Tables[0].Rows[0]["原始流程编号"];
                }
                else
                {
                    dr["原始流程编号"] = workFlowID;
                }
                dr["是否临时工作流"] = true;
                dr.EndEdit();
                ds.Tables[0].Rows.Add(dr);
                ad.Update(ds, "工作流程表");
                #endregion
                #region 插入步骤
                string stepsql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workFlowID");

                DbDataAdapter stepAD = DaoService.GetDBDataAdapter();
                DaoService.GetDBCommandBuilder(stepAD);
                stepAD.SelectCommand = DataAccess.GetDbCommand();
                stepAD.SelectCommand.Transaction = transaction;
                stepAD.SelectCommand.CommandText = stepsql;
                DbParameter paramStepWFID = stepAD.SelectCommand.CreateParameter();
                paramStepWFID.ParameterName = "@workFlowID";
                paramStepWFID.Value = workFlowID;
                stepAD.SelectCommand.Parameters.Add(paramStepWFID);
                DataSet stepDS = new DataSet();
                stepAD.Fill(stepDS, "流程步骤表");
                // Captured before copying so the loops visit only the original steps, not the
                // copies that GetNewStepDataSet appends to the same table.
                int stepCount = stepDS.Tables[0].Rows.Count;
                // With approvals recorded up to step 3 and steps 1–5: when insertPostion is 0 the
                // copies are numbered 1,2,3,5,6 and the new node gets 4. For any other value the
                // copies are 1,2,4,5,6, the new node gets 3, and this user's approval data at step
                // 2 is removed.
                if (insertPostion == 0)
                {
                    for (int i = 0; i < stepCount; i++)
                    {
                        int stepRecode = Convert.ToInt32(stepDS.Tables[0].Rows[i]["流程步骤编号"]);
                        if (stepRecode > appMootRecode)
                            stepRecode = stepRecode + 1;
                        GetNewStepDataSet(stepDS, sWFID, stepRecode, i);
                    }
                    appMootRecode = appMootRecode + 1;
                }
                else
                {
                    for (int i = 0; i < stepCount; i++)
                    {
                        int stepRecode = Convert.ToInt32(stepDS.Tables[0].Rows[i]["流程步骤编号"]);
                        if (stepRecode >= appMootRecode)
                            stepRecode = stepRecode + 1;
                        GetNewStepDataSet(stepDS, sWFID, stepRecode, i);
                    }
                    // Runs on the same transaction, so these deletes roll back together with the
                    // copies on failure.
                    DeleteAppAndRemind(transaction, userID, gnid, sourceid, appMootRecode - 1);//删除当前步骤审批信息
                }
                // The new node is added after the renumbered copies; the original step rows stay
                // unchanged and are not written back.
                DataRow drEdit = GetEditDr(stepDS, stepEntity, appMootRecode, sWFID);
                stepDS.Tables[0].Rows.Add(drEdit);
                stepAD.Update(stepDS, "流程步骤表");
                #endregion
                transaction.Commit();
                committed = true;
                // Moves every approval record and the workflow instance of this form to the new
                // workflow.
                operateAppRecode(gnid, sourceid, sWFID);
                updateWFInstate(gnid, sourceid, sWFID);
                if (isTempleteFlow)
                {
                    // After the repointing, a temporary source workflow and its steps are deleted;
                    // a non-temporary template is kept.
                    deleteWFInfo(workFlowID);
                }
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                if (!committed)
                    transaction.Rollback();
                // errMsg carries the full exception text, stack trace included.
                errMsg = ex.ToString();
                return false;
            }
        }
        #endregion
        #region private--插入步骤节点
        /// <summary>
        /// 插入步骤节点
        /// </summary>
        /// <param name="wfid">工作流id</param>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceid">来源编号</param>
        /// <returns></returns>
        private int GetAppMootRecode(string wfid,string gnid,string sourceid)
        {
            // Highest step number that already has approval records for this workflow and form;
            // InsertWorkFlowNode places the new node relative to it.
            string sql = SqlUtil.GetSelSql("max(流程步骤编号)", "审批记录表", "流程编号=@wfid and 功能编号=@gnid and 来源编号=@sourceid");
            ParamList.Clear();
            ParamList.Add("@wfid", wfid);
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@sourceid", sourceid);
            int appMootRecode = 1;
            // ExecuteScalar result is turned into text before parsing, so DBNull becomes an empty
            // string and TryParse writes 0 into the output, so the default 1 is restored then.
            if (!int.TryParse(DaoService.ExecuteScalar(CommandType.Text, sql, ParamList).ToString(), out appMootRecode))
                appMootRecode = 1;
            return appMootRecode;
        }

        /// <summary>
        /// 获取插入新单据
        /// </summary>
        /// <param name="dsStep">流程步骤机构化数据集</param>
        /// <param name="stepEntity">结构化步骤实体</param>
        /// <param name="stepRecode">步骤顺序</param>
        /// <param name="wfid">工作流id</param>
        /// <returns></returns>

        private DataRow GetEditDr(DataSet dsStep, FSORecordStruct stepEntity, int stepRecode, string wfid)
        {
            // Builds the inserted node; columns not set here keep their column default or DBNull,
            // and 节点类别 is always 中间节点.
            DataRow drEdit = dsStep.Tables[0].NewRow();
            drEdit.BeginEdit();
            drEdit["流程步骤编号"] = stepRecode;
            drEdit["流程编号"] = wfid;
            drEdit["节点名称"] = stepEntity.FlowStepName;
            drEdit["审批方式"] = stepEntity.ExaminationType;
            drEdit["节点类别"] = "中间节点";
            drEdit["审批岗位编号"] = stepEntity.ExaminationPostID;
            drEdit["审批时限"] = stepEntity.AppMootLimit;
            drEdit["是否允许审批人修改"] = stepEntity.IsModifyRecode;
            drEdit["审批岗位编号"] = stepEntity.ExaminationPostID;
            drEdit["审批岗位名称"] = stepEntity.ExaminationPostName;
            drEdit.EndEdit();
            return drEdit;
        }
        /// <summary>
        /// 插入新单据换步骤号
        /// </summary>
        /// <param name="dsStep">流程步骤结构化数据集</param>
        /// <param name="FlowID">工作流id</param>
        /// <param name="stepCode">步骤编号</param>
        /// <param name="i">序号</param>
        /// <returns></returns>
        private DataSet GetNewStepDataSet(DataSet dsStep, string FlowID, int stepCode, int i)
        {
            // Copies row i into a new row for FlowID with the given step number and appends it to
            // the same table; the DataSet returned is the one passed in.
            DataRow drNew = dsStep.Tables[0].NewRow();
            drNew.ItemArray = dsStep.Tables[0].Rows[i].ItemArray;
            drNew.BeginEdit();
            drNew["流程编号"] = FlowID;
            drNew["流程步骤编号"] = stepCode;
            drNew.EndEdit();
            dsStep.Tables[0].Rows.Add(drNew);
            return dsStep;
        }

        /// <summary>
        /// 删除当前审批人审批数据
        /// </summary>
        /// <param name="tran">数据库事务DbTransaction</param>
        /// <param name="userID">审批人userID</param>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceID">起源编号</param>
        /// <param name="stepID">步骤编号</param>
        private void DeleteAppAndRemind(DbTransaction tran, string userID, string gnid, string sourceID, int stepID)
        {

            // Reads the 编号 of the first approval record of this user on the form, from any step,
            // before the delete below removes it; that id selects the reminders to remove.
            string sqlGetAppInfo = SqlUtil.GetSelSql("编号", "审批记录表", "功能编号=@gnid and 来源编号=@sourceID and (审批人编号=@userID or 最初审批人编号=@userID)");
            // One parameter set is attached to every command, including @step and @operate, which
            // the first query does not use.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@gnid", gnid);
            param.Add("@sourceID", sourceID);
            param.Add("@userID", userID);
            param.Add("@step", stepID);
            param.Add("@operate", "已处理");
            DbCommand command = this.DaoService.GetDbCommand();
            command.Transaction = tran;
            command.CommandText = sqlGetAppInfo;
            command.CommandType = CommandType.Text;
            command.Parameters.Clear();
            foreach (KeyValuePair<string, object> item in param)
            {
                DbParameter paraTemp = command.CreateParameter();
                paraTemp.ParameterName = item.Key;
                paraTemp.Value = item.Value;
                command.Parameters.Add(paraTemp);
            }
            string appID = command.ExecuteScalar().ToString();
            //删
            string sqlDeleteApp = SqlUtil.GetDelsql("审批记录表", "功能编号=@gnid and 来源编号=@sourceID and 流程步骤编号=@step and (审批人编号=@userID or 最初审批人编号=@userID)");
            DbCommand command1 = this.DaoService.GetDbCommand();
            command1.Transaction = tran;
            command1.CommandText = sqlDeleteApp;
            command1.CommandType = CommandType.Text;
            command1.Parameters.Clear();
            foreach (KeyValuePair<string, object> item in param)
            {
                DbParameter paraTemp = command1.CreateParameter();
                paraTemp.ParameterName = item.Key;
                paraTemp.Value = item.Value;
                command1.Parameters.Add(paraTemp);
            }
            // Deletes this user's approval records at stepID, matching either the current or the
            // first-assigned approver.
            command1.ExecuteNonQuery();
            //删提示记录
            sqlDeleteApp = SqlUtil.GetDelsql("提醒信息表", "提醒类别='审批会签提醒' and 发起记录编号=@appID");
            // command1 keeps its parameters and gains @appID, then is reused for the reminder
            // delete and the status update.
            DbParameter paraAppID = command1.CreateParameter();
            paraAppID.ParameterName = "@appID";
            paraAppID.Value = appID;
            command1.Parameters.Add(paraAppID);
            command1.CommandText = sqlDeleteApp;
            command1.ExecuteNonQuery();
            //修改后续步骤
            sqlDeleteApp = SqlUtil.GetUpdatesql("审批记录表", "流程步骤状态=@operate", "功能编号=@gnid and 来源编号=@sourceid and 流程步骤编号=@step");
            // Sets 流程步骤状态 to 已处理 on all remaining records of the form at stepID, whoever the
            // approver.
            command1.CommandText = sqlDeleteApp;

            command1.ExecuteNonQuery();
            command1.Parameters.Clear();
        }

        /// <summary>
        /// 修改审批记录与工作流程关系
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        /// <param name="wfID">流程编号</param>
        private void operateAppRecode(string gnid, string sourceID, string wfID)
        {
            // Repoints every approval record of the form, at all steps, to the new workflow.
            string sql = SqlUtil.GetUpdatesql("审批记录表", "流程编号=@wfID", "功能编号=@gnid and 来源编号=@sourceid");
            ParamList.Clear();
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@sourceID", sourceID);
            ParamList.Add("@wfID", wfID);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        /// <summary>
        /// 修改工作流实例与工作流程的关系
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceID">来源编号</param>
        /// <param name="wfID">流程编号</param>
        private void updateWFInstate(string gnid, string sourceID, string wfID)
        {
            // Repoints the form's workflow instance to the new workflow.
            string sql = SqlUtil.GetUpdatesql("流程实例表", "流程编号=@wfID", "功能编号=@gnid and 来源编号=@sourceID");
            ParamList.Clear();
            ParamList.Add("@wfID", wfID);
            ParamList.Add("@gnid", gnid);
            ParamList.Add("@sourceID", sourceID);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
     

        /// <summary>
        /// 修改会签审批人
        /// </summary>
        /// <param name="flowStep">会签步骤</param>
        /// <param name="postionNameList">会签审批岗位名称</param>
        /// <returns>成功or失败</returns>
        public bool ModifyMootNodePostion(string workFlowID, int flowStep, string postionList, string postionNameList, string gnid, string sourceID, out string errMsg)
        {
            #region 新插入工作流
            // Same copy as in InsertWorkFlowNode, but without a transaction: the workflow row is
            // saved before the steps, and an exception propagates to the caller instead of being
            // returned in errMsg.
            string sql = SqlUtil.GetSelSql("*", "工作流程表", "流程编号=@workFlowID");
            DbDataAdapter ad = DaoService.GetDBDataAdapter();
            DaoService.GetDBCommandBuilder(ad);
            ad.SelectCommand = DaoService.GetDbCommand();
            ad.SelectCommand.CommandText = sql;
            DbParameter paramWFID = ad.SelectCommand.CreateParameter();
            paramWFID.ParameterName = "@workFlowID";
            paramWFID.Value = workFlowID;
            ad.SelectCommand.Parameters.Add(paramWFID);
            DataSet ds = new DataSet();
            ad.Fill(ds, "工作流程表");
            bool isTempleteFlow = false;
            if (ds.Tables[0].Rows[0]["是否临时工作流"] != DBNull.Value)
            {
                isTempleteFlow = (bool)ds.Tables[0].Rows[0]["是否临时工作流"];
            }
            DataRow dr = ds.Tables[0].NewRow();
            dr.ItemArray = ds.Tables[0].Rows[0].ItemArray;
            string sWFID = Guid.NewGuid().ToString();
            dr.BeginEdit();
            dr["流程编号"] = sWFID;
            dr["是否临时工作流"] = true;
            dr["状态"] = true;
            dr["登记日期"] = DateTime.Now;
            if (isTempleteFlow)
            {
                dr["原始流程编号"] = ds.Tables[0].Rows[0]["原始流程编号"];
            }
            else
            {
                dr["原始流程编号"] = workFlowID;
            }
            dr.EndEdit();
            ds.Tables[0].Rows.Add(dr);
            ad.Update(ds, "工作流程表");
            #endregion
            #region 插入步骤
            string stepSql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workFlowID");

            DbDataAdapter stepAD = DaoService.GetDBDataAdapter();
            DaoService.GetDBCommandBuilder(stepAD);
            stepAD.SelectCommand = DataAccess.GetDbCommand();
            stepAD.SelectCommand.CommandText = stepSql;
            DbParameter paramStepWFID = stepAD.SelectCommand.CreateParameter();
            paramStepWFID.ParameterName = "@workFlowID";
            paramStepWFID.Value = workFlowID;
            stepAD.SelectCommand.Parameters.Add(paramStepWFID);
            DataSet stepDS = new DataSet();
            stepAD.Fill(stepDS, "流程步骤表");
            int stepCount = stepDS.Tables[0].Rows.Count;
            for (int i = 0; i < stepCount; i++)
            {
                DataRow drNew = stepDS.Tables[0].NewRow();
                drNew.ItemArray = stepDS.Tables[0].Rows[i].ItemArray;
                drNew.BeginEdit();
                drNew["流程编号"] = sWFID;
                // Only the step numbered flowStep changes, and only when its 是否可修改会签岗位 reads
                // "True", the text of a boolean true; otherwise that step is copied as is and the
                // call still returns true.
                if (Convert.ToInt32(drNew["流程步骤编号"]) == flowStep && drNew["是否可修改会签岗位"].ToString() == "True")
                {
                    drNew["审批岗位编号"] = postionList;
                    drNew["审批岗位名称"] = postionNameList;
                }
                drNew.EndEdit();
                stepDS.Tables[0].Rows.Add(drNew);
            }
            stepAD.Update(stepDS, "流程步骤表");

            #endregion
            // Here the temporary source is deleted before the approval records and instance are
            // repointed, the reverse order of InsertWorkFlowNode.
            if (isTempleteFlow)
            {
                deleteWFInfo(workFlowID);
            }
            operateAppRecode(gnid, sourceID, sWFID);
            updateWFInstate(gnid, sourceID, sWFID);
            errMsg = "";
            return true;
        }
        /// <summary>
        /// 获取当前步骤结构化数据集
        /// </summary>
        /// <param name="workFlowID">当前工作流id</param>
        /// <param name="flowStep">当前步骤编号</param>
        /// <returns></returns>
        public DataSet GetAppDsByStep(string workFlowID, int flowStep)
        {
            // Returns the definition of one step of one workflow; empty when that step number is
            // absent.
            string sql = SqlUtil.GetSelSql("*", "流程步骤表", "流程步骤编号=@flowStep and 流程编号=@workFlowID");
            ParamList.Clear();
            ParamList.Add("@workFlowID", workFlowID);
            ParamList.Add("@flowStep", flowStep);
            return this.DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 获取功能扩展属性
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <returns></returns>
        public DataSet GetWorkFlowExcendConfig(int gnid)
        {
            // Reads the extended module configuration rows of a function number.
            string sql = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig", "EMGNID=@EMGNID");
            ParamList.Clear();
            ParamList.Add("@EMGNID", gnid);
            return this.DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 删除工作流中信息
        /// </summary>
        /// <param name="workFlowID">工作流ID</param>
        private void deleteWFInfo(string workFlowID)
        {
            //删除相关步骤
            string sql = SqlUtil.GetDelsql("流程步骤表", "流程编号=@workFlowID");
            // Both deletes use the same @workFlowID; the steps are removed before the workflow
            // row.
            ParamList.Clear();
            ParamList.Add("@workFlowID", workFlowID);
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
            //删除工作流模板
            sql = SqlUtil.GetDelsql("工作流程表", "流程编号=@workFlowID");
            DaoService.ExecuteNonQuery(CommandType.Text, sql, ParamList);
        }
        #endregion
    }
}
