/*
 * Implements the audit form of business cooperation for one source document, identified by
 * sourceID and funCode. A principal applies for an audit, the named auditor agrees or rejects, and
 * the principal can delete a request that is still pending. Requests arrive as XML read through
 * xmlDocument, and audit rows live in 审核记录表. Most methods expect cooperationHistory to hold that
 * document's rows, as loaded by GetCooperationRecord. ApplyForCheck inserts a row marked 未处理 and
 * reminds the auditor; ExectueAudit or ExecReject stamps that row with a time and a result and
 * sends a reply reminder. Only an agreement also sets 审核标志 on the source record, which then blocks
 * further applications and the submit button.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using ContractMgrService.ROService.RemindServer;

using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using System.Windows.Forms;

namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 审核类
    /// </summary>
    public class BusinessCheck : BusinessBase
    {
        /// <summary>
        /// Only forwards the request XML. sourceID, funCode, currentUserID, xmlDocument, tempinf
        /// and cooperationHistory are not declared in this class and come from BusinessBase.
        /// </summary>
        public BusinessCheck(string receivedXML)
            : base(receivedXML)
        {
        }

        /// <summary>
        /// 发起审核
        /// </summary>
        /// <returns>布尔值</returns>
        private bool ApplyForCheck()
        {
            // Returns false without touching the database when the source is already audited or a
            // request is still 未处理, so a second request is refused while one is open.
            if (!HasChanceToApply())
            {
                return false;
            }

            DBUlity dbUlity = new DBUlity();
            // The row's 来源类型 is the 功能名称 that sysModuleList stores for funCode.
            string srcType = dbUlity.GetFieldAccordId<string, int>("功能编号", funCode, "sysModuleList", "功能名称");
            string note = XmlOperator.GetInnerText(xmlDocument, "Note");
            string auditUserID = XmlOperator.GetInnerText(xmlDocument, "审核人编号");
            string auditUserName = XmlOperator.GetInnerText(xmlDocument, "审核人姓名");
            // The select over 审核记录表 gives SqlCommandBuilder the schema it needs to generate the
            // INSERT that adapter.Update runs for the added row.
            SqlDataAdapter adapter = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            adapter.SelectCommand = (SqlCommand)tempinf.GetDbCommand("select * from 审核记录表", null);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            // The row is added to cooperationHistory itself, so after a successful Update the
            // in-memory history includes the new request.
            DataRow dataRow = cooperationHistory.Tables[0].NewRow();
            dataRow.BeginEdit();
            // This GUID becomes the row's 编号, the key later used by GetAuditID, execUpdateAudit
            // and DeleteCooperationRecord.
            dataRow["编号"] = Guid.NewGuid().ToString();
            dataRow["来源编号"] = sourceID;
            dataRow["功能编号"] = funCode;
            dataRow["来源类型"] = srcType;
            dataRow["审核人编号"] = auditUserID;
            dataRow["审核人姓名"] = auditUserName;
            dataRow["提交时间"] = DateTime.Now;
            dataRow["说明"] = note;
            dataRow["责任人"] = currentUserID;
            // 未处理 is the value HasChanceToApply counts; execUpdateAudit later overwrites it in the
            // database.
            dataRow["审核结果"] = "未处理";
            dataRow.EndEdit();

            cooperationHistory.Tables[0].Rows.Add(dataRow);//添加数据行

            int count = 0;

            // Exceptions from the insert or the reminder are logged and swallowed. If Update
            // throws, count stays 0 and false is returned. If only the reminder fails, the row is
            // already saved and true is returned.
            try
            {
                count = adapter.Update(cooperationHistory);//添加新记录
                string[] userIDArray = { auditUserID };
                // Only the chosen auditor receives a 业务审核提醒 reminder. sendRemind and
                // DeleteCooperationRecord remove reminders of this same type.
                string messageContent = new RemindBuilder().GetRemindInfo(funCode, this.sourceID, "");
                var remindWorker = new ContractMgrService.ROService.RemindServer.BaseRemind(sourceID, funCode, userIDArray, currentUserID, "请您审核", messageContent, "业务审核提醒");
                remindWorker.AddRemind();
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            // The result is true only when Update reported at least one affected row.
            return (count != 0) ? true : false;
        }

        /// <summary>
        /// 生成按钮
        /// </summary>
        /// <returns>按钮代码：字符串</returns>
        public override string GenerateButton()
        {
            string btnSubmitID = string.Empty;
            string btnSubmitText = string.Empty;
            string btnDeleteID = string.Empty;
            string btnDeleteText = string.Empty;
            string btnCloseID = string.Empty;
            string btnCloseText = string.Empty;
            string btnResponseID = string.Empty;
            string btnResponseIDText = string.Empty;
            // Ids and captions for the submit, delete, response and close buttons are looked up
            // through TranslateUI.
            TranslateUI(524, out btnSubmitID, out btnSubmitText);
            TranslateUI(106, out btnDeleteID, out btnDeleteText);
            TranslateUI(525, out btnResponseID, out btnResponseIDText);
            TranslateUI(124, out btnCloseID, out btnCloseText);

            StringBuilder sb = new StringBuilder();

            // Submit and delete buttons are emitted only for the principal, and only when the
            // source record has a row. Every other caller gets just the close button.
            if (CurrentUserIsPrincipal())
            {
                bool isAudited = false;//是否存在未审核的记录
                bool hasCompleted = false;//修改录入标志

                DataSet dsOriginal = GetOriginalRecord();//保存数据主表数据对象
                if (dsOriginal != null && dsOriginal.Tables[0].Rows.Count != 0)
                {
                    // An empty 审核标志 counts as not completed. Otherwise the text must parse as a
                    // Boolean; for example, "True" gives true.
                    hasCompleted = (!string.IsNullOrEmpty(GetOriginalRecord().Tables[0].Rows[0]["审核标志"].ToString()))
                        && Convert.ToBoolean(GetOriginalRecord().Tables[0].Rows[0]["审核标志"].ToString());//保存的审核标志包括数据库的null值
                    foreach (DataRow row in cooperationHistory.Tables[0].Rows)
                    {
                        // DBNull.ToString() is an empty string, so a database null 审核时间 marks the
                        // row as still awaiting the auditor.
                        if (row["审核时间"].ToString().Equals(string.Empty))//说明没有被审核过
                        {
                            isAudited = true;
                            break;
                        }
                    }

                    // hasSubmitTime stays true unless the latest reply was "0" and nothing is
                    // pending; in that case the source must have been modified after that reply.
                    // Example: reply at 10:00 with result "0" and 修改日期 10:30 gives true; 修改日期
                    // 09:50 gives false.
                    bool hasSubmitTime = true;//是否已经被提交过
                    if (cooperationHistory.Tables[0].Rows.Count > 0)//说明保存有审核记录，需要继续判定是否被提交过
                    {
                        // MAX skips null times. When no row has been answered the result is empty,
                        // and the reply check is skipped.
                        string maxReply = cooperationHistory.Tables[0].Compute("MAX(审核时间)", "1=1").ToString();//最大的回复时间
                        if (!string.IsNullOrEmpty(maxReply))
                        {
                            DateTime replyTime = Convert.ToDateTime(maxReply);

                            // Takes the first row at or after the latest reply time and compares
                            // its 审核结果 with "0".
                            bool agreeDocumentReply = cooperationHistory.Tables[0].Select("审核时间>=#" + replyTime + "#")[0]["审核结果"].ToString().Equals("0");
                            if (agreeDocumentReply && (!isAudited))//说明该单据已经重新修改了，并且保存过了
                            {
                                DateTime maxTime = replyTime;//反馈时间
                                DataSet dsMaster = GetOriginalRecord();//获取修改保存的数据
                                DateTime modifyTime = Convert.ToDateTime(dsMaster.Tables[0].Rows[0]["修改日期"].ToString());

                                hasSubmitTime = modifyTime > maxTime;
                            }
                        }
                    }

                    // Example: no 审核标志, no pending row and no older-than-reply edit, so submit
                    // gets true. A single pending row is enough to force false.
                    if ((!hasCompleted) && (!isAudited) && hasSubmitTime)//没有被审核过，并且没有录入完成，那么应该是可以继续发起审核回路
                    {
                        sb.Append(GenerateSingleButton("btnSubmit", "Submit()", btnSubmitID, btnSubmitText, "add", true));
                    }
                    else
                    {
                        sb.Append(GenerateSingleButton("btnSubmit", "Submit()", btnSubmitID, btnSubmitText, "add", false));
                    }

                    // Delete is passed true only when a pending row exists. Answered-only history,
                    // or no history at all, gives false.
                    if (cooperationHistory.Tables[0].Rows.Count > 0)//说明存在审核记录
                    {
                        if (!isAudited)
                        {
                            sb.Append(GenerateSingleButton("btnDelete", "Delete()", btnDeleteID, btnDeleteText, "delete", false));
                        }
                        else
                        {
                            sb.Append(GenerateSingleButton("btnDelete", "Delete()", btnDeleteID, btnDeleteText, "delete", true));
                        }
                    }
                    else //说明不存在审核记录
                    {
                        sb.Append(GenerateSingleButton("btnDelete", "Delete()", btnDeleteID, btnDeleteText, "delete", false));
                    }
                }
            }
            // Close is appended for every caller and always comes last.
            sb.Append(GenerateSingleButton("btnClose", "Close()", btnCloseID, btnCloseText, "close", true));
            return sb.ToString();
        }

        /// <summary>
        /// 申请审核
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool ApplyForCooperation()
        {
            return ApplyForCheck();
        }

        /// <summary>
        /// This is the auditor's entry point. The XML Result field chooses between the agree path
        /// and the reject path.
        /// </summary>
        public override bool ResponseCooperation()
        {
            return ExecuteAuditAdapter();
        }

        /// <summary>
        /// 发送反馈消息
        /// </summary>
        /// <returns>成功返回true 失败返回false</returns>
        private bool ExecuteAuditAdapter()
        {
            string auditResult = XmlOperator.GetInnerText(xmlDocument, "Result");
            bool flag = false;
            // Only the exact text 同意 counts as agreement. Any other Result, including an empty
            // one, takes the reject path and is stored verbatim as 审核结果.
            if (auditResult.Equals("同意"))
            {
                flag = ExectueAudit();
            }
            else
            {
                flag = ExecReject();
            }

            return flag;
        }

        /// <summary>
        /// 执行同意
        /// </summary>
        /// <returns>bool值</returns>
        public bool ExectueAudit()
        {
            bool reslut = false;
            string auditID = GetAuditID();
            // Works only on a row that is still pending for the current user. When there is none,
            // nothing is written and false is returned.
            if (!string.IsNullOrEmpty(auditID))
            {
                string auditResult = XmlOperator.GetInnerText(xmlDocument, "Result");
                string auditComment = XmlOperator.GetInnerText(xmlDocument, "Suggestion");
                // The stored result is the literal 同意. DeleteCooperationRecord refuses to delete
                // rows carrying it.
                execUpdateAudit(auditID, "同意", auditComment);
                // This runs after the audit row is stamped. It sets 审核标志 on the source, which then
                // blocks HasChanceToApply and the submit button.
                UpdateSourceDs();
                sendRemind(auditResult, auditComment);
                reslut = true;
            }
            return reslut;
        }

        /// <summary>
        /// 执行拒绝
        /// </summary>
        /// <returns>bool值</returns>
        public bool ExecReject()
        {
            bool result = false;
            string auditID = GetAuditID();
            if (!string.IsNullOrEmpty(auditID))
            {
                string auditResult = XmlOperator.GetInnerText(xmlDocument, "Result");
                string auditComment = XmlOperator.GetInnerText(xmlDocument, "Suggestion");
                // Rejection stamps the row but leaves 审核标志 unset. Once no row is 未处理, the
                // principal can apply again.
                execUpdateAudit(auditID, auditResult, auditComment);
                sendRemind(auditResult, auditComment);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The reply goes to the 责任人 of the first history row, so cooperationHistory must hold at
        /// least one row. Its title is 审核 followed by the result, for example 审核同意. The auditor's
        /// pending 业务审核提醒 is then removed, and ExecuteSuzDep runs on both the agree path and the
        /// reject path.
        /// </summary>
        public void sendRemind(string auditResult, string auditComment)
        {
            ContractMgrService.ROService.RemindServer.BaseRemind remindWorker = new ContractMgrService.ROService.RemindServer.BaseRemind();
            string responsiblePeopleID = cooperationHistory.Tables[0].Rows[0]["责任人"].ToString();
            remindWorker.AddRemind("审核"+auditResult, sourceID, funCode, new string[] { responsiblePeopleID }, this.currentUserID, auditComment, "业务审核回复", true, null, null, null, null);
            remindWorker.RemoveRemind(sourceID, funCode, new string[] { currentUserID }, responsiblePeopleID, "业务审核提醒");
            new ContractMgrService.ROService.Logic.BusinessCooperation.OtherCooperation.UpdateDependencyData().ExecuteSuzDep(funCode, sourceID);//审核通过发送dep库，因为审核节点是了结的
        }

        /// <summary>
        /// 更新原单数据
        /// </summary>
        private void UpdateSourceDs()
        {
            DBUlity dbUtil = new DBUlity();
            // sysModuleList maps funCode to the source table's name and key column; the first
            // matching row is used.
            DataSet sysModuleListDs = dbUtil.GetDsAccordPrimaryKey<int>("功能编号", funCode, "数据表名称,关键字段名称", "sysModuleList");
            string tableName = sysModuleListDs.Tables[0].Rows[0]["数据表名称"].ToString();
            string primaryKeyName = sysModuleListDs.Tables[0].Rows[0]["关键字段名称"].ToString();
            tempParamList.Clear();
            UpdateOriginalRecord(tableName, primaryKeyName, this.sourceID);
        }

        /// <summary>
        /// 创建更新审核记录sql预编译语句
        /// </summary>
        private void execUpdateAudit(string auditID, string auditResult, string auditComment)
        {
            // Updates one audit row by 编号 with the current time, the result and the comment. A
            // non-null 审核时间 is what removes the row from every pending check: GetAuditID,
            // CurrentIsExecutor and GenerateButton.
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@审核时间", DateTime.Now);
            paraList.Add("@审核结果", auditResult);
            paraList.Add("@审核意见", auditComment);
            paraList.Add("@auditID", auditID);
            string cmdText = SqlUtil.GetUpdatesql("审核记录表", "审核时间=@审核时间,审核结果=@审核结果,审核意见=@审核意见", "编号=@auditID");
            tempinf.ExecuteNonQuery(CommandType.Text, cmdText, paraList);
        }

        /// <summary>
        /// 获取审核记录ID
        /// </summary>
        /// <returns>审核记录ID</returns>
        public string GetAuditID()
        {
            string result = string.Empty;
            string auditUserID = XmlOperator.GetInnerText(xmlDocument, "auditUserID");
            // Looks for a row where the current user is the auditor and 审核时间 is null. It returns
            // the first such row's 编号, or an empty string when there is none.
            string cmdText = SqlUtil.GetSelSql("编号", "审核记录表", "审核人编号=@auditUser AND 来源编号=@来源编号 AND 功能编号=@功能编号 AND 审核时间 IS NULL");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@来源编号", sourceID);
            paraList.Add("@功能编号", funCode);
            paraList.Add("@auditUser", currentUserID);
            DataSet dsAudit = tempinf.GetDBDataSet(cmdText, paraList);
            if (dsAudit.Tables[0].Rows.Count > 0)
            {
                result = dsAudit.Tables[0].Rows[0]["编号"].ToString();
            }
            return result;
        }

        /// <summary>
        /// 判定审核按钮是否显示可供审核
        /// </summary>
        /// <returns></returns>
        public override int PeopdomToClick()
        {
            // Returns 1 when any audit row exists for the document. It also returns 1 when the
            // user is the principal, has a pending row as auditor, or is exactly "Admin".
            // Otherwise it returns 0. Both identity queries run even when history already decides
            // the result.
            bool currentUserIsPrincipal = CurrentUserIsPrincipal();
            bool currentIsExecutor = CurrentIsExecutor();
            bool hasSendCheck = cooperationHistory.Tables[0].Rows.Count > 0 ? true : false;
            bool flag = currentUserIsPrincipal || currentIsExecutor || currentUserID.Equals("Admin");

            if (hasSendCheck)
            {
                return 1;
            }

            if (flag)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 得到审核记录
        /// </summary>
        /// <returns>审核记录数据集</returns>
        public override DataSet GetCooperationRecord()
        {
            // Replaces cooperationHistory with every 审核记录表 row for this source and function. The
            // mapped schema supplies the columns that NewRow and adapter.Update rely on.
            tempParamList.Clear();
            tempParamList.Add("@来源编号", this.sourceID);
            tempParamList.Add("@功能编号", this.funCode);
            string cmdTextSql = SqlUtil.GetSelSql("*", "审核记录表", "来源编号=@来源编号 AND 功能编号=@功能编号");
            cooperationHistory = tempinf.GetDBDataSetWithSchema(cmdTextSql, tempParamList, SchemaType.Mapped);
            return cooperationHistory;
        }

        public override DataSet GetCooperationRecordToDisplay()
        {
            tempParamList.Clear();
            tempParamList.Add("@来源编号", this.sourceID);
            tempParamList.Add("@功能编号", this.funCode);
            // Reads display columns from the view 审核记录视图 instead of the base table, and leaves
            // cooperationHistory unchanged.
            string selectCmd = SqlUtil.GetSelSql("编号,来源类型,审核人编号,审核人姓名,提交时间,说明,责任人,审核时间,审核结果,审核意见", "审核记录视图", "来源编号=@来源编号 AND 功能编号=@功能编号");
            DataSet ds = tempinf.GetDBDataSetWithSchema(selectCmd, tempParamList, SchemaType.Mapped);
            ds.Tables[0].Columns["审核意见"].DataType = typeof(string);
            return ds;
        }

        /// <summary>
        /// 判断当前操作者是否是执行者
        /// </summary>
        /// <returns></returns>
        public override bool CurrentIsExecutor()
        {
            bool result = false;
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@来源编号", this.sourceID);
            paraList.Add("@功能编号", this.funCode);
            paraList.Add("@审核人编号", this.currentUserID);
            // Counts rows where the current user is the auditor and 审核时间 is still null. One or
            // more such rows makes the user an executor.
            string cmdText = SqlUtil.GetSelSql("COUNT(*)", "审核记录表", "来源编号=@来源编号 AND 功能编号=@功能编号 AND 审核人编号=@审核人编号 AND 审核时间 IS NULL");
            int count = int.Parse(tempinf.ExecuteScalar(CommandType.Text, cmdText, paraList).ToString());
            if (count > 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 更新原单状态
        /// </summary>
        /// <param name="tableName">表名字</param>
        /// <param name="primaryKeyName">表主键名字</param>
        /// <param name="sourceID">源单位号</param>
        /// <returns>布尔值</returns>
        private bool UpdateOriginalRecord(string tableName, string primaryKeyName, string sourceID)
        {
            int result = -1;

            EMParameterList paraList = new EMParameterList();
            // The parameter is named after the key column; for example, a key column K gives @K in
            // both the parameter list and the WHERE text.
            paraList.Add("@" + primaryKeyName, sourceID);
            paraList.Add("@审核标志", true);
            string cmdText = SqlUtil.GetUpdatesql(tableName, "审核标志=@审核标志", primaryKeyName + "=@" + primaryKeyName);
            result = tempinf.ExecuteNonQuery(CommandType.Text, cmdText, paraList);

            // Any count other than -1 yields true, including 0 when no row matches the key.
            return result == -1 ? false : true;
        }

        /// <summary>
        /// 判断是否有机会申请审核
        /// </summary>
        /// <returns>布尔值</returns>
        private bool HasChanceToApply()
        {
            bool flag = false;
            // An empty 审核标志, which is how a database null reads, means not yet audited. A flag
            // that parses as true stops any further application.
            bool isCheck = (!string.IsNullOrEmpty(GetOriginalRecord().Tables[0].Rows[0]["审核标志"].ToString()))
                && Convert.ToBoolean(GetOriginalRecord().Tables[0].Rows[0]["审核标志"].ToString());//保存的审核标志包括数据库的null值
            if (isCheck)
            {
                flag = false;
            }
            else
            {
                // Counts history rows still marked 未处理. Example: rows 同意 and 未处理 give a count of
                // 1, so the method returns false.
                bool isUntreated = (int.Parse(cooperationHistory.Tables[0].Compute("Count(编号)", "审核结果='未处理'").ToString()) > 0) ? true : false;
                if (isUntreated)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 删除审核记录
        /// </summary>
        /// <returns>删除是否成功</returns>
        public override bool DeleteCooperationRecord()
        {
            bool flag = false;

            // Code is the 编号 of the row to delete and must match a row in cooperationHistory,
            // because Select(...)[0] throws IndexOutOfRangeException when nothing matches.
            string checkRecordID = XmlOperator.GetInnerText(xmlDocument, "Code");
            // Single quotes are doubled for DataTable filter syntax; for example, a'b becomes
            // 编号='a''b'.
            string recordFilter = "编号='" + (checkRecordID ?? string.Empty).Replace("'", "''") + "'";
            string checkResult = cooperationHistory.Tables[0].Select(recordFilter)[0]["审核结果"].ToString();//取出审核记录的审核标志位
            // A row whose result is 1, 0 or 同意 is kept, and false is returned before anything is
            // deleted.
            if (checkResult.Equals("1") || checkResult.Equals("0") || checkResult.Equals("同意"))//删除提示
            {
                return false;
            }

            SqlDataAdapter adapter = (SqlDataAdapter)tempinf.GetDBDataAdapter();
            SqlCommandBuilder buildre = new SqlCommandBuilder(adapter);

            // This select matches no rows. It only supplies the schema SqlCommandBuilder uses to
            // generate the DELETE for the removed row.
            string sql = "select * from 审核记录表 where 1<>1";
            SqlCommand cmd = (SqlCommand)tempinf.GetDbCommand(sql, null);
            adapter.SelectCommand = cmd;

            DataRow[] dataRow = cooperationHistory.Tables[0].Select(recordFilter);
            // The auditor and 责任人 are read before Delete, because the values of a deleted DataRow
            // can no longer be read.
            string auditUserID = dataRow[0]["审核人编号"].ToString();
            string responsiblePeopleID = dataRow[0]["责任人"].ToString();
            dataRow[0].Delete();
            int count = adapter.Update(cooperationHistory);//删除记录
            ContractMgrService.ROService.RemindServer.BaseRemind remind = new ContractMgrService.ROService.RemindServer.BaseRemind();
            // Withdraws the auditor's 业务审核提醒 that ApplyForCheck created.
            remind.RemoveRemind(sourceID, funCode, new string[] { auditUserID }, responsiblePeopleID, "业务审核提醒");
            flag = count > 0 ? true : false;
            return flag;
        }
    }
}
