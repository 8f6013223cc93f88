/*
 * Backs the workflow monitoring actions. It reads an instance's approval records and its pending
 * change requests, and it applies an administrator's response to a change request: pausing or
 * resuming an instance, reassigning an approver, changing a time limit, or rejecting the request.
 * Most inputs arrive as an XML string whose elements are read with XmlOperator.GetInnerText. Each
 * write action opens its own transactional connection, runs several statements through
 * DaoService.GetDbCommand on it, marks the change request handled and, in most cases, swaps the
 * pending admin reminder for a reply to the applicant. It then commits, or rolls back on any
 * exception and reports failure through errMsg or a -1 result. All statements share the inherited
 * ParamList, so the order in which it is cleared and filled decides which values each statement
 * sees.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;
using System.Data.Common;
using RemObjects.SDK.Server;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

/// <summary>
/// 工作流监控服务的数据库操作层
/// </summary>
namespace MinoLix.DA.WorkFlowWatch
{
    //DAO设计模式
    public class WorkFlowWatchDAO : DAOBase
    {
        /// <summary>
        /// 停止运行
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public bool UpdateRunStatus(string xml, out string errMsg)
        {
            // The connection is opened and the transaction begun before the try. Every statement
            // below, including those inside DeleteRemindInfo and InsertRemindInfo, runs on this
            // connection, so they commit or roll back together.
            DbConnection conn = DaoService.GetTransDbConn();//事务
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xml);
                errMsg = "";
                string WorkFlowInstanceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "flowInstanceID");
                string applyID=MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveRecordID");

                string RunStatus = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "runOrPause");
                //审批变更表
                string approveChangeID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "ID");
                // approveGnid must parse as an int; a non-numeric value throws here, and the error
                // is reported through errMsg after rollback.
                int approveGnid = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveGnid"));
                string sourceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "sourceID");
                string applyerID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "applyerID");

                // runOrPause is written as-is into 运行状态, so the same method pauses or resumes
                // depending on the value sent.
                string updateSql = SqlUtil.GetUpdatesql("流程实例表", "运行状态=@status", "流程实例编号=@WorkFlowInstanceID");
                ParamList.Clear();
                ParamList.Add("@status", RunStatus);
                ParamList.Add("@WorkFlowInstanceID", WorkFlowInstanceID);
                cmd = DaoService.GetDbCommand(conn, updateSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();


                ParamList.Clear();
                ParamList.Add("@changeStatus", true);
                ParamList.Add("@DoTime", DateTime.Now);
                ParamList.Add("@ID", approveChangeID);
                // Marks the change request handled, located by its own ID (the XML element ID),
                // and stamps the handling time.
                updateSql = SqlUtil.GetUpdatesql("审批变更申请表", "变更状态=@changeStatus,变更处理时间=@DoTime", "编号=@ID");
                cmd = DaoService.GetDbCommand(conn, updateSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //删除审批变更提示
                DeleteRemindInfo(cmd, trans, conn, approveGnid, sourceID, "Admin", applyID);
                //发送提醒
                string RemindId = Guid.NewGuid().ToString();
                // The pending reminder addressed to "Admin" for this record was removed just
                // above. This reply goes to the applicant, with "Admin" as the responsible party,
                // and is tied to the same approval record.
                DateTime RegTime=DateTime.Now;
                InsertRemindInfo(cmd, trans, conn, RemindId, "您的审批变更已处理", sourceID, approveGnid, applyerID, "Admin", RegTime, "您的审批变更已处理", "审批变更回复", applyID);
                // Commit happens only after both updates and both reminder steps have succeeded.
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                trans.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 获取具体流程实例中审批记录数据
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public DataSet GetApproveRecords(string xml)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xml);
            // An empty flowInstanceID skips the change-request lookup, but the final query still
            // runs, filtered on the empty instance ID.
            string WorkFlowInstanceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "flowInstanceID");
            StringBuilder sbCond = new StringBuilder();
            if (WorkFlowInstanceID != "")
            {
                // GetApproveIDs clears and refills ParamList itself, so it must run before this
                // method adds its own parameter below.
                string approveIDs = "";
                //查询待变需数据
                approveIDs = GetApproveIDs(WorkFlowInstanceID);
                // When the instance has unhandled change requests, only the records those requests
                // point to are returned; otherwise every record of the instance is. The IDs are
                // pasted in as quoted literals, giving for example 编号 in ('A1','B2') and ...
                if (approveIDs != "")
                {
                    //将 odataSet审批记录 关联了 dataSet审批变更申请，一对多修改为一对一，避免显示出现重复数据
                    sbCond.Append("编号 in (" + approveIDs + ") and ");
                }

            }
            ParamList.Clear();
            ParamList.Add("@WorkFlowInstanceID", WorkFlowInstanceID);

            // The ORDER BY rides at the end of the condition string, so records come back in
            // submit-time order.
            sbCond.Append("流程实例编号=@WorkFlowInstanceID order by 提交时间");
            string selSql = SqlUtil.GetSelSql("编号,流程步骤编号 as 步骤编号,流程类型,审批人编号,审批人姓名,提交时间,审批时间,流程步骤状态,审批结果,审批时限,审批工时,修改时限,修改工时,岗位编号,提交目的,责任人,功能编号,来源编号,审批人代理标志", "审批记录表", sbCond.ToString());
            return DaoService.GetDBDataSet(selSql, ParamList);
        }

        /// <summary>
        /// Reassigns one approval record from oldUserID to newUserID. It carries the change into
        /// the instance's sharer list, its current-approver lists and the old approver's reminder.
        /// </summary>
        public bool UpdateApproveUser(string xml, out string errMsg)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xml);

            errMsg = "";
            //最新监控的值  其中审批人对应旧的审批人
            string workFlowinstanceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "flowInstanceID");  //流程实例编号
            string approveRecordID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveRecordID");//审批记录编号
            string newUserID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "newUserID");  //修改的用户编号
            string newUserName = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "newUserName");//修改的用户姓名
            string oldUserID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "oldUserID"); //被修改的用户编号
            string oldUserName = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "oldUserName"); //被修改的用户姓名

            int approveGnid = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveGnid"));  //功能编号
            string sourceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "sourceID");  //来源编号
            string subMitTarget = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "subMitTarget");    //提交目的
            string PrincipalID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "PrincipalID");    //责任人  
            string oldApproveTime = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "oldApproveTime");    //旧的审批人审批时间
            string applyerID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "applyerID");    //申请人编号

            //流程实例中共享人编号                
            ParamList.Clear();
            ParamList.Add("@WorkFlowInstanceID", workFlowinstanceID);
            string Sqlstr1 = MinoLix.Util.Str.SqlUtil.GetSelSql("共享人编号,当前审批人编号,当前审批人姓名", "流程实例表", "流程实例编号=@WorkFlowInstanceID");
            // This is read before the transaction, as a separate query. If no instance matches,
            // Rows[0] throws here, outside the try, so the exception reaches the caller instead of
            // errMsg.
            DataRow drInfo = DaoService.GetDBDataSet(Sqlstr1, ParamList).Tables[0].Rows[0];
            string shareID = drInfo["共享人编号"].ToString();
            string opreatorID = drInfo["当前审批人编号"].ToString();
            string opreatorName = drInfo["当前审批人姓名"].ToString();

            DbConnection conn = DaoService.GetTransDbConn();//事务
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                String execSql = "";

                //1 修改审批记录
                ParamList.Clear();
                ParamList.Add("@approveRecordID", approveRecordID);
                ParamList.Add("@newUserID", newUserID);
                ParamList.Add("@newUserName", newUserName);

                //如果是需要审批的，既会提交时间进行修改，以新的审批人提交时间为准
                DateTime subTime=DateTime.Now;

                // oldApproveTime is the record's approval window in hours. When it is set, the
                // record restarts from now: "24" makes 审批时限 equal now + 24 h. Empty or "0" only
                // swaps the approver and keeps the old times.
                if (oldApproveTime !="" && oldApproveTime !="0")
                {
                    ParamList.Add("@subTime", subTime);
                    ParamList.Add("@appLimitTime", subTime.AddHours(Convert.ToInt32(oldApproveTime)));
                    
                    execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批记录表", "审批人编号=@newUserID,审批人姓名=@newUserName,提交时间=@subTime,审批时限=@appLimitTime", "编号=@approveRecordID");
                }
                else
                {
                    execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批记录表", "审批人编号=@newUserID,审批人姓名=@newUserName", "编号=@approveRecordID");
                }

                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //2 更新审批变更申请表数据
                ParamList.Clear();
                ParamList.Add("@changeStatus", true);
                ParamList.Add("@DoTime", DateTime.Now);
                ParamList.Add("@approveRecordID", approveRecordID);
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批变更申请表", "变更状态=@changeStatus,变更处理时间=@DoTime", "审批记录编号=@approveRecordID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //3 更新流程实例表  当前审批人编号,当前审批人姓名 启动运行
                ParamList.Clear();
                // The stored lists are text of IDs or names. ReplaceWholeItem swaps only whole
                // entries, so replacing u1 leaves u12 intact. Names in 当前审批人姓名 are swapped the
                // same way.
                shareID = ReplaceWholeItem(shareID, oldUserID, newUserID);
                opreatorID = ReplaceWholeItem(opreatorID, oldUserID, newUserID);
                opreatorName = ReplaceWholeItem(opreatorName, oldUserName, newUserName);

                ParamList.Add("@WorkFlowInstanceID", workFlowinstanceID);
                ParamList.Add("@shareUsers", shareID);
                ParamList.Add("@currentApproveUserID", opreatorID);
                ParamList.Add("@currentApproveUserName", opreatorName);
                // Reassignment also sets the instance to 启动, so a paused instance resumes.
                ParamList.Add("@runStatus", "启动");

                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("流程实例表", "共享人编号=@shareUsers,当前审批人编号=@currentApproveUserID,当前审批人姓名=@currentApproveUserName,运行状态=@runStatus", "流程实例编号=@WorkFlowInstanceID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //删除审批变更提示信息
                DeleteRemindInfo(cmd, trans, conn, approveGnid, sourceID, "Admin", approveRecordID);
                //以下操作为修改审批的时候提醒信息

                ParamList.Clear();
                ParamList.Add("@SourceID", sourceID);
                ParamList.Add("@Gnid", approveGnid);
                ParamList.Add("@oldUserID", oldUserID);
                ParamList.Add("@approveRecordID", approveRecordID);
                ParamList.Add("@newUserID", newUserID);
                ParamList.Add("@subTime", subTime);
                // The reminder that pointed the old approver at this record is moved to the new
                // approver. Its registration time is set to the same subTime used for the record.
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("提醒信息表", "被提醒人编号=@newUserID,登记日期=@subTime", "来源编号=@SourceID and 功能编号=@Gnid and 被提醒人编号=@oldUserID and 发起记录编号=@approveRecordID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //发送提醒
                string RemindId = Guid.NewGuid().ToString();
                DateTime RegTime = DateTime.Now;
                InsertRemindInfo(cmd, trans, conn, RemindId, "您的审批变更已处理", sourceID, approveGnid, applyerID, "Admin", RegTime, "您的审批变更已处理", "审批变更回复", approveRecordID);

                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 修改审批剩余工时和修改剩余工时
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateTimeLimit(string xml, out string errMsg)
        {
            errMsg = "";
            //最新监控的值
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xml);

            string approveRecordID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveRecordID");
            int newLimit = 0;
            string newLimitval = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "newLimit");
            // Empty or "0" both leave newLimit at 0. Below, that clears the deadline instead of
            // setting it to the submit time.
            if (newLimitval != "" && newLimitval != "0")
            {
                newLimit = Convert.ToInt32(newLimitval);   //新的审批工时或修改工时
            }
            
            string LimitType = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "LimitType");  //工时类型  审批工时或者修改工时
            string subMitTime = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "subMitTime");  //提交时间
            string applyerID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "applyerID");    //申请人编号

            int approveGnid = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "approveGnid"));  //功能编号
            string sourceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "sourceID");  //来源编号
            string flowInstanceID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xDoc, "flowInstanceID");  //流程实例编号

            DbConnection conn = DaoService.GetTransDbConn();//事务
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                string execSql = "";

                //以小时为单位
                DateTime subTimeD = Convert.ToDateTime(subMitTime);
                // The new deadline counts from the original submit time, not from now: submitted
                // at 08:00 with newLimit 5 gives 13:00. subMitTime must be parseable by
                // Convert.ToDateTime, or the whole change rolls back.
                subTimeD = subTimeD.AddHours(newLimit);

                //更新审批记录 
                ParamList.Clear();
                ParamList.Add("@approveRecordID", approveRecordID);
                ParamList.Add("@newLimit", newLimit);
                // A zero limit stores NULL in the deadline column.
                if (newLimit == 0)
                {
                    ParamList.Add("@newLimitDate", System.DBNull.Value);
                }
                else
                {
                    ParamList.Add("@newLimitDate", subTimeD);
                }
                // LimitType picks which pair of hour and deadline columns is updated; if it is
                // neither value, execSql is still empty when the command is built.
                if (LimitType == "审批工时")
                {
                    execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批记录表", "审批工时=@newLimit,审批时限=@newLimitDate", "编号=@approveRecordID");
                }
                if (LimitType == "修改工时")
                {
                    execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批记录表", "修改工时=@newLimit,修改时限=@newLimitDate", "编号=@approveRecordID");
                }
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                if (LimitType == "审批工时")
                {
                    //审批工时修改后的向审批人发送提醒消息，将消息中的时间进行修改，修改消息中小时的数值
                    ParamList.Clear();
                    ParamList.Add("@approveRecordID", approveRecordID);
                    // Only approval-hour changes touch the reminder subject. The update keeps the
                    // leading part of the existing subject and appends the new hour count, so 8
                    // appends '(8小时)'. newLimit is an int, so it adds only digits to the SQL text.
                    execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("提醒信息表", "提醒主题=substring(提醒主题,0,10)+'("+ newLimit.ToString()+"小时)'", "发起记录编号=@approveRecordID");
                    cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }

                //修改审批变更申请表
                ParamList.Clear();
                ParamList.Add("@changeStatus", true);
                ParamList.Add("@DoTime", DateTime.Now);
                ParamList.Add("@approveRecordID", approveRecordID);
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批变更申请表", "变更状态=@changeStatus,变更处理时间=@DoTime", "审批记录编号=@approveRecordID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //修改流程实例表 运行状态为启动
                ParamList.Clear();
                ParamList.Add("@flowInstanceID", flowInstanceID);
                ParamList.Add("@runStatus", "启动");
                // Like reassignment, a time-limit change resumes the instance.
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("流程实例表", "运行状态=@runStatus", "流程实例编号=@flowInstanceID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //删除审批变更提示信息
                DeleteRemindInfo(cmd, trans, conn, approveGnid, sourceID, "Admin", approveRecordID);

                //发送提醒
                string RemindId = Guid.NewGuid().ToString();
                DateTime RegTime = DateTime.Now;
                InsertRemindInfo(cmd, trans, conn, RemindId, "您的审批变更已处理", sourceID, approveGnid, applyerID, "Admin", RegTime, "您的审批变更已处理", "审批变更回复", approveRecordID);
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                trans.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 根据表格获取通用数据
        /// </summary>
        /// <param name="field"></param>
        /// <param name="vlaue"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public DataSet GetBindData(string field, string vlaue, string table)
        {
            // The column list is field and vlaue joined by a comma, read from the named table; no
            // condition is passed.
            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql(field + "," + vlaue, table);
            return DaoService.GetDBDataSet(CommandType.Text, selSql, ParamList);
        }

        /// <summary>
        /// 根据流程实例编号获取审批变更申请表数据
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public DataSet GetAppChangeApplication(string xml)
        {
            string selSql = "";

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xml);

            string approveID = XmlOperator.GetInnerText(xDoc, "approveID");  //审批记录编号
            string FlowInstanceID = XmlOperator.GetInnerText(xDoc, "FlowInstanceID");  //流程实例编号

            ParamList.Clear();
            ParamList.Add("@approveID", approveID);
            ParamList.Add("@FlowInstanceID", FlowInstanceID);
            // Status 0 limits the results to requests not yet handled; the write methods in this
            // class set it to true once a request is processed.
            ParamList.Add("@changeStatus", 0);  //只找未处理的审批变更申请
            // Without approveID, every pending request of the instance is returned; with it, only
            // the requests for that one approval record. @approveID is added in both cases, but
            // only the second query uses it.
            if (approveID == "")
            {
                selSql = SqlUtil.GetSelSql("*", "审批变更申请表", "流程实例编号=@FlowInstanceID and 变更状态=@changeStatus");
            }
            else
            {
                selSql = SqlUtil.GetSelSql("*", "审批变更申请表", "流程实例编号=@FlowInstanceID and 审批记录编号=@approveID and 变更状态=@changeStatus");
            }
            return DaoService.GetDBDataSet(CommandType.Text, selSql, ParamList);
        }




        //以下是辅助方法，在实现功能过程中需要的方法
        private static string ReplaceWholeItem(string list, string oldItem, string newItem)
        {
            // Replaces oldItem only where it is not directly preceded or followed by a word
            // character or hyphen, so in "u1,u12" replacing u1 with u9 gives "u9,u12". A null or
            // empty oldItem returns the list unchanged.
            if (string.IsNullOrEmpty(oldItem))
            {
                return list;
            }
            // Regex.Escape makes oldItem match literally, and doubling $ stops newItem from being
            // read as a substitution reference. A null newItem deletes the matches.
            return Regex.Replace(list, "(?<![\\w-])" + Regex.Escape(oldItem) + "(?![\\w-])", (newItem ?? "").Replace("$", "$$"));
        }
        /// <summary>
        /// 获取具体流程实例过程中变更的审批记录编号组合
        /// </summary>
        /// <param name="flowInstanceID"></param>
        /// <returns></returns>
        private string GetApproveIDs(string flowInstanceID)
        {
            // Collects the approval record IDs of this instance's unhandled change requests as a
            // comma-separated list of SQL string literals, for use in an IN clause.
            ParamList.Clear();
            ParamList.Add("@flowInstanceID", flowInstanceID);
            ParamList.Add("@changeStatus", 0);

            string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql("审批记录编号", "审批变更申请表", "流程实例编号=@flowInstanceID and 变更状态=@changeStatus");
            DataSet dataSet = DaoService.GetDBDataSet(CommandType.Text, selSql, ParamList);

            int iCount = dataSet.Tables[0].Rows.Count;
            string approveIDs = "";
            if (iCount > 0)
            {
                for (int i = 0; i < iCount; i++)
                {
                    DataRow drInfo = dataSet.Tables[0].Rows[i];
                    if (i > 0)
                    {
                        approveIDs = approveIDs + ",";
                    }
                    // Each ID is wrapped in single quotes with embedded quotes doubled, so A1 and
                    // B'2 become 'A1','B''2'. With no requests, the result is an empty string.
                    approveIDs = approveIDs + "'" + drInfo["审批记录编号"].ToString().Replace("'", "''") + "'";
                }
            }
            return approveIDs;
        }

        private void InsertRemindInfo(DbCommand cmd, DbTransaction trans, DbConnection transConn, string RemindID,string RemindName,string sourceID,int Gnid,string ReminderID, string PrincipalID,DateTime RegisterDate,string RemindContent,string RemindType,string ApproveID)
        {
            ParamList.Clear();
            ParamList.Add("@RemindID", RemindID);
            ParamList.Add("@RemindName", RemindName);
            ParamList.Add("@SourceID", sourceID);
            ParamList.Add("@Gnid", Gnid);
            ParamList.Add("@ReminderID", ReminderID);
            ParamList.Add("@PrincipalID", PrincipalID);
            ParamList.Add("@RegisterDate", RegisterDate);
            ParamList.Add("@RemindContent", RemindContent);
            ParamList.Add("@RemindType", RemindType);
            ParamList.Add("@CanDel", 1);
            ParamList.Add("@ApproveID", ApproveID);

            string execSql = SqlUtil.GetInsertsql("提醒信息表", "编号,提醒主题,来源编号,功能编号,被提醒人编号,责任人,登记日期,提醒内容,提醒类别,可以手动删除,发起记录编号", "@RemindID,@RemindName,@SourceID,@Gnid,@ReminderID,@PrincipalID,@RegisterDate,@RemindContent,@RemindType,@CanDel,@ApproveID");
            cmd = DaoService.GetDbCommand(transConn, execSql, ParamList);
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();
        }

        //删除审批提醒
        private void DeleteRemindInfo(DbCommand cmd, DbTransaction trans, DbConnection transConn, int Gnid, string sourceID, string ReminderID, string ApproveID)
        {
            // Deletes the reminders matching source, function, recipient and originating record
            // together, inside the caller's transaction. Every caller in this class passes "Admin"
            // as the recipient.
            ParamList.Clear();
            ParamList.Add("@SourceID", sourceID);
            ParamList.Add("@Gnid", Gnid);
            ParamList.Add("@ReminderID", ReminderID);
            ParamList.Add("@ApproveID", ApproveID);

            string execSql = SqlUtil.GetDelsql("提醒信息表", "来源编号=@SourceID and 功能编号=@Gnid and 被提醒人编号=@ReminderID and 发起记录编号=@ApproveID");
            cmd = DaoService.GetDbCommand(transConn, execSql, ParamList);
            cmd.Transaction = trans;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 驳回审批变更
        /// </summary>
        /// <param name="appChangeID"></param>
        /// <param name="rejectSay"></param>
        /// <param name="flowInstanceID"></param>
        /// <param name="approveID"></param>
        /// <returns></returns>
        public int RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID)
        {
            // Returns 1 after commit and -1 after rollback; the exception itself is discarded.
            DbConnection conn = DaoService.GetTransDbConn();//事务
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            string execSql = "";
            try
            {
                //将审批变更日志表对应需要修改的数据，标记为被驳回
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批变更日志表", "驳回标志=@rejectFlag,驳回日期=@rejectDay,驳回说明=@relectSay", "变更记录编号=@appChangeID");
                // ParamList is cleared only here, and later statements keep adding to it. That is
                // why the fourth statement can reuse @rejectDay and @appChangeID from this first
                // step.
                ParamList.Clear();
                ParamList.Add("@rejectFlag", true);
                ParamList.Add("@rejectDay", DateTime.Now);
                ParamList.Add("@relectSay", rejectSay);
                ParamList.Add("@appChangeID", appChangeID);
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //修改流程实例表 运行状态为启动
                ParamList.Add("@FlowInstanceID", flowInstanceID);
                // Rejecting a change also sets the instance back to 启动.
                ParamList.Add("@RunStatus", "启动");
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("流程实例表", "运行状态=@RunStatus", "流程实例编号=@FlowInstanceID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //删除审批变更提示信息
                ParamList.Add("@approveID", approveID);
                // Removes the '审批变更提醒' reminder for this approval record, whoever its recipient
                // is.
                execSql = MinoLix.Util.Str.SqlUtil.GetDelsql("提醒信息表", "提醒主题='审批变更提醒' and 发起记录编号=@approveID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //修改审批变更申请表
                ParamList.Add("@changeFalg", true);
                // The request is marked handled with the same timestamp recorded as the rejection
                // date in the log table.
                execSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("审批变更申请表", "变更状态=@changeFalg,变更处理时间=@rejectDay", "编号=@appChangeID");
                cmd = DaoService.GetDbCommand(conn, execSql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                trans.Commit();
                return 1;
            }
            catch (Exception)
            {
                trans.Rollback();
                return -1;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
