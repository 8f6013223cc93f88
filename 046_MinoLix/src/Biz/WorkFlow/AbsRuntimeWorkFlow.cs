/*
 * Shared engine for runtime approval workflows. Subclasses implement the abstract approval
 * actions, and this base class supplies the helpers they share. Reminder helpers add and delete
 * rows only in the in-memory table WFRemind.DSRemind.Tables[0], which reaches storage only when
 * UpdateRemind is called. Other helpers keep share lists for the source record, number meeting
 * groups, and write status text or timestamps back to the source table named by GNTableName.
 * Nearly every helper reads the shared workFlowSign, and several read DSApp. A subclass must
 * therefore set workFlowSign, DSApp, WFRemind, GNTableName and GNKeyFieldName before calling them.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.DA.WorkFlow;
using MinoLix.DA;
using MinoLix.Util.Xml;
using System.Xml;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 以抽像类的形式定义内核流程的引擎，分别由免费流和必选流继继承
    /// </summary>
    public abstract class AbsRuntimeWorkFlow
    {
        /// <summary>
        /// 用来控制执行次序和锁定表的
        /// </summary>
        public WorkFlowContext Context;

        /// <summary>
        /// Identifies the running flow. KeyFieldValue, Gnid, Principal and UserId are read
        /// throughout to stamp reminder rows, look up configuration and locate the source record.
        /// </summary>
        protected WorkFlowSign workFlowSign = new WorkFlowSign();
        /// <summary>
        /// Approval-record rows for the current flow. GetStartDelCurrentFlowNum reads Tables[0] by
        /// 本次流程序号 and 会签组号, and AddRemindForAllAttach reads its 审批人编号 column.
        /// </summary>
        protected DataSet DSApp = new DataSet();
        /// <summary>
        /// Source table and key column that updateSourceDataAppState, updateSourceDataWFRecordDT
        /// and AddShareInfo use to load the record whose key is workFlowSign.KeyFieldValue.
        /// </summary>
        protected string GNTableName = string.Empty;
        protected string GNKeyFieldName = string.Empty;
        /// <summary>
        /// Written to 来源类型 when AddShareInfo creates a new share row.
        /// </summary>
        protected string GNSourceType = string.Empty;
        /// <summary>
        /// Copied into 提醒内容 of every reminder row the AddRemind and AddSameRemindToMultiEmp
        /// overloads create. This is a separate field from the RemindContext property.
        /// </summary>
        protected string RemindContent = string.Empty;
        /// <summary>
        /// Approver name and post used by UpdateWFRunningStageVal when IsAppStateWithApprover is
        /// set. A null or empty post selects the format without the bracketed post.
        /// </summary>
        protected string appUserName;
        protected string appPostName;

        /// <summary>
        /// 关联主数据对象的审批状态字段名称
        /// </summary>
        private string approveStateField;
        private string remindPersonlist;
        private string remindContext;
        /// <summary>
        /// 这里的主数据源指的是 根据源单sourceID 从后台抓取的数据
        /// </summary>
        private DataSet sourceDataOfApprove = new DataSet();
        /// <summary>
        /// 提醒对象
        /// </summary>
        public WorkFlowRemind WFRemind;
        /// <summary>
        /// 主数据记录时，审批状态值是否主动加入审批者名称
        /// </summary>
        private bool isAppStateWithApprover;
        /// <summary>
        /// Cache for DsSysModule. It starts empty, so the first read of DsSysModule loads it.
        /// </summary>
        private DataSet dsSysModule = new DataSet();



        /// <summary>
        /// 根据审批环节重新审批
        /// </summary>
        /// <param name="AppExpline"></param>
        public abstract void ReApproveByActiveNode(string AppExpline);
        /// <summary>
        /// 挂起本次流程
        /// </summary>
        public abstract void HangWorkFlow();
        /// <summary>
        /// 恢复挂起的流程
        /// </summary>
        public abstract void RenewWorkFlow();
        /// <summary>
        /// 审批方法
        /// </summary>
        /// <param name="approveResult"></param>
        /// <param name="mind"></param>
        public abstract void ExecuteApproveMoot(string approveResult, string mind, string appText, byte[] annex, string annexName, int modifyLimit, bool stopWF, out string flowNodeState, out string finalResult, out string xmlEmpInfo);
        /// <summary>
        /// 流程结束
        /// </summary>
        public abstract void FinishWorkFlow();
        /// <summary>
        /// 审批时拒绝同意
        /// </summary>
        public abstract void RefuseApprove();
        /// <summary>
        /// 由参与人员发起的流程，自动发起之后若不想审批了，可以在审批人处执行本方法进行删除
        /// </summary>
        /// <param name="appRecordId"></param>
        public abstract void DeleteAppMoot(string appRecordId);
        /// <summary>
        /// 在未结束的审批过程中要求加入新人重新审批
        /// </summary>
        /// <param name="appEmpIdList"></param>
        /// <param name="appPostIdList"></param>
        public abstract void ReStartUpWorkFlow(string appEmpIdList, string appPostIdList);
        /// <summary>
        /// 删除步骤时调用，删除在步骤中使用的审批接口
        /// </summary>
        public abstract void DeleteFlowStep();
        /// <summary>
        /// 将审批结果记录到报告模块中
        /// </summary>
        protected abstract void SaveAppResultReport();

        #region 相同的属性接口
        /// <summary>
        /// 关联主数据对象的审批状态字段名称
        /// </summary>
        public string ApproveStateField
        {
            get
            {
                return approveStateField;
            }
            set
            {
                approveStateField = value;
            }
        }
        /// <summary>
        /// 提醒人员
        /// </summary>
        public string RemindPersonlist
        {
            get
            {
                return remindPersonlist;
            }
            set
            {
                remindPersonlist = value;
            }
        }
        /// <summary>
        /// 提醒内容
        /// </summary>
        public string RemindContext
        {
            get
            {
                return remindContext;
            }
            set
            {
                remindContext = value;
            }
        }
        /// <summary>
        /// 主数据记录时，审批状态值是否主动加入审批者名称
        /// </summary>
        public bool IsAppStateWithApprover
        {
            get
            {
                return isAppStateWithApprover;
            }
            set
            {
                isAppStateWithApprover = value;
            }
        }
        /// <summary>
        /// 这里的主数据源指的是 根据源单sourceID 从后台抓取的数据
        /// </summary>
        public DataSet SourceDataOfApprove
        {
            get
            {
                // Lazily loads the source record the first time it is read. The view name and key
                // column come from the first row of DsSysModule, so that configuration must have
                // at least one row.
                if (DataSetUtil.IsNullOrEmpty(sourceDataOfApprove))
                {
                    sourceDataOfApprove = new CommonModelDAO().GetData(DsSysModule.Tables[0].Rows[0]["数据视图名称"].ToString(), DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString(), workFlowSign.KeyFieldValue);
                }
                return sourceDataOfApprove;
            }
        }

        public DataSet DsSysModule
        {
            get
            {
                // Reloads whenever the cache is null, has no tables, or has no rows. An empty
                // result from GetSysConfigForWF is therefore fetched again on every read.
                if (DataSetUtil.IsNullOrEmpty(dsSysModule) || DataSetUtil.IsEmptyRows(dsSysModule))
                {
                    dsSysModule = new ModuleListDAO().GetSysConfigForWF(workFlowSign.Gnid);
                }
                return dsSysModule;
            }
            set
            {
                dsSysModule = value;
            }
        }

        #endregion
        /// <summary>
        ///根据用户名点和用户编号创建记录以便提醒
        /// </summary>
        /// <param name="RemindTitle"></param>
        /// <param name="reminderIDList"></param>
        protected void AddRemind(string remindType, string remindTitle, string reminderIDList, string appRecordIDList, string appEmpId, bool canDel)
        {
            // Entries are comma-separated, and the i-th record ID is paired with the i-th reminder
            // ID. appRecordIDList needs at least as many entries as reminderIDList, or indexing at
            // step i throws. Empty entries, such as one left by a trailing comma, are skipped. For
            // "E1,E2," with "R1,R2,", rows are created for E1/R1 and E2/R2.
            string[] strReminderIDList = reminderIDList.Split(new char[] { ',' });
            string[] strAppRecordIDList = appRecordIDList.Split(new char[] { ',' });
            for (int i = 0; i < strReminderIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(strReminderIDList[i]))
                {
                    // Rows are only added to the in-memory reminder table, and nothing is saved
                    // until UpdateRemind runs. Each row receives a fresh braced GUID as its 编号.
                    DataRow dr = WFRemind.DSRemind.Tables[0].NewRow();
                    dr["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    dr["提醒主题"] = remindTitle;
                    dr["来源编号"] = workFlowSign.KeyFieldValue;
                    dr["功能编号"] = workFlowSign.Gnid;
                    dr["被提醒人编号"] = strReminderIDList[i];
                    dr["责任人"] = appEmpId;
                    dr["登记日期"] = DateTime.Now;
                    dr["提醒内容"] = RemindContent;
                    dr["提醒类别"] = remindType;
                    dr["可以手动删除"] = canDel;
                    dr["发起记录编号"] = strAppRecordIDList[i];
                    WFRemind.DSRemind.Tables[0].Rows.Add(dr);
                }
            }
        }


        /// <summary>
        ///根据用户名点和用户编号创建记录以便提醒，并询问是否发送电子邮件请示和短信息
        /// </summary>
        /// <param name="AppRecord"></param>
        /// <param name="RemindTitle"></param>
        /// <param name="RemindersID"></param>
        protected void AddRemind(string remindType, string remindTitle, string reminderIDList, string appRecordIDList, string appEmpId, bool canDel, bool feedbackEmailRemind, bool feedbackMsgRemind)
        {
            // Same pairing and skipping rules as the overload above. It also records whether email
            // (发邮件提醒) and SMS (发短信提醒) reminders are requested for each row.
            string[] strReminderIDList = reminderIDList.Split(new char[] { ',' });
            string[] strAppRecordIDList = appRecordIDList.Split(new char[] { ',' });
            for (int i = 0; i < strReminderIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(strReminderIDList[i]))
                {
                    DataRow dr = WFRemind.DSRemind.Tables[0].NewRow();
                    dr["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    dr["提醒主题"] = remindTitle;
                    dr["来源编号"] = workFlowSign.KeyFieldValue;
                    dr["功能编号"] = workFlowSign.Gnid;
                    dr["被提醒人编号"] = strReminderIDList[i];
                    dr["责任人"] = appEmpId;
                    dr["登记日期"] = DateTime.Now;
                    dr["提醒内容"] = RemindContent;
                    dr["提醒类别"] = remindType;
                    dr["可以手动删除"] = canDel;
                    dr["发起记录编号"] = strAppRecordIDList[i];
                    dr["发邮件提醒"] = feedbackEmailRemind;
                    dr["发短信提醒"] = feedbackMsgRemind;
                    WFRemind.DSRemind.Tables[0].Rows.Add(dr);
                }
            }
        }
        /// <summary>
        ///根据用户名点和用户编号创建记录以便提醒
        /// </summary>
        /// <param name="AppRecord"></param>
        /// <param name="RemindTitle"></param>
        /// <param name="RemindersID"></param>
        protected void AddRemind(string remindType, string remindTitle, string reminderIDList, bool canDel)
        {
            // Creates one reminder per non-empty ID with no 发起记录编号, so RemoveRemind(appRecordID)
            // cannot match these rows by record.
            string[] strReminderIDList = reminderIDList.Split(new char[] { ',' });
            for (int i = 0; i < strReminderIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(strReminderIDList[i]))
                {
                    DataRow drRemind = WFRemind.DSRemind.Tables[0].NewRow();
                    drRemind["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    drRemind["提醒主题"] = remindTitle;
                    drRemind["来源编号"] = workFlowSign.KeyFieldValue;
                    drRemind["功能编号"] = workFlowSign.Gnid;
                    drRemind["被提醒人编号"] = strReminderIDList[i];
                    // Compares the whole reminderIDList, not the current entry, with Principal.
                    // When the list is exactly the principal, 责任人 becomes "Admin"; otherwise it is
                    // the principal.
                    if (reminderIDList == workFlowSign.Principal)
                    {
                        drRemind["责任人"] = "Admin";
                    }
                    else
                    {
                        drRemind["责任人"] = workFlowSign.Principal;
                    }
                    drRemind["登记日期"] = DateTime.Now;
                    drRemind["提醒内容"] = RemindContent;
                    drRemind["提醒类别"] = remindType;
                    drRemind["可以手动删除"] = canDel;
                    WFRemind.DSRemind.Tables[0].Rows.Add(drRemind);
                }
            }
        }


        /// <summary>
        /// 清除指定发起记录和审批人的信息
        /// </summary>
        /// <param name="appRecordID"></param>
        /// <param name="approveUserID"></param>
        protected void RemoveRemind(string appRecordID, string approveUserID)
        {
            DataRow[] drRemindSign = null;
            // Matches rows by record and reminded user but keeps the 审批会签完成 and 审批会签回复 categories.
            // Delete marks rows as deleted, or drops rows that were added and never saved, and the
            // change reaches storage only through UpdateRemind. The IDs are inserted into the
            // filter text as they are.
            drRemindSign = WFRemind.DSRemind.Tables[0].Select("发起记录编号='" + appRecordID + "' AND 被提醒人编号='" + approveUserID + "' AND 提醒类别 <> '审批会签完成' AND 提醒类别 <> '审批会签回复' ");
            if (drRemindSign.Length > 0)
            {
                for (int i = 0; i < drRemindSign.Length; i++)
                {
                    drRemindSign[i].Delete();
                }
            }
        }
        /// <summary>
        /// 清除指定发起记录和审批人的信息
        /// </summary>
        /// <param name="appRecordID"></param>
        protected void RemovePositionRemind(string appRecordID)
        {
            DataRow[] drRemindSign = null;
            // Same as RemoveRemind(appRecordID, approveUserID) without the user condition: every
            // reminder of the record except the two kept categories is removed.
            drRemindSign = WFRemind.DSRemind.Tables[0].Select("发起记录编号='" + appRecordID + "' AND 提醒类别 <> '审批会签完成' AND 提醒类别 <> '审批会签回复' ");
            if (drRemindSign.Length > 0)
            {
                for (int i = 0; i < drRemindSign.Length; i++)
                {
                    drRemindSign[i].Delete();
                }
            }
        }
        /// <summary>
        /// 清除指定发起记录和审批人的信息
        /// </summary>
        /// <param name="appRecordID"></param>
        protected void RemoveRemind(string appRecordID)
        {
            DataRow[] drRemindSign = null;
            // Removes every reminder of the record, whatever its category.
            drRemindSign = WFRemind.DSRemind.Tables[0].Select("发起记录编号='" + appRecordID + "'");
            if (drRemindSign.Length > 0)
            {
                for (int i = 0; i < drRemindSign.Length; i++)
                {
                    drRemindSign[i].Delete();
                }
            }
        }
        /// <summary>
        /// 删除流程步骤时刷新提醒
        /// </summary>
        protected void RemoveRemindForDelFlowStep()
        {
            foreach (DataRow drRemind in WFRemind.DSRemind.Tables[0].Rows)
            {
                // Rows in the three meeting-related categories are removed for every user. Other
                // rows are removed only when they belong to the current user and have the subject
                // 要求删除流程步骤.
                if (drRemind["提醒类别"].ToString() == "审批会签提醒" || drRemind["提醒类别"].ToString() == "审签征询意见提醒" || drRemind["提醒类别"].ToString() == "审批会签完成")
                {
                    drRemind.Delete();
                }
                else if (drRemind["被提醒人编号"].ToString() == workFlowSign.UserId && drRemind["提醒主题"].ToString() == "要求删除流程步骤")
                {
                    drRemind.Delete();
                }
            }
        }

        /// <summary>
        /// 更新提醒状态
        /// </summary>
        protected void UpdateRemind()
        {
            // Hands the pending additions and deletions in DSRemind to WFRemind.
            WFRemind.UpdateRemind();
        }

        /// <summary>
        ///根据用户名点和用户编号创建记录以便提醒
        /// </summary>
        /// <param name="AppRecord"></param>
        /// <param name="RemindTitle"></param>
        /// <param name="RemindersID"></param>
        protected void AddSameRemindToMultiEmp(string remindType, string remindTitle, string reminderIDList, string appRecordID, string appEmp, bool canDel)
        {
            // Unlike AddRemind, one appRecordID is shared by all recipients. Empty entries are
            // skipped.
            string[] strReminderIDList = reminderIDList.Split(new char[] { ',' });
            for (int i = 0; i < strReminderIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(strReminderIDList[i]))
                {
                    DataRow drRemind = WFRemind.DSRemind.Tables[0].NewRow();
                    drRemind["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    drRemind["提醒主题"] = remindTitle;
                    drRemind["来源编号"] = workFlowSign.KeyFieldValue;
                    drRemind["功能编号"] = workFlowSign.Gnid;
                    drRemind["被提醒人编号"] = strReminderIDList[i];
                    drRemind["责任人"] = appEmp;
                    drRemind["登记日期"] = DateTime.Now;
                    drRemind["提醒内容"] = RemindContent;
                    drRemind["提醒类别"] = remindType;
                    drRemind["可以手动删除"] = canDel;
                    drRemind["发起记录编号"] = appRecordID;
                    WFRemind.DSRemind.Tables[0].Rows.Add(drRemind);
                }
            }
        }

        /// <summary>
        ///根据用户名点和用户编号创建记录以便提醒并询问客户是否需要向审签人发送邮件请示和短信请示
        /// </summary>
        /// <param name="AppRecord"></param>
        /// <param name="RemindTitle"></param>
        /// <param name="RemindersID"></param>
        protected void AddSameRemindToMultiEmp(string remindType, string remindTitle, string reminderIDList, string appRecordID, string appEmp, bool canDel, bool feedbackSendEmail, bool feedbackSendMsg)
        {
            // Same as the overload above, and also stores the email and SMS request flags on each
            // row.
            string[] strReminderIDList = reminderIDList.Split(new char[] { ',' });
            for (int i = 0; i < strReminderIDList.Length; i++)
            {
                if (!string.IsNullOrEmpty(strReminderIDList[i]))
                {
                    DataRow drRemind = WFRemind.DSRemind.Tables[0].NewRow();
                    drRemind["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    drRemind["提醒主题"] = remindTitle;
                    drRemind["来源编号"] = workFlowSign.KeyFieldValue;
                    drRemind["功能编号"] = workFlowSign.Gnid;
                    drRemind["被提醒人编号"] = strReminderIDList[i];
                    drRemind["责任人"] = appEmp;
                    drRemind["登记日期"] = DateTime.Now;
                    drRemind["提醒内容"] = RemindContent;
                    drRemind["提醒类别"] = remindType;
                    drRemind["可以手动删除"] = canDel;
                    drRemind["发起记录编号"] = appRecordID;
                    drRemind["发邮件提醒"] = feedbackSendEmail;
                    drRemind["发短信提醒"] = feedbackSendMsg;
                    WFRemind.DSRemind.Tables[0].Rows.Add(drRemind);
                }
            }
        }

        protected DataSet GetDeepCopy(DataSet ds)
        {
            return DataSetUtil.GetDeepCopy(ds);
        }

        /// <summary>
        /// 获得起始会签申批序号
        /// 回退可能存在问题
        /// </summary>
        /// <param name="delCurrentFlowNum"></param>
        /// <returns></returns>
        protected int GetStartDelCurrentFlowNum(int delCurrentFlowNum)
        {
            // A row whose 提交目的 is 审批 stands alone, so its own number is returned. Otherwise the
            // lowest 本次流程序号 in the same 会签组号 is returned: with group 3 holding 5, 6 and 7, input 6
            // gives 5. The number must exist in DSApp, or indexing [0] throws.
            if (DSApp.Tables[0].Select("本次流程序号=" + delCurrentFlowNum)[0]["提交目的"].ToString() == "审批")
            {
                return delCurrentFlowNum;
            }
            else
            {
                int mootGroupNo = Convert.ToInt32(DSApp.Tables[0].Select("本次流程序号=" + delCurrentFlowNum)[0]["会签组号"]); ;
                DataRow[] drCounts = DSApp.Tables[0].Select("会签组号=" + mootGroupNo, "本次流程序号");
                // The direct cast requires the 本次流程序号 column to hold Int32 values.
                return (int)drCounts[0]["本次流程序号"];
            }
        }

        protected void AddShareInfo(string appEmpId)
        {
            // Keeps two comma-separated lists in step, the share record's 共享人编号 and the bill's own
            // 共享人编号, and appends appEmpId to each list that does not already contain it. The bill
            // row must exist, or the method throws.
            DataSet dsShare = new ShareDataDAO().GetShareData(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
            DataSet dsBill = new ShareDataDAO().GetContractRecord(GNTableName, workFlowSign.KeyFieldValue, GNKeyFieldName);
            if (DataSetUtil.IsEmptyRows(dsBill))
            {
                throw new Exception("源数据已不存在");
            }
            DataRow drBill = dsBill.Tables[0].Rows[0];
            string strPrincipal = drBill["责任人"].ToString();
            if (!DataSetUtil.IsEmptyRows(dsShare))
            {
                StringBuilder sbAppList = new StringBuilder(dsShare.Tables[0].Rows[0]["共享人编号"].ToString());
                if (!string.IsNullOrEmpty(sbAppList.ToString()))
                {
                    string[] appList = sbAppList.ToString().Split(new char[] { ',' });
                    if (appList.Length > 0)
                    {
                        for (int i = 0; i < appList.Length; i++)
                        {
                            // An exact match returns immediately, so when the employee is already
                            // in the share list, neither the share record nor the bill is saved.
                            if (appList[i] == appEmpId)
                            {
                                return;
                            }
                        }
                        sbAppList.Append("," + appEmpId);
                    }
                }
                else
                {
                    sbAppList.Append(appEmpId);
                }
                dsShare.Tables[0].Rows[0]["共享人编号"] = sbAppList.ToString();
            }
            else
            {
                // With no share record yet, one is created, with the bill's 责任人 as principal and
                // appEmpId as the only sharer.
                DataRow drShare = dsShare.Tables[0].NewRow();
                drShare["来源编号"] = workFlowSign.KeyFieldValue;
                drShare["来源类型"] = GNSourceType;
                drShare["功能编号"] = workFlowSign.Gnid;
                drShare["共享时间"] = DateTime.Now;
                drShare["责任人"] = strPrincipal;
                drShare["共享人编号"] = appEmpId;
                dsShare.Tables[0].Rows.Add(drShare);
            }
            // Saved on its own, before the bill; a failure in the second save leaves this save in
            // place.
            new DataSetStorage().UpdateDataSetToDBNonTra(dsShare);


            // The same append-unless-present rule is applied to the bill row and then saved. For
            // "E1,E2" plus E3, the result is "E1,E2,E3".
            StringBuilder sbAppList2 = new StringBuilder(drBill["共享人编号"].ToString());
            if (!string.IsNullOrEmpty(sbAppList2.ToString()))
            {
                string[] appList = sbAppList2.ToString().Split(new char[] { ',' });
                if (appList.Length > 0)
                {
                    for (int i = 0; i < appList.Length; i++)
                    {
                        if (appList[i] == appEmpId)
                        {
                            return;
                        }
                    }
                    sbAppList2.Append("," + appEmpId);
                }
            }
            else
            {
                sbAppList2.Append(appEmpId);
            }
            drBill["共享人编号"] = sbAppList2.ToString();
            new DataSetStorage().UpdateDataSetToDBNonTra(dsBill);
        }

        /// <summary>
        /// 附件提醒所有参与人
        /// </summary>
        protected void AddRemindForAllAttach(string remindType, string remindTitle, string recordId, string appEmp)
        {
            // With no recordId the recipients are the principal plus every approver in DSApp. With
            // a recordId every approver except appEmp is included. Duplicates are skipped by a
            // substring check on the growing string: principal P1 with approvers E1, E1 and E2
            // gives "P1,E1,E2".
            string strSBEmpList = "";
            if (string.IsNullOrEmpty(recordId))
            {
                strSBEmpList = workFlowSign.Principal + ',';
            }
            foreach (DataRow drApp in DSApp.Tables[0].Rows)
            {
                string curEmpId = drApp["审批人编号"].ToString();
                if (string.IsNullOrEmpty(recordId) || !(curEmpId == appEmp))
                {
                    if (!strSBEmpList.Contains(curEmpId))
                        strSBEmpList += curEmpId + ',';
                }
            }
            strSBEmpList = strSBEmpList.TrimEnd(new char[] { ',' });
            // No recipients means no reminder rows. Every created row is marked as manually
            // deletable.
            if (string.IsNullOrEmpty(strSBEmpList))
            {
                return;
            }
            AddSameRemindToMultiEmp(remindType, remindTitle, strSBEmpList, recordId, appEmp, true);
        }

        /// <summary>
        /// 附件提醒所有参与人
        /// </summary>
        protected void AddRemindForAllAttach(string remindType, string remindTitle, string recordId, string appEmp, bool feedbackSendEmail, bool feedbackSendMsg)
        {
            // Same recipient rules as the overload above, and also passes the email and SMS
            // request flags.
            string strSBEmpList = "";
            if (string.IsNullOrEmpty(recordId))
            {
                strSBEmpList = workFlowSign.Principal + ',';
            }
            foreach (DataRow drApp in DSApp.Tables[0].Rows)
            {
                string curEmpId = drApp["审批人编号"].ToString();
                if (string.IsNullOrEmpty(recordId) || !(curEmpId == appEmp))
                {
                    if (!strSBEmpList.Contains(curEmpId))
                        strSBEmpList += curEmpId + ',';
                }
            }
            strSBEmpList = strSBEmpList.TrimEnd(new char[] { ',' });
            if (string.IsNullOrEmpty(strSBEmpList))
            {
                return;
            }
            AddSameRemindToMultiEmp(remindType, remindTitle, strSBEmpList, recordId, appEmp, true, feedbackSendEmail, feedbackSendMsg);
        }

        protected bool GetSysIsAppRemindBefore()
        {
            bool sysRemind = false;
            // Defaults to false when no configuration row exists or the value is DBNull.
            // bool.Parse throws on text other than true or false.
            DataSet dsConfig = new CommonModelDAO().GetSysConfigForWF(workFlowSign.Gnid);
            if (!DataSetUtil.IsEmptyRows(dsConfig))
            {
                object sysRemindObj = dsConfig.Tables[0].Rows[0]["允许审批结果提醒所有参与人"];
                sysRemind = sysRemindObj != DBNull.Value && bool.Parse(sysRemindObj.ToString());
            }
            return sysRemind;
        }

        protected bool GetSysIsFreeEndRemindAllAttach()
        {
            bool sysRemind = false;
            // Same rules as GetSysIsAppRemindBefore, but reads the final-approval option of the
            // free flow.
            DataSet dsConfig = new CommonModelDAO().GetSysConfigForWF(workFlowSign.Gnid);
            if (!DataSetUtil.IsEmptyRows(dsConfig))
            {
                object sysRemindObj = dsConfig.Tables[0].Rows[0]["允许自由流终审提醒所有参与人"];
                sysRemind = sysRemindObj != DBNull.Value && bool.Parse(sysRemindObj.ToString());
            }
            return sysRemind;
        }


        public int GetMootGroupNumber(WorkFlowSign wfSign)
        {
            // Returns the stored maximum plus one, or 1 when the maximum converts to an empty
            // string. A maximum of 4 gives 5. The DAO is queried twice.
            if (!string.IsNullOrEmpty(new ApproveRecordDAO().GetMootGroupNumberMax(wfSign).ToString()))
            {
                return Convert.ToInt32(new ApproveRecordDAO().GetMootGroupNumberMax(wfSign)) + 1;
            }
            else
                return 1;
        }


        protected void GetAppMootConfigFlag()
        {
            DataSet appMootConfig = new CommonModelDAO().GetSysGlobalConfig();
            // The flag changes only when the global configuration has a non-DBNull value;
            // otherwise it keeps its current value, which starts as false.
            if (!DataSetUtil.IsEmpty(appMootConfig) && appMootConfig.Tables[0].Rows[0]["审批提示状态是否加入审批人"] != DBNull.Value)
            {
                IsAppStateWithApprover = Convert.ToBoolean(appMootConfig.Tables[0].Rows[0]["审批提示状态是否加入审批人"]);
            }

        }

        /// <summary>
        /// 记录流程过程的状态，并以状态类的形式区分，方便将来针对状态做相应的业务逻辑处理
        /// </summary>
        /// <param name="wfEndState"></param>
        public void UpdateAppEndStateVal(WFAppEndState wfEndState)
        {
            // Converts the end state to its text and writes it into the source record's status
            // field.
            string appStatusVal = WorkFlowUtil.GetStrWFEndState(wfEndState);
            updateSourceDataAppState(appStatusVal);
        }

        /// <summary>
        /// 记录流程过程的状态，并以状态类的形式区分，方便将来针对状态做相应的业务逻辑处理
        /// </summary>
        /// <param name="wfRunningStage"></param>
        public void UpdateWFRunningStageVal(WFRunningStage wfRunningStage)
        {
            // ApproveEnd writes nothing here. The final state is written through
            // UpdateAppEndStateVal.
            if(wfRunningStage == WFRunningStage.ApproveEnd)
                return ;
            
            string appStatusVal = string.Empty;
            if (IsAppStateWithApprover)
            {
                if (!string.IsNullOrEmpty(appPostName))
                {
                    // With IsAppStateWithApprover on, the text is "[post]user：stage", or
                    // "user：stage" when there is no post. Otherwise only the stage text is
                    // written.
                    appStatusVal = "[" + appPostName.EMToString() + "]" + appUserName.EMToString() + "："
                        + WorkFlowUtil.GetStrWFRunningStage(wfRunningStage);
                }
                else
                {
                    appStatusVal = appUserName.EMToString() + "：" + WorkFlowUtil.GetStrWFRunningStage(wfRunningStage);
                }
            }
            else
            {
                appStatusVal = WorkFlowUtil.GetStrWFRunningStage(wfRunningStage);
            }

            updateSourceDataAppState(appStatusVal);
        }

        private void updateSourceDataAppState(string strAppState)
        {
            // The source record is loaded before the field check, and only the first row is
            // updated. An empty ApproveStateField makes this a no-op.
            DataSet dsSource = new DataSetStorage().GetDataSetFromOneTable(GNTableName, GNKeyFieldName, workFlowSign.KeyFieldValue);
            dsSource.DataSetName = GNTableName;
            if (string.IsNullOrEmpty(approveStateField))
                return;
            dsSource.Tables[0].Rows[0].EMSetField(approveStateField, strAppState);
            new DataSetStorage().UpdateDataSetToDBNonTra(dsSource);
        }

        /// <summary>
        /// 读取配置文件选项
        /// </summary>
        /// <returns></returns>
        public string ReadDBConfig()
        {
            string approveRemindSponsor = string.Empty;
            try
            {
                // DBConfig.xml is read from a path relative to the working directory. Setting
                // XmlResolver to null stops external resources from being resolved. Any failure,
                // including a missing file, yields an empty string.
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;
                doc.Load("DBConfig.xml");
                approveRemindSponsor = XmlOperator.GetInnerText(doc, "ApproveRemindSponsor");
            }
            catch (System.Exception)
            {
            }
            return approveRemindSponsor;
        }

        public string ApproveRemindSponsor()
        {
            string OperatorID = workFlowSign.UserId;
            // Only the exact setting 责任人发起 makes the record's principal the sponsor; otherwise the
            // current user is.
            if ("责任人发起" == ReadDBConfig())
            {
                OperatorID = workFlowSign.Principal;
            }
            return OperatorID;
        }

        /// <summary>
        /// 记录流程的开始时间和结束时间
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strRecordField"></param>
        public void updateSourceDataWFRecordDT(DateTime dt, string strRecordField)
        {
            // Writes dt into the named field of the first source row. An empty field name leaves
            // the record unchanged.
            DataSet dsSource = new DataSetStorage().GetDataSetFromOneTable(GNTableName, GNKeyFieldName, workFlowSign.KeyFieldValue);
            dsSource.DataSetName = GNTableName;
            if (string.IsNullOrEmpty(strRecordField))
                return;
            dsSource.Tables[0].Rows[0].EMSetField(strRecordField, dt);
            new DataSetStorage().UpdateDataSetToDBNonTra(dsSource);
        }

        /// <summary>
        /// 核对审批记录与流程实例
        /// </summary>
        /// <param name="AppDs"></param>
        /// <param name="workFlowSign"></param>
        /// <returns></returns>
        public bool VerifyAppRecordAndInstance(DataSet AppDs, WorkFlowSign workFlowSign)
        {
            bool flag = false;
            // With no approval records passed in, they are loaded for workFlowSign. The result is
            // true only when the first record's 流程实例编号 resolves to an existing instance.
            if (DataSetUtil.IsNullOrEmpty(AppDs) || DataSetUtil.IsEmptyRows(AppDs))
            {
                AppDs = new ApproveRecordDAO().GetDataSetFromApproveRecord(workFlowSign);
            }
            string strFlowInstanceID = "";
            if (!DataSetUtil.IsNullOrEmpty(AppDs) && !DataSetUtil.IsEmptyRows(AppDs))
            {
                strFlowInstanceID = AppDs.Tables[0].Rows[0]["流程实例编号"].ToString();
                WorkFlowInstance wfInstance = new WorkFlowInstanceDAO().GetWorkFlowInstance(strFlowInstanceID);
                if (wfInstance != null)
                {
                    flag = true;
                }
            }
            else
            {
                // When there are still no approval records, the workflow instance stored for this
                // key and function is deleted, and false is returned.
                new WorkFlowInstanceDAO().DeleteWFInstance(workFlowSign.KeyFieldValue, workFlowSign.Gnid);
            }
            return flag;
        }

    }
}
