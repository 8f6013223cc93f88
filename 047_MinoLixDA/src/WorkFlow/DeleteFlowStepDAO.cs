/*
 * Works on two tables for a business record identified by function number and source number: the
 * step-deletion request table 删除流程步骤记录表 and the approval record table 审批记录表. Deletion requests are
 * read under several filters through the shared helper GetDS, inserted, given rejection notes and
 * counted while still open. On approval records it deletes all steps or the trailing ones, reads
 * the latest step, clears the final-approval flag and checks whether a step has a countersign
 * group. Each method clears the inherited ParamList before adding its parameters.
 */
using System;
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 删除流程步骤DAO
    /// </summary>
    public class DeleteFlowStepDAO : DAOBase
    {
        /// <summary>
        /// 取得删除未处理的流程步骤记录集
        /// </summary>
        /// <param name="workFlowSign">流转标记</param>
        /// <returns>删除流程步骤记录集</returns>
        public DataSet GetDataSet(WorkFlowSign workFlowSign)
        {
            // Pending requests are those whose 删除步骤时间 is still null; they are ordered by step
            // number, ascending.
            string sqlStr = SqlUtil.GetSelSql("*", "删除流程步骤记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@keyValue AND 删除步骤时间 IS NULL",
                "流程步骤序号 asc");

            return GetDS(workFlowSign, sqlStr);
        }

        /// <summary>
        /// 申请记录 
        /// </summary>
        /// <param name="workFlowSign">流转标记</param>
        /// <returns>申请记录集</returns>
        public DataSet GetAllExpSPHQApplay(WorkFlowSign workFlowSign)
        {
            // All requests for the record, processed or not, newest submission first.
            string sqlStr = SqlUtil.GetSelSql("*", "删除流程步骤记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@keyValue",
                "提交时间 desc");
            return GetDS(workFlowSign, sqlStr);
        }

        /// <summary>
        /// 删除申请记录 
        /// </summary>
        /// <param name="workFlowSign">流转标记</param>
        /// <returns>删除申请记录集</returns>
        public DataSet GetAllExpSPHQApplayDelete(WorkFlowSign workFlowSign)
        {
            // Same pending filter as GetDataSet, but without an ordering.
            string sqlStr = SqlUtil.GetSelSql("*", "删除流程步骤记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@keyValue AND 删除步骤时间 is NULL");

            return GetDS(workFlowSign, sqlStr);
        }


        /// <summary>
        /// 删除流程步骤
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        /// <returns>影响的行数</returns>
        public int DelFlowStep(int funId, string sourceId)
        {
            // Deletes every approval record of the business record, not a single step; returns the
            // number of rows removed, 0 when none match.
            string sqlStr = SqlUtil.GetDelsql("审批记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@sourceId");
            ParamList.Clear();
            ParamList.Add("@gnid", funId);
            ParamList.Add("@sourceId", sourceId);
            int delCount = DaoService.ExecuteNonQuery(CommandType.Text, sqlStr
                , ParamList);
            return delCount;
        }

        /// <summary>
        /// 删除流程步骤指定序号及其以后的步骤
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        /// <returns>影响的行数</returns>
        public int DelSpecifySNFlowStep(int funId, string sourceId,Int32 SpecifyId) {
            // Keeps the steps before SpecifyId: with steps 1 to 5 and SpecifyId 3, rows 3, 4 and 5
            // are deleted and rows 1 and 2 remain.
            string sqlStr = SqlUtil.GetDelsql("审批记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@sourceId AND 本次流程序号>=@SpecifyId");
            ParamList.Clear();
            ParamList.Add("@gnid", funId);
            ParamList.Add("@sourceId", sourceId);
            ParamList.Add("@SpecifyId", SpecifyId);
            int delCount = DaoService.ExecuteNonQuery(CommandType.Text, sqlStr
                , ParamList);
            return delCount;
        }

        /// <summary>
        /// 取得当前业务审批的最后一条记录数据，与当前是否属于终审无关
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        public DataSet GetLastSPJLData(int funId, string sourceId) {
            // TOP 1 with a descending 本次流程序号 order gives the row with the highest step number; the
            // set is empty when the record has no steps.
            string sqlStr = SqlUtil.GetSelSql("top 1 * ", "审批记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@sourceId", "本次流程序号 desc");
            ParamList.Clear();
            ParamList.Add("@gnid", funId);
            ParamList.Add("@sourceId", sourceId);
            return DaoService.GetDBDataSet(CommandType.Text, sqlStr
                , ParamList);
        }

        /// <summary>
        /// 去掉终审标志
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="sourceId">来源编号</param>
        /// <returns>影响的行数</returns>
        public int UpdateFlowFinalMark(int funId, string sourceId)
        {
            // Clears 终审标志 on every approval record of the business record, not only on the last
            // step.
            string sqlStr = SqlUtil.GetUpdatesql("审批记录表",
                "终审标志=0",
                "功能编号=@gnid " +
                " AND 来源编号=@sourceId");
            ParamList.Clear();
            ParamList.Add("@gnid", funId);
            ParamList.Add("@sourceId", sourceId);
            return DaoService.ExecuteNonQuery(CommandType.Text, sqlStr
                , ParamList);
        }

        private DataSet GetDS(WorkFlowSign workFlowSign,string sqlStr)
        {
            base.ParamList.Clear();
            base.ParamList.Add("@gnid", workFlowSign.Gnid);
            base.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);

            DataSet ds = DaoService.GetDBDataSet(sqlStr, ParamList);
            // Names the set after the table, and that name becomes the root element when the
            // DataSet is written as XML.
            ds.DataSetName = "删除流程步骤记录表";
            return ds;
        }

        #region 添加屏蔽步骤记录  

        /// <summary>
        /// 添加删除流程步骤
        /// </summary>
        /// <param name="workFlowSign">流转参数</param>
        /// <param name="deleteType">删除类型</param>
        /// <param name="flowStepID">流程步骤序号</param>
        /// <param name="note">说明</param>
        /// <returns>影响的行数</returns>
        public int AddDeleteFlowStep(WorkFlowSign workFlowSign
            ,string deleteType, string flowStepID, string note)
        {
            // 删除步骤时间 and 驳回说明 are left unset, so a new request counts as pending for GetDataSet
            // and as open for GetUndisposedWFDelApply.
            string sqlStr = SqlUtil.GetInsertsql("删除流程步骤记录表", "编号,来源编号,功能编号,删除类型,流程步骤序号,提交时间,责任人,说明",
                "@GUID,@sourceID, @funCode, @deleteType, @flowStepID, @registerTime, @principalID, @node");
           
            base.ParamList.Clear();
            base.ParamList.Add("@GUID", Guid.NewGuid());
            base.ParamList.Add("@sourceID",workFlowSign.KeyFieldValue);
            base.ParamList.Add("@funCode",workFlowSign.Gnid );
            base.ParamList.Add("@deleteType", deleteType);
            base.ParamList.Add("@flowStepID", flowStepID);
            base.ParamList.Add("@registerTime", DateTime.Now);
            base.ParamList.Add("@principalID", workFlowSign.Principal);
            base.ParamList.Add("@node", note);

            return DaoService.ExecuteNonQuery(CommandType.Text, sqlStr, base.ParamList);
        }
        #endregion

        /// <summary>
        /// 取得审批会签类型
        /// </summary>
        /// <param name="workFlowSign">流转标记</param>
        /// <param name="flowStepID">本次流程序号</param>
        /// <returns>有会签组号返回真，否则返回假</returns>
        public bool GetSPHQNodeType(WorkFlowSign workFlowSign, int flowStepID)
        { 
            bool flag=false;
            string sqlStr = SqlUtil.GetSelSql("会签组号", "审批记录表"
                , "功能编号=@funCode " +
                " AND 来源编号=@sourceID AND 本次流程序号=@flowStepID");
            base.ParamList.Clear();
            base.ParamList.Add("@sourceID", workFlowSign.KeyFieldValue);
            base.ParamList.Add("@funCode", workFlowSign.Gnid);
            base.ParamList.Add("@flowStepID", flowStepID);
            DataSet ds = DaoService.GetDBDataSet(sqlStr, base.ParamList);
            // True only when the step exists and its 会签组号 is not DBNull; if several rows match,
            // only the first is checked.
            if (!DataSetUtil.IsEmptyRows(ds)
                && ds.Tables[0].Rows[0]["会签组号"] != DBNull.Value)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 更新驳回说明
        /// </summary>
        /// <param name="regectid">编号</param>
        /// <param name="rejectRemind">驳回说明</param>
        /// <returns>影响的行数</returns>
        public int UpdateRejectRemind(string regectid, string rejectRemind)
        {
            // Setting a rejection note takes the request out of the count in
            // GetUndisposedWFDelApply, even though 删除步骤时间 stays null.
            string sqlStr = SqlUtil.GetUpdatesql("删除流程步骤记录表",
                "驳回说明=@rejectRemind",
                "编号=@regectid");
            ParamList.Clear();
            ParamList.Add("@rejectRemind", rejectRemind);
            ParamList.Add("@regectid", regectid);
            return DaoService.ExecuteNonQuery(CommandType.Text, sqlStr
                , ParamList);
        }

        /// <summary>
        /// 获取申请未完成并未批准的删除审批申请
        /// </summary>
        /// <param name="workFlowSign">流转标记</param>
        /// <returns>申请数</returns>
        public int GetUndisposedWFDelApply(WorkFlowSign workFlowSign)
        {
            string sqlStr = SqlUtil.GetSelSql("count(*)", "删除流程步骤记录表",
                "功能编号=@gnid " +
                " AND 来源编号=@keyValue AND (删除步骤时间 IS NULL and  驳回说明 is null)");
            ParamList.Clear();
            ParamList.Add("@gnid", workFlowSign.Gnid);
            ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);
            // A request counts as open only when both 删除步骤时间 and 驳回说明 are null; the scalar from
            // count(*) is unboxed directly as int.
            int leaveWFDelApplyCount = (int)DaoService.ExecuteScalar(CommandType.Text
                , sqlStr, ParamList);
            return leaveWFDelApplyCount;
        }
    }
}
