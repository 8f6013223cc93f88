/*
 * Runs one approval workflow instance for a business record. The constructors load the template,
 * its node list and the instance's approval records (DSApp). The public methods then create
 * records for a node, execute approval or countersign results, consult other staff, insert nodes,
 * transfer, suspend, delete steps and finish the flow. Creating or executing a node runs a
 * before/in/after trio of private handlers chosen by the node's pattern "审批" or "会签", and each
 * handler raises its public event last. The handlers share ActiveNode, DSApp, appUserName and the
 * reminder rows queued in WFRemind.DSRemind, and most methods end with UpdateRemind.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using MinoLix.Biz.Employee;
using ModifyOutFuncInfo;
using MinoLix.Biz.RemindBuilder;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Remind;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using System.Data.Common;

#endregion

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 工作流程的运行类，启动工作流程和执行整个工作流程
    /// </summary>
    public class RuntimeWorkFlow : AbsRuntimeWorkFlow
    {
        #region Private Field & Public Fields & Properties

        /// <summary>
        /// Template ID the instance runs under. InsertNode replaces it with a new braced GUID, so
        /// the altered steps and records are saved under a new template row while the old
        /// template's rows are only read.
        /// </summary>
        private string workFlowTemplateID;

        /// <summary>
        /// 工作流模板名称
        /// </summary>
        private string workFlowTemplateName;

        /// <summary>
        /// 工作流程节点列表对象
        /// </summary>
        private WorkFlowNodeList wfNodelist;

        /// <summary>
        /// 显示审批状态字段名称
        /// </summary>
        private string showAppStateField;

        /// <summary>
        /// 流程送审时间的字段
        /// </summary>
        private string beginWFDTField;

        /// <summary>
        /// 流程终审通过时间的字段
        /// </summary>
        private string endWFDTField;

        /// <summary>
        /// 工作流类型
        /// </summary>
        private string workFlowType;

        public string WorkFlowTemplateName
        {
            get { return workFlowTemplateName; }
            set { workFlowTemplateName = value; }
        }

        public WorkFlowNodeList WfNodelist
        {
            get { return wfNodelist; }
            set { wfNodelist = value; }
        }

        /// <summary>
        /// 运行时工作流的当前活动节点
        /// </summary>
        private WorkFlowNode activeNode;

        /// <summary>
        /// 运行时工作流的当前活动节点
        /// </summary>
        public WorkFlowNode ActiveNode
        {
            // Returns the node set explicitly, as AlterRWFState does after an insert, and
            // otherwise falls back to the node list's own active node. Assigning null therefore
            // restores the list's choice.
            get
            {
                if (activeNode == null)
                    return wfNodelist.ActiveNode;
                return activeNode;
            }
            set { activeNode = value; }
        }

        /// <summary>
        /// 工作流员工管理员
        /// </summary>
        private IEmpService EmpService;

        /// <summary>
        /// Hour limit of the last node created with a positive limit. The after-create handlers
        /// read it to extend the reminder title, so 24 turns "请您审批" into "请您审批,审批时限为(24小时)". It is
        /// only assigned when a node's limit is above zero.
        /// </summary>
        private int appDataTime;

        private string appPeriod = string.Empty;

        /// <summary>
        /// Final result text, set when execution ends the flow: "终审同意" from AfterExecAppNodeAgree
        /// or "终审不同意" after a rejection. ExecuteApproveMoot returns it as finalResult, and it
        /// starts empty.
        /// </summary>
        private string exectueResultApp = string.Empty;

        public string ExectueResultApp
        {
            get { return exectueResultApp; }
            set { exectueResultApp = value; }
        }

        /// <summary>
        /// Flow step rows loaded by the two constructors that start from existing records. The same
        /// rows also build WorkFlowNodeList, so the node list and this table come from one read.
        /// </summary>
        private DataSet _dsFlowStep;

        public DataSet _DsFlowStep
        {
            get { return _dsFlowStep; }
            set { _dsFlowStep = value; }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 取得送审时间和终审通过时间字段名称
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <returns>声明WFExecDT数组的对象[0]送审时间， [1]终审时间</returns>
        private string[] GeWFExecDTFieldString(int GNID)
        {
            // Both slots stay null when the module has no extension row or the lookup throws. The
            // exception is only logged, so construction continues. A DBNull column becomes an
            // empty string instead of null.
            string[] WFExecDT = new string[2];

            try
            {
                CommonModelDAO commonModel = new CommonModelDAO();
                DataSet ds = commonModel.GetModuleExtendInfo(GNID); //查询功能编号扩展信息

                if (!DataSetUtil.IsNullOrEmpty(ds) && !ds.IsEmptyRows())
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    WFExecDT[0] = (row["送审时间字段"] == DBNull.Value) ? "" : row["送审时间字段"].ToString();
                    WFExecDT[1] = (row["终审时间字段"] == DBNull.Value) ? "" : row["终审时间字段"].ToString();
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return WFExecDT;
        }

        /// <summary>
        /// 获取显示审批状态的字段
        /// </summary>
        /// <returns></returns>
        private string GetShowAppStateFieldString(int funID)
        {
            // Reads the column name from the first DsSysModule row and returns an empty string
            // when none is set. The after-create handlers test that result and skip the
            // running-stage update when it is empty.
            string retStr = "";
            string showAppStateField1 =
                DsSysModule.Tables[0].Rows[0]["审批状态字段"].ToString();
            if (!string.IsNullOrEmpty(showAppStateField1)) retStr = showAppStateField1;
            return retStr;
        }

        /// <summary>
        /// 创建工作流节点
        /// </summary>
        /// <param name="approverIDList"></param>
        /// <param name="wfNode"></param>
        /// <param name="transaction"> </param>
        private void CreatWFNode(string approverIDList, WorkFlowNode wfNode, DbTransaction transaction)
        {
            // Called while saving an inserted node. The open transaction reaches event subscribers
            // through the arguments. EmpService is rebuilt for the new approver list before any
            // handler runs, because WFConsultMind and GetEmpNameListByPostIdList read it. After
            // the pattern-specific handlers, CompleteApproveFlowStep closes the handled rows of
            // the active node.
            EmpService = EmpServiceFactory.CreateEmpServiceInstance(approverIDList);
            var eventargs = new CreatAppRecordEventArgs(approverIDList, wfNode);
            eventargs.ApproverIDList = approverIDList;
            eventargs.WfNode = wfNode;
            eventargs.Transaction = transaction;
            if (wfNode.ApprovePattern == "审批")
            {
                //新建审批节点时的扩展处理
                onBeforeCreatApproveRecord(eventargs);
                onCreatApproveRecord(eventargs);
                onAfterCreatApproveRecord(eventargs);
            }
            else if (wfNode.ApprovePattern == "会签")
            {
                onBeforeCreatMootRecord(eventargs);
                onCreatMootRecord(eventargs);
                onAfterCreatMootRecord(eventargs);
            }

            CompleteApproveFlowStep();
        }

        /// <summary>
        /// Variant used by ReApproveByActiveNode. It neither rebuilds EmpService nor calls
        /// CompleteApproveFlowStep, so the step's earlier rows keep the states the caller gave them
        /// and the existing EmpService instance is used.
        /// </summary>
        private void CreatWFNodeWithoutComplete(string approverIDList, WorkFlowNode wfNode)
        {
            var eventargs = new CreatAppRecordEventArgs(approverIDList, wfNode);
            if (wfNode.ApprovePattern == "审批")
            {
                //新建审批节点时的扩展处理
                onBeforeCreatApproveRecord(eventargs);
                onCreatApproveRecord(eventargs);
                onAfterCreatApproveRecord(eventargs);
            }
            else if (wfNode.ApprovePattern == "会签")
            {
                onBeforeCreatMootRecord(eventargs);
                onCreatMootRecord(eventargs);
                onAfterCreatMootRecord(eventargs);
            }
        }

        /// <summary>
        /// 获取会签审批组编号
        /// </summary>
        /// <returns></returns>
        private int GetMootGroupNum()
        {
            // Stamped by onCreatMootRecord on every record of one countersign node, so all records
            // created together share one group number.
            return GetMootGroupNumber(workFlowSign);
        }

        /// <summary>
        /// 把当前所有已经处理（批准、通过）的节点更新为完成
        /// </summary>
        private void CompleteApproveFlowStep()
        {
            // Only the database rows are set to "完成"; the matching DSApp rows keep "已处理". The
            // node-creation methods do not reassign ActiveNode, so this closes the records of the
            // node being left, and only after the next node's records exist.
            DataRow[] curActiveNodeRows =
                DSApp.Tables[0].Select("流程步骤编号=" +
                                       ActiveNode.WorkFlowNodeID +
                                       " AND 流程步骤状态='已处理'");
            foreach (DataRow curActiveNodeRow in curActiveNodeRows)
            {
                new ApproveRecordDAO().UpdateFlowStep(
                    curActiveNodeRow["编号"].ToString(), "完成");
            }
        }

        /// <summary>
        /// 添加新节点
        /// </summary>
        /// <param name="insertNodeInfo"></param>
        /// <param name="insertPosition"></param>
        /// <returns></returns>
        private WorkFlowNode[] CreatNewWorkFlowNode(string insertNodeInfo, bool insertPosition)
        {
            //获得操作人
            string opeEmp = new EmployeeInfo().GetUserName(workFlowSign.UserId);
            // The XML becomes one row per new node, and each row yields one WorkFlowNode in order.
            // Only the first node gets an approver ID; the others carry only their post ID and
            // post name. The operator's name is read once and reused for every node name.
            DataSet dsNewNodeEmp = DSXmlConvertor.GetDSFromXml(insertNodeInfo);
            DataSet postDs = new PostDAO().GetAllPostInfo();
            var newWorkFlowNodeArray = new WorkFlowNode[dsNewNodeEmp.Tables[0].Rows.Count];
            for (int iRow = 0; iRow < newWorkFlowNodeArray.Length; iRow++)
            {
                var wFNode = new WorkFlowNode();
                newWorkFlowNodeArray[iRow] = wFNode;
                if (iRow == 0)
                {
                    //当前节点的下一节点审批人
                    newWorkFlowNodeArray[iRow].ApproverID =
                        dsNewNodeEmp.Tables[0].Rows[iRow]["审批人编号"].ToString();
                }
                //审批方式
                newWorkFlowNodeArray[iRow].ApprovePattern = dsNewNodeEmp.Tables[0].Rows[iRow]["审批方式"].ToString();
                // The name records who inserted the node and how, for example the operator name
                // followed by "新增", "会签" and "节点".
                newWorkFlowNodeArray[iRow].NodeName =
                    opeEmp + "新增" + newWorkFlowNodeArray[iRow].ApprovePattern +
                    "节点";
                //节点类别：前置节点、后续节点
                newWorkFlowNodeArray[iRow].NodeType = "中间节点";
                //审批岗位编号
                newWorkFlowNodeArray[iRow].AppPostIDList =
                    dsNewNodeEmp.Tables[0].Rows[iRow]["审批岗位编号"].ToString();
                // The post name comes from the first post row with this ID. An ID missing from the
                // post table makes the [0] index throw, and since InsertNode calls this before
                // AlterRWFState, nothing has changed at that point.
                newWorkFlowNodeArray[iRow].AppPostNameList = postDs.Tables[0].Select(string.Format("岗位编号='{0}'", newWorkFlowNodeArray[iRow].AppPostIDList))[0]["岗位名称"].ToString();
                //是否允许提醒：运行时工作流的节点是否满足提醒的条件
                newWorkFlowNodeArray[iRow].IsRemind = true;
                // The flags chosen here are written to the step table as 是否可插入前置节点 and 是否可插入后续节点
                // by GreateNewFlowStepDS, so they govern later inserts on the saved template.
                if (insertPosition)
                {
                    //当插入前置节点时，不允许再插入前置或者后续节点；
                    newWorkFlowNodeArray[iRow].IsAbleInsertPre = EnumInsertNode.UnAble;
                    newWorkFlowNodeArray[iRow].IsAbleInsertAft = EnumInsertNode.UnAble;
                }
                else //当插入后续节点时，允许当前节点后续节点插入前置节点，不再允许插入新的后续节点
                {
                    newWorkFlowNodeArray[iRow].IsAbleInsertPre = EnumInsertNode.AcceptPreNode;
                    newWorkFlowNodeArray[iRow].IsAbleInsertAft = EnumInsertNode.NewNodeCntPre;
                }
            }

            return newWorkFlowNodeArray;
        }

        /// <summary>
        /// Must run before SaveAlteredWorkFlowToDB, because the new template ID, the "固定自由流" type
        /// and the new ActiveNode set here are what the save writes. The active node ID is read
        /// before AddNode, so the new active node is found by the old number: with ID 3, a front
        /// insert takes wfNodelist[2] and a back insert takes wfNodelist[3].
        /// </summary>
        private void AlterRWFState(string newWorkFlowTemplateID, WorkFlowNode[] newWorkFlowNodeArray, bool InsertPos)
        {
            //该运行流程的流程编号变更，说明是一个新的工作流，期间应当维护所有运行流程的状态
            workFlowTemplateID = newWorkFlowTemplateID;
            //工作流类型变为“固定自由流”
            workFlowType = "固定自由流";
            //获得当前需要插入节点的编号
            int currentNodeID = ActiveNode.WorkFlowNodeID;
            //向原始流程的节点列表中增加节点,前置插入和后续插入的操作
            wfNodelist.AddNode(newWorkFlowNodeArray, InsertPos);
            if (InsertPos)
            {
                ActiveNode = wfNodelist[currentNodeID - 1];
            }
            else
            {
                ActiveNode = wfNodelist[currentNodeID];
            }
        }

        /// <summary>
        /// 保存修改过的工作流程到数据库
        /// </summary>
        /// <returns></returns>
        private void SaveAlteredWorkFlowToDB(string oldWorkFlowTemplateID, bool InsertPos)
        {
            //建立新工作流模板表
            DataSet dsNewWFTemplate = GreateNewWFTemplateDS(oldWorkFlowTemplateID);
            //建立新工作流步骤表
            DataSet dsNewFlowStepSchema = GreateNewFlowStepDS(oldWorkFlowTemplateID);
            //修改显示单个工作流的审批记录表
            AlterDSApp(InsertPos);
            // The save below takes the rows marked deleted out of DSApp, so a copy of them is kept
            // for the reminder dropped after the commit.
            DataTable deletedAppRecords = DSApp.Tables[0].GetChanges(DataRowState.Deleted);
            // The new template, the new steps and the altered records are written in one
            // transaction, together with the records for the new active node. Any failure rolls
            // all of them back and surfaces as an EmCustomException carrying the inner message.
            // The using block closes the connection on both paths.
            using (var conn = new DAOBase().DaoService.GetDbConn())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                var dataSetStorage = new DataSetStorage();
                try
                {
                    dataSetStorage.UpdateDataSetToDBTraAtOut(dsNewWFTemplate, trans);
                    dataSetStorage.UpdateDataSetToDBTraAtOut(dsNewFlowStepSchema, trans);
                    dataSetStorage.UpdateDataSetToDBTraAtOut(DSApp, trans);
                    // ActiveNode here is the node AlterRWFState picked after the insert, and its
                    // single ApproverID is passed on as the approver list. For the first inserted
                    // node, that is the ID read from the first XML row.
                    CreatWFNode(ActiveNode.ApproverID, ActiveNode, trans);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw new EmCustomException("插入专家节点操作失败\r\n详细内容:" + ex.Message);
                }
                // In a front insert, AlterDSApp has already marked the active step's row for
                // deletion, so its pending reminder is dropped here, after the commit. The row is
                // read from the copy kept before the save, in its original version.
                if (InsertPos)
                {
                    string appRecordID =
                        deletedAppRecords.Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID, null, DataViewRowState.Deleted)[0]["编号", DataRowVersion.Original].
                            ToString();
                    string appEmpID =
                        deletedAppRecords.Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID, null, DataViewRowState.Deleted)[0]["审批人编号", DataRowVersion.Original].
                            ToString();
                    new WorkFlowRemind().DeleteRemind(appRecordID, appEmpID);
                }
            }
        }

        /// <summary>
        /// 建立新的工作流模板
        /// </summary>
        /// <param name="oldWorkFlowTemplateID"></param>
        /// <returns></returns>
        private DataSet GreateNewWFTemplateDS(string oldWorkFlowTemplateID)
        {
            // The old template row gets the new ID and the "固定自由流" type, and its values are then
            // added as a fresh row to an emptied copy. A row added through Rows.Add is in the
            // Added state, so the save inserts a new template row rather than updating the old
            // one.
            var wfDAO = new WorkFlowDAO();
            DataSet dsWorkFlowTemplate = wfDAO.GetDataSetFromWorkFlowByID(oldWorkFlowTemplateID);
            dsWorkFlowTemplate.DataSetName = "工作流程表";
            dsWorkFlowTemplate.Tables[0].Rows[0]["流程编号"] = workFlowTemplateID;
            dsWorkFlowTemplate.Tables[0].Rows[0]["工作流类型"] = "固定自由流";
            DataSet newWFTemplateDS = GetDeepCopy(dsWorkFlowTemplate);
            newWFTemplateDS.Tables[0].Rows.Clear();
            object[] wfItemArray = dsWorkFlowTemplate.Tables[0].Rows[0].ItemArray;
            newWFTemplateDS.Tables[0].Rows.Add(wfItemArray);
            return newWFTemplateDS;
        }

        /// <summary>
        /// 建立新的工作流步骤表
        /// </summary>
        /// <param name="oldWorkFlowTemplateID"></param>
        /// <returns></returns>
        private DataSet GreateNewFlowStepDS(string oldWorkFlowTemplateID)
        {
            // DataTable.Clear removes the loaded rows without marking them deleted, so the save
            // leaves the old template's steps alone. One Added row per node is then built by
            // walking from FirstNode through NextNode until null, giving the full step list under
            // the new template ID.
            var flowStepDAO = new FlowStepDAO();
            DataSet dsFlowStep = flowStepDAO.GetDataFromFlowStep(oldWorkFlowTemplateID);
            dsFlowStep.DataSetName = "流程步骤表";
            dsFlowStep.Tables[0].Clear();
            var curNode = new WorkFlowNode();
            curNode = wfNodelist.FirstNode;
            while (curNode != null)
            {
                DataRow stepRow = dsFlowStep.Tables[0].NewRow();
                stepRow["流程步骤编号"] = curNode.WorkFlowNodeID;
                stepRow["流程编号"] = workFlowTemplateID;
                stepRow["审批方式"] = curNode.ApprovePattern;
                stepRow["节点名称"] = curNode.NodeName;
                stepRow["节点类别"] = curNode.NodeType;
                stepRow["审批岗位编号"] = curNode.AppPostIDList;
                stepRow["审批岗位名称"] = curNode.AppPostNameList;
                stepRow["是否可插入前置节点"] = curNode.IsAbleInsertPre;
                stepRow["是否可插入后续节点"] = curNode.IsAbleInsertAft;
                dsFlowStep.Tables[0].Rows.Add(stepRow);
                curNode = curNode.NextNode;
            }
            return dsFlowStep;
        }

        /// <summary>
        /// 修改显示单个工作流的审批记录表
        /// </summary>
        private void AlterDSApp(bool InsertPos)
        {
            // Every record, handled or pending, is moved to the new template ID and the "固定自由流"
            // type, so the instance's whole history points at the saved template.
            foreach (DataRow drAppRecord in DSApp.Tables[0].Rows)
            {
                drAppRecord["流程编号"] = workFlowTemplateID;
                drAppRecord["流程类型"] = "固定自由流";
            }
            // On a front insert, the first record whose step number matches the ActiveNode chosen
            // by AlterRWFState is marked Deleted, and the save then removes it. The existing
            // comment in SaveAlteredWorkFlowToDB relies on this row being marked deleted.
            if (InsertPos)
            {
                DataRow selectedRow =
                    DSApp.Tables[0].Select("流程步骤编号=" +
                                           ActiveNode.WorkFlowNodeID)[0];
                selectedRow.Delete();
            }
        }

        /// <summary>
        /// 根据岗位ID串取得对应的姓名串
        /// </summary>
        /// <param name="appPostIdList"></param>
        /// <returns></returns>
        private string GetEmpNameListByPostIdList(string appPostIdList, CreatAppRecordEventArgs e)
        {
            // For "P1,P2", with DictPostEmp mapping P1 to E1 and P2 to E2, the ID list becomes
            // "E1,E2" once the trailing comma is trimmed. EmpService must already hold the
            // instance set by a CreatWFNode overload.
            string empIdList = string.Empty;
            foreach (string postId in appPostIdList.Split(','))
            {
                empIdList += e.DictPostEmp[postId] + ",";
            }
            empIdList = empIdList.TrimEnd(',');
            return EmpService.GetEmpNameListByIdList(empIdList);
        }

        /// <summary>
        /// 根据岗位编号分配审批提醒，如果岗位编号有对应的征询人，向“被发表人编号”再分配
        /// 这部分数据由 先前WFNodeEmployeeList方法产生
        /// </summary>
        /// <param name="remindType"></param>
        /// <param name="remindTitle"></param>
        private void AddRemindForAppMoot(string remindType, string remindTitle, CreatAppRecordEventArgs e)
        {
            // Rows are only added to WFRemind.DSRemind here, and callers follow with UpdateRemind.
            // A position approval ("审批" with IsPositionApp) reminds each employee returned for the
            // node's post list except the active approver and the principal, with the operator as
            // 责任人. Any other node gives each post's mapped employee one row, plus a copy for a
            // business proxy.
            string[] postList = e.WfNode.AppPostIDList.Split(',');
            foreach (string postId in postList)
            {
                if (e.WfNode.IsPositionApp && e.WfNode.ApprovePattern == "审批")
                {
                    var empInfo = new EmployeeDAO().GetEmpInfoByPostId(e.WfNode.AppPostIDList);
                    foreach (DataRow emp in empInfo.Tables[0].Rows)
                    {
                        if (emp["员工编号"].ToString() != ActiveNode.ApproverID && emp["员工编号"].ToString() != workFlowSign.Principal)
                        {
                            addWorkSuplyRemind(emp["员工编号"].ToString(), remindTitle, remindType, postId, e);
                        }
                    }
                }
                else
                {
                    // In this branch, a post being consulted (a key in DictPost) gets a
                    // hand-deletable internal-step reminder that names the consulted employees.
                    // Any other post gets the caller's title and type, and that reminder cannot be
                    // deleted by hand.
                    string appEmpId = e.DictPostEmp[postId];
                    DataRow drServerRemind = WFRemind.DSRemind.Tables[0].NewRow();
                    drServerRemind["编号"] = "{" + Guid.NewGuid() + "}";
                    //来源编号
                    drServerRemind["来源编号"] = workFlowSign.KeyFieldValue;
                    //功能号
                    drServerRemind["功能编号"] = workFlowSign.Gnid;
                    //被提醒人编号
                    drServerRemind["被提醒人编号"] = appEmpId;
                    //责任人
                    drServerRemind["责任人"] = ApproveRemindSponsor();
                    //登记日期
                    drServerRemind["登记日期"] = DateTime.Now;
                    //提醒内容
                    drServerRemind["提醒内容"] = RemindContent;
                    //发邮件提醒
                    drServerRemind["发邮件提醒"] = e.WfNode.SubmitSendEmail;
                    //发短信提醒
                    drServerRemind["发短信提醒"] = e.WfNode.SubmitSendMes;
                    //提醒类型
                    if (e.DictPost.ContainsKey(postId))
                    {
                        drServerRemind["提醒类别"] = "审签内部环节提醒";
                        drServerRemind["提醒主题"] = "已启动内部环节,正在征询:"
                                                    + GetEmpNameListByPostIdList(e.DictPost[postId], e)
                                                    + "的意见";
                        //可以手动删除标志
                        drServerRemind["可以手动删除"] = true;
                    }
                    else
                    {
                        drServerRemind["提醒主题"] = remindTitle;
                        drServerRemind["提醒类别"] = remindType;
                        drServerRemind["可以手动删除"] = false;
                    }

                    // Each row carries the record ID prepared for its post in DictPostAppID, which
                    // ties the reminder to that approval record.
                    drServerRemind["发起记录编号"] = e.DictPostAppID[postId];
                    //分配提醒
                    WFRemind.DSRemind.Tables[0].Rows.Add(drServerRemind);
                    //判断该审批人是否设置了代理
                    if (e.DictBusinessProxy.ContainsKey(appEmpId))
                    {
                        // The proxy copy starts from every value of the original row, then gets
                        // its own ID, the proxy as recipient and a non-deletable flag. Delegator
                        // and proxy therefore see the same subject and content.
                        DataRow drServerRemindAux = WFRemind.DSRemind.Tables[0].NewRow();
                        drServerRemindAux.ItemArray = drServerRemind.ItemArray;
                        drServerRemindAux["编号"] = "{" + Guid.NewGuid() + "}";
                        drServerRemindAux["被提醒人编号"] = e.DictBusinessProxy[appEmpId];
                        drServerRemindAux["可以手动删除"] = false;
                        WFRemind.DSRemind.Tables[0].Rows.Add(drServerRemindAux);
                    }
                }
            }
        }

        /// <summary>
        /// Same row layout as the non-position branch of AddRemindForAppMoot, except that 责任人 is
        /// the current operator rather than ApproveRemindSponsor() and no proxy copy is added.
        /// </summary>
        private void addWorkSuplyRemind(string remindUserID, string remindTitle, string remindType, string postId, CreatAppRecordEventArgs e)
        {
            DataRow drServerRemind = WFRemind.DSRemind.Tables[0].NewRow();
            drServerRemind["编号"] = "{" + Guid.NewGuid() + "}";
            //来源编号
            drServerRemind["来源编号"] = workFlowSign.KeyFieldValue;
            //功能号
            drServerRemind["功能编号"] = workFlowSign.Gnid;
            //被提醒人编号
            drServerRemind["被提醒人编号"] = remindUserID;
            //责任人
            drServerRemind["责任人"] = workFlowSign.UserId;
            //登记日期
            drServerRemind["登记日期"] = DateTime.Now;
            //提醒内容
            drServerRemind["提醒内容"] = RemindContent;
            //发邮件提醒
            drServerRemind["发邮件提醒"] = e.WfNode.SubmitSendEmail;
            //发短信提醒
            drServerRemind["发短信提醒"] = e.WfNode.SubmitSendMes;
            //提醒类型
            if (e.DictPost.ContainsKey(postId))
            {
                drServerRemind["提醒类别"] = "审签内部环节提醒";
                drServerRemind["提醒主题"] = "已启动内部环节,正在征询:"
                                            + GetEmpNameListByPostIdList(e.DictPost[postId], e)
                                            + "的意见";
                //可以手动删除标志
                drServerRemind["可以手动删除"] = true;
            }
            else
            {
                drServerRemind["提醒主题"] = remindTitle;
                drServerRemind["提醒类别"] = remindType;
                drServerRemind["可以手动删除"] = false;
            }

            drServerRemind["发起记录编号"] = e.DictPostAppID[postId];
            //分配提醒
            WFRemind.DSRemind.Tables[0].Rows.Add(drServerRemind);
        }

        private void AddRemindForConsultMind(string remindType,
                                             string remindTitle, CreatAppRecordEventArgs e, bool canDel)
        {
            foreach (string postId in e.DictPost.Keys)
            {
                // The first entry of each consulted post's list is itself a post ID, and the
                // reminder goes to that post's employee. This matches WFConsultMind, which starts
                // that same entry's row as "待处理". With DictPost["P"] = "Q,R", only Q's employee is
                // reminded now.
                string appEmpId = e.DictPost[postId].Split(',')[0];
                DataRow remind = WFRemind.DSRemind.Tables[0].NewRow();
                remind["编号"] = "{" + Guid.NewGuid() + "}";
                remind["提醒主题"] = remindTitle;
                remind["来源编号"] = workFlowSign.KeyFieldValue;
                remind["功能编号"] = workFlowSign.Gnid;
                remind["被提醒人编号"] = e.DictPostEmp[appEmpId];
                remind["责任人"] = workFlowSign.Principal;
                remind["登记日期"] = DateTime.Now;
                remind["提醒内容"] = RemindContent;
                remind["提醒类别"] = remindType;
                remind["可以手动删除"] = canDel;
                remind["发起记录编号"] = e.DictPostAppID[postId];

                WFRemind.DSRemind.Tables[0].Rows.Add(remind);
            }
        }


        /// <summary>
        /// 修改第一审批人
        /// </summary>
        /// <param name="appUserID"></param>
        private void ModifyFirstAppUser(string appUserID)
        {
            // Writes the same first-reviewer value into two external modules, keyed by the
            // contract draft ID taken from the business key. The deletion paths pass an empty
            // string to clear it. Any failure is rethrown as a plain Exception whose message is
            // the full text of the inner exception.
            try
            {
                IModifyOutFuncInfo draftModifer = new ModifyContractDraftInfo();
                draftModifer.ModifyOutFuncInfo("合同草案编号", workFlowSign.KeyFieldValue, "一审人员", appUserID);

                IModifyOutFuncInfo settlementModifer = new ModifyContractMonitorInfo();
                string checkModuleString = "<dataset><table>一审人员</table></dataset>";
                string modifyDataModuleString = "<dataset><一审人员>" + appUserID + "</一审人员></dataset>";
                settlementModifer.ModifyOutFuncInfo("合同草案编号", workFlowSign.KeyFieldValue, checkModuleString, modifyDataModuleString);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 保存审批结果报告
        /// </summary>
        protected override void SaveAppResultReport()
        {
            WorkFlowReport.SaveAppResultReport(workFlowSign, DSApp);
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 通过流程编号开启工作流，由业务逻辑最初调用
        /// </summary>
        /// <param name="workFlowTemplateID">工作流程编码</param>
        public RuntimeWorkFlow(string workFlowTemplateID)
        {
            //加载工作流程信息表
            var wfDAO = new WorkFlowDAO();
            // Loads only template data and the node list. DSApp, WFRemind and the reminder text
            // are not set by this constructor, and InitEvent is not called.
            DataSet dsWorkFlowTemplate = wfDAO.GetDataSetFromWorkFlowByID(workFlowTemplateID);
            this.workFlowTemplateID = dsWorkFlowTemplate.Tables[0].Rows[0]["流程编号"].ToString();
            this.workFlowTemplateName = dsWorkFlowTemplate.Tables[0].Rows[0]["流程名称"].ToString();
            // Gnid comes from the template row here and must be set before GeWFExecDTFieldString
            // reads it below.
            this.workFlowSign.Gnid = Convert.ToInt32(dsWorkFlowTemplate.Tables[0].Rows[0]["功能编号"]);
            this.showAppStateField = GetShowAppStateFieldString(this.workFlowSign.Gnid);
            string type = dsWorkFlowTemplate.Tables[0].Rows[0]["工作流类型"].ToString();
            // A template with no type runs as "固定工作流". A later node insert switches the instance
            // to "固定自由流".
            this.workFlowType = string.IsNullOrEmpty(type) ? "固定工作流" : type;

            //加载工作流程的节点列表
            this.wfNodelist = new WorkFlowNodeList(this.workFlowTemplateID);

            //获得当前的流程送审时间及流程终审通过时间的字段
            string[] strWfDTField = GeWFExecDTFieldString(this.workFlowSign.Gnid);
            this.beginWFDTField = strWfDTField[0];
            this.endWFDTField = strWfDTField[1];
        }

        /// <summary>
        /// Builds a runnable instance from a template ID and an existing sign. The approval records
        /// are read from the database for the sign, reminders are bound to it, and the first
        /// DsSysModule row supplies the table, key field and source type names.
        /// </summary>
        public RuntimeWorkFlow(string workFlowTemplateID, WorkFlowSign workFlowSign)
        {
            //加载工作流程信息表
            var wfDAO = new WorkFlowDAO();
            DataSet dsWorkFlowTemplate = wfDAO.GetDataSetFromWorkFlowByID(workFlowTemplateID);
            DataRow drWorkFlow = dsWorkFlowTemplate.Tables[0].Rows[0];
            this.workFlowTemplateID = drWorkFlow["流程编号"].ToString();
            this.workFlowTemplateName = drWorkFlow["流程名称"].ToString();

            this.workFlowSign = workFlowSign;
            this.showAppStateField = GetShowAppStateFieldString(workFlowSign.Gnid);
            string strWorkFlowType = drWorkFlow["工作流类型"].ToString();
            this.workFlowType = string.IsNullOrEmpty(strWorkFlowType) ? "固定工作流" : strWorkFlowType;

            //加载工作流程的节点列表
            this.wfNodelist = new WorkFlowNodeList(this.workFlowTemplateID);

            //加载审批记录表
            var appDAO = new ApproveRecordDAO();

            this.DSApp = appDAO.GetDataSetFromApproveRecord(workFlowSign);

            this.WFRemind = new WorkFlowRemind(workFlowSign);

            //获得当前的流程送审时间及流程终审通过时间的字段
            string[] strWfDTField = GeWFExecDTFieldString(this.workFlowSign.Gnid);
            this.beginWFDTField = strWfDTField[0];
            this.endWFDTField = strWfDTField[1];

            DataRow drSysModule = DsSysModule.Tables[0].Rows[0];
            //模块数据表名称
            GNTableName = drSysModule["数据表名称"].ToString();
            GNKeyFieldName = drSysModule["关键字段名称"].ToString();
            GNSourceType = drSysModule["功能名称"].ToString();
            GetRemindString(workFlowSign.Gnid);
            // The reminder text is built from the module's configured fields for the business key.
            // When that yields nothing, the key value itself is used, so records and reminders get
            // a subject whenever the key is set.
            RemindContent = new RemindBuilder.RemindBuilder().GetRemindInfo(DsSysModule, workFlowSign.KeyFieldValue, "");
            if (string.IsNullOrEmpty(RemindContent))
                RemindContent = workFlowSign.KeyFieldValue;
            InitEvent();
            this.Context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
        }

        /// <summary>
        /// 功能编号，取得提醒字段
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <returns></returns>
        private string GetRemindString(int funID)
        {
            string retStr = "";
            string remindContainSourceField = DsSysModule.Tables[0].Rows[0]["提醒内容字段"].ToString();
            if (!string.IsNullOrEmpty(remindContainSourceField)) retStr = remindContainSourceField;
            return retStr;
        }

        /// <summary>
        /// Starts from records the caller already holds. The template ID is taken from the first
        /// record, so dsApp must contain at least one row.
        /// </summary>
        public RuntimeWorkFlow(WorkFlowSign workFlowSign, DataSet dsApp)
        {
            this.workFlowSign = workFlowSign;

            workFlowTemplateID = dsApp.Tables[0].Rows[0]["流程编号"].ToString();

            //加载工作流程的节点列表
            this._dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(workFlowTemplateID);

            //加载工作流程信息表
            var wfDAO = new WorkFlowDAO();
            DataSet dsWorkFlowTemplate = wfDAO.GetDataSetFromWorkFlowByID(workFlowTemplateID);
            showAppStateField = GetShowAppStateFieldString(workFlowSign.Gnid);
            string type = dsWorkFlowTemplate.Tables[0].Rows[0]["工作流类型"].ToString();
            workFlowType = string.IsNullOrEmpty(type) ? "固定工作流" : type;

            // The node list is built from the flow steps and GetDeepCopy(dsApp), while DSApp is
            // the caller's own dataset object, so later edits to DSApp act on that object.
            wfNodelist = new WorkFlowNodeList(this._dsFlowStep, GetDeepCopy(dsApp)); //深复制数据集

            DSApp = dsApp;

            WFRemind = new WorkFlowRemind(workFlowSign);
            GNTableName = DsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            GNKeyFieldName = DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();

            GetRemindString(workFlowSign.Gnid);

            //取得工作流执行的时间字段
            string[] strWfDTField = GeWFExecDTFieldString(this.workFlowSign.Gnid);
            this.beginWFDTField = strWfDTField[0];
            this.endWFDTField = strWfDTField[1];

            RemindContent = new RemindBuilder.RemindBuilder().GetRemindInfo(DsSysModule, workFlowSign.KeyFieldValue, "");
            if (string.IsNullOrEmpty(RemindContent))
                RemindContent = workFlowSign.KeyFieldValue;

            InitEvent();
            Context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
        }

        /// <summary>
        /// 通过已有的审批记录开启工作流，由业务逻辑最初调用
        /// </summary>
        /// <param name="workFlowSign"></param>
        public RuntimeWorkFlow(WorkFlowSign workFlowSign)
        {
            // Same set-up as the dataset constructor, but the records are read from the database
            // for the sign. A sign with no records makes the first-row read throw, so this
            // constructor needs an instance that already has records.
            this.workFlowSign = workFlowSign;

            var appRecordDAO = new ApproveRecordDAO();
            DataSet dsApp = appRecordDAO.GetDataSetFromApproveRecord(workFlowSign);
            this.workFlowTemplateID = dsApp.Tables[0].Rows[0]["流程编号"].ToString();

            //加载工作流程的节点列表
            this._dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(this.workFlowTemplateID);

            //加载工作流程信息表
            var wfDAO = new WorkFlowDAO();
            DataSet dsWorkFlowTemplate = wfDAO.GetDataSetFromWorkFlowByID(this.workFlowTemplateID);
            this.showAppStateField = GetShowAppStateFieldString(workFlowSign.Gnid);
            string type = dsWorkFlowTemplate.Tables[0].Rows[0]["工作流类型"].ToString();
            this.workFlowType = string.IsNullOrEmpty(type) ? "固定工作流" : type;

            this.wfNodelist = new WorkFlowNodeList(this._dsFlowStep, GetDeepCopy(dsApp)); //深复制数据集

            DSApp = dsApp;

            WFRemind = new WorkFlowRemind(workFlowSign);

            GNTableName = DsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            GNKeyFieldName = DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();

            GetRemindString(workFlowSign.Gnid);

            //取得工作流执行的时间字段
            string[] strWfDTField = GeWFExecDTFieldString(this.workFlowSign.Gnid);
            this.beginWFDTField = strWfDTField[0];
            this.endWFDTField = strWfDTField[1];

            RemindContent = new RemindBuilder.RemindBuilder().GetRemindInfo(DsSysModule, workFlowSign.KeyFieldValue, "");
            if (string.IsNullOrEmpty(RemindContent))
                RemindContent = workFlowSign.KeyFieldValue;

            InitEvent();
            Context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
        }

        /// <summary>
        /// 移交审批任务
        /// </summary>
        /// <param name="empId">移交的员工ID</param>
        public void ChangeAppEmp(string empId)
        {
            // Transfers the operator's pending record. The first "待处理" row with the operator as
            // approver gets the new employee's ID, name and department, DSApp is saved, then the
            // record's reminder for the principal is removed and a non-deletable "请您审批(移交审批人提醒)"
            // reminder is queued for the new approver. An operator with no pending record gets an
            // exception before anything changes.
            DataRow[] thisActiveNodeEmp =
                DSApp.Tables[0].Select(
                    "流程步骤状态='待处理' and 审批人编号='" + workFlowSign.UserId +
                    "'");
            if (thisActiveNodeEmp.Length == 0)
            {
                throw new Exception("系统错误，请与系统管理员联系！");
            }
            DataRow empInfo = new EmployeeDAO().GetEmpInfoById(empId).Tables[0].Rows[0];
            thisActiveNodeEmp[0]["审批人编号"] = empId;
            thisActiveNodeEmp[0]["审批人姓名"] = empInfo["姓名"].ToString();
            thisActiveNodeEmp[0]["审批部门名称"] =
                new DepartmentDAO().GetDepartmentName(
                    empInfo["部门编号"].ToString());
            new ApproveRecordDAO().UpdateAda(DSApp);
            RemoveRemind(thisActiveNodeEmp[0]["编号"].ToString(), workFlowSign.Principal);
            AddRemind("审批会签提醒", "请您审批(移交审批人提醒)", empId, thisActiveNodeEmp[0]["编号"].ToString(), workFlowSign.UserId, false);
            UpdateRemind();
        }

        /// <summary>
        /// 直接修改审批节点到指定环节
        /// </summary>
        /// <param name="appExpline">修改环节的意见</param>
        public override void ReApproveByActiveNode(string appExpline)
        {
            // Restarts the active node after a modification. Every "修改挂起" record of the step is
            // marked "废弃", and their approvers form one list: "A,B," is trimmed to "A,B". A step
            // with no such record makes the [0] index below throw.
            StringBuilder empIDlist = new StringBuilder();
            DataRow[] firstActiveNode =
                DSApp.Tables[0].Select(
                    "流程步骤编号=" + ActiveNode.WorkFlowNodeID +
                    " AND 流程步骤状态='修改挂起'");
            //处理
            foreach (DataRow appRow in firstActiveNode)
            {
                empIDlist.Append(appRow["审批人编号"].ToString() + ",");
                appRow["流程步骤状态"] = "废弃";
            }
            // The database update marks the whole step of this instance "废弃", not just the rows
            // changed above. IsPositionApp is cleared so the new record goes to the named
            // approvers. AppExpline becomes the new record's description, because the create
            // handlers prefer it over the node name.
            new ApproveRecordDAO().UpdateFlowStep(firstActiveNode[0]["流程实例编号"].ToString(), ActiveNode.WorkFlowNodeID, "废弃");
            ActiveNode.IsPositionApp = false;
            ActiveNode.AppExpline = appExpline;
            CreatWFNodeWithoutComplete(empIDlist.ToString().TrimEnd(new[] { ',' }), ActiveNode);
        }

        /// <summary>
        /// 通过当前节点来新建节点
        /// </summary>
        /// <param name="approverIDList"></param>
        /// <param name="approvePostList"></param>
        public void CreatWFNode(string approverIDList, string approvePostList)
        {
            //如果当前是会签节点且是会签节点后面的节点是（1、会签节点， 2、审批节点， 3、同步节点， 4、挂档节点）类型节点
            //且该节点所有的会签结果均为同意，那么跳过后面的节点直到找到（1、同步节点， 2、非会签非审批的节点）类型的节点为止
            if (ActiveNode.ApprovePattern == "会签" &&
                ActiveNode.NextNode.ExeCondition == EnumNodeExeCondition.AllNodsIsAgree &&
                DSApp.Tables[0].Select("流程步骤编号='" + ActiveNode.WorkFlowNodeID + "' AND 审批结果<>'同意'").Length == 0)
            {
                // The check quotes the step number. A step with no record at all also counts as
                // all agreed, because zero rows fail the "同意" test.
                CreatWFNode(approverIDList, approvePostList, GetActiveNextNode(ActiveNode));
            }
            else
                CreatWFNode(approverIDList, approvePostList, ActiveNode.NextNode);
        }

        /// <summary>
        /// 审批意见的运行时方法
        /// </summary>
        /// <param name="approveResult">审批结果</param>
        /// <param name="mind">意见说明</param>
        public override void ExecuteApproveMoot(string approveResult, string mind, string appText, byte[] annex,
                                                string annexName, int modifyLimit, bool stopWF, out string flowNodeState,
                                                out string finalResult, out string xmlEmpInfo)
        {
            // The args take GetDeepCopy(DSApp) before any handler runs. onAfterExecuteApprove
            // reads that dataset, because onExecuteApprove updates DSApp's row and accepts the
            // changes first.
            flowNodeState = string.Empty;
            xmlEmpInfo = string.Empty;
            var eventargs = new ExecuteApproveEventArgs();
            eventargs.ApproveResult = approveResult;
            eventargs.Mind = mind;
            eventargs.AppText = appText;
            eventargs.AppEmpID = workFlowSign.UserId;
            eventargs.dataSetApp = GetDeepCopy(DSApp);
            eventargs.annex = annex;
            eventargs.annexName = annexName;
            eventargs.modifyLimit = modifyLimit;
            eventargs.IsStopWF = stopWF;

            // A node with neither pattern runs no handler, and the node's earlier StateAftAppMoot
            // and the previous exectueResultApp are returned unchanged.
            if (ActiveNode.ApprovePattern == "审批")
            {
                onBeforeExecuteApprove(eventargs);
                onExecuteApprove(eventargs);
                onAfterExecuteApprove(eventargs);
            }
            else if (ActiveNode.ApprovePattern == "会签")
            {
                onBeforeExecuteMoot(eventargs);
                onExecuteMoot(eventargs);
                onAfterExecuteMoot(eventargs);
            }

            //返回该节点操作后临时状态，只是为了方便外界传参
            //设为完成节点则会自动更新，设为待处理等不会更新
            flowNodeState = ActiveNode.StateAftAppMoot;
            xmlEmpInfo = eventargs.OutXmlEmpInfo;
            finalResult = exectueResultApp;
        }

        /// <summary>
        /// 启动工作流
        /// </summary>
        /// <param name="appEmpIdList"></param>
        /// <param name="appPostIdList"></param>
        public void StartUpWorkFlow(string appEmpIdList, string appPostIdList)
        {
            // The submit time goes to the module's configured send-for-approval column before any
            // record exists. The first records are then created for ActiveNode itself, not for its
            // NextNode.
            updateSourceDataWFRecordDT(DateTime.Now, beginWFDTField);
            //开启下一节点
            CreatWFNode(appEmpIdList, appPostIdList, ActiveNode);

            //如果提醒引擎打开，调用
            var doc = new XmlDocument();
            // DBConfig.xml is loaded by relative path, so it resolves against the process's
            // current directory. A missing or empty EnableRemindEngine counts as off; any text
            // other than true or false makes bool.Parse throw after the records already exist.
            doc.Load("DBConfig.xml");
            string enabled = XmlOperator.GetInnerText(doc, "EnableRemindEngine");
            bool EnableRemindEngine = !string.IsNullOrEmpty(enabled) && bool.Parse(enabled);
            if (EnableRemindEngine)
            {
                DataSet souceData = SourceDataOfApprove;
                new RemindEngine().Execute(workFlowSign.Gnid, souceData, ExecuteType.Remind_Approve, workFlowSign.UserId,
                                     workFlowSign.KeyFieldValue);
            }
        }

        /// <summary>
        /// 重启工作流
        /// </summary>
        /// <param name="appEmpIdList"></param>
        /// <param name="appPostIdList"></param>
        public override void ReStartUpWorkFlow(string appEmpIdList, string appPostIdList)
        {
            // Every existing record and every consult row of the instance is marked "废弃" and saved
            // before new records are created for the node after FirstNode, so the new round's rows
            // are the only live ones. The two saves are separate calls.
            foreach (DataRow drApp in DSApp.Tables[0].Rows)
            {
                drApp["流程步骤状态"] = "废弃";
            }
            new ApproveRecordDAO().UpdateAda(DSApp);
            //业务会签支持本身  获取当然业务会签
            DataSet consultMind = new ConsultMindDAO().GetDataSet(workFlowSign);
            //将会签修改为废弃
            foreach (DataRow drConcult in consultMind.Tables[0].Rows)
            {
                drConcult["流程步骤状态"] = "废弃";
            }
            new DataSetStorage().UpdateDataSetToDBWithTra(consultMind);

            CreatWFNode(appEmpIdList, appPostIdList, WfNodelist.FirstNode.NextNode);
        }

        /// <summary>
        /// 挂起当前流程
        /// </summary>
        public override void HangWorkFlow()
        {
            // Only "Admin" or the principal may suspend. The first record of the active step
            // becomes "挂起" and is saved, and its approver's reminder is removed; RenewWorkFlow
            // reverses both steps.
            if (workFlowSign.UserId != "Admin" && workFlowSign.UserId != workFlowSign.Principal)
            {
                throw new EmCustomException("您无权挂起工作流,只有发起人才有权限执行此操作");
            }
            DataRow drActiveNode =
                DSApp.Tables[0].Select("流程步骤编号=" +
                                       ActiveNode.WorkFlowNodeID)[0];

            drActiveNode["流程步骤状态"] = "挂起";
            new ApproveRecordDAO().UpdateAda(DSApp);
            RemoveRemind(drActiveNode["编号"].ToString(), drActiveNode["审批人编号"].ToString());
            UpdateRemind();
        }

        /// <summary>
        /// 更新已挂起的流程
        /// </summary>
        public override void RenewWorkFlow()
        {
            // Mirrors HangWorkFlow. The first record of the active step returns to "待处理", and its
            // approver gets a new non-deletable "请您审批" reminder sponsored by the principal. The
            // state before suspension is not stored, so the record comes back as pending whatever
            // it was before.
            if (workFlowSign.UserId != "Admin" && workFlowSign.UserId != workFlowSign.Principal)
            {
                throw new EmCustomException("您无权重启工作流,只有发起人才有权限执行此操作");
            }
            DataRow drActiveNode =
                DSApp.Tables[0].Select("流程步骤编号=" +
                                       ActiveNode.WorkFlowNodeID)[0];

            drActiveNode["流程步骤状态"] = "待处理";
            new ApproveRecordDAO().UpdateAda(DSApp);
            AddRemind("审批会签提醒", "请您审批", drActiveNode["审批人编号"].ToString(),
                      drActiveNode["编号"].ToString(), workFlowSign.Principal, false);
            UpdateRemind();
        }

        /// <summary>
        /// 执行拒绝审批.主要原因为:数据不对，无法审批要求流程重起....
        /// </summary>
        public override void RefuseApprove()
        {
            // Refusal applies only to approval nodes. The first non-abandoned record of the active
            // step becomes "换人". The principal gets a deletable reminder naming the step, so step
            // 3 gives "请重新选择第3个节点的审批人", and the operator's reminder for that record is removed.
            if (ActiveNode.ApprovePattern == "会签")
            {
                throw new EmCustomException("会签节点不能拒绝审批!");
            }

            DataRow[] thisActiveNodeEmp = DSApp.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID + " AND 流程步骤状态 <> '废弃'");
            string recordID = thisActiveNodeEmp[0]["编号"].ToString();

            thisActiveNodeEmp[0]["流程步骤状态"] = "换人";
            new ApproveRecordDAO().UpdateAda(DSApp);
            AddRemind("审批会签回复", "请重新选择第" + ActiveNode.WorkFlowNodeID + "个节点的审批人", workFlowSign.Principal, recordID, ApproveRemindSponsor(), true);
            RemoveRemind(recordID, workFlowSign.UserId);

            UpdateRemind();
        }

        /// <summary>
        /// 结束工作流
        /// </summary>
        public override void FinishWorkFlow()
        {
            // The final flag is set on the instance of the first record. Context is then rebuilt
            // so LastApproveRecord reads a fresh context for the same key.
            new ApproveRecordDAO().UpdateFinalAppFlag(DSApp.Tables[0].Rows[0]["流程实例编号"].ToString(), true);
            this.Context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
            // With no last record, the method returns right after the flag, with no end time, end
            // state or remind engine call. Otherwise the end time goes to the configured column. A
            // last result of "同意" passes the flow and runs the module auto-fill; any other result
            // fails it.
            ApproveRecord lastRec = Context.AppRecordCollection.LastApproveRecord();
            if (lastRec == null) return;
            updateSourceDataWFRecordDT(DateTime.Now, endWFDTField);

            var doc = new XmlDocument();
            doc.Load("DBConfig.xml");
            string enabled = XmlOperator.GetInnerText(doc, "EnableRemindEngine");
            bool EnableRemindEngine = !string.IsNullOrEmpty(enabled) && bool.Parse(enabled);

            if (lastRec.AppResult == "同意")
            {
                UpdateAppEndStateVal(WFAppEndState.PassApprove);
                UpdateModuleDetail();
                if (EnableRemindEngine)
                {
                    new RemindEngine().Execute(this.workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Approve_PASS,
                                     workFlowSign.UserId, workFlowSign.KeyFieldValue);
                }
            }
            else
            {
                UpdateAppEndStateVal(WFAppEndState.FailApprove);
                if (EnableRemindEngine)
                {
                    new RemindEngine().Execute(this.workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Approve_NO_PASS,
                                     workFlowSign.UserId, workFlowSign.KeyFieldValue);
                }
            }
        }

        /// <summary>
        /// 业务会签
        /// </summary>
        /// <param name="expressMindEmpIDList">会签人列表</param>
        public void ConsultMind(string expressMindEmpIDList)
        {
            //生成一个支持业务会签的NodeID的编号
            //定义符合运行流程
            DataSet dsApp = GetDeepCopy(DSApp);
            //自己做一份对自己进行更改
            DataRow drApp =
                dsApp.Tables[0].Select("流程步骤状态='待处理' AND 审批人编号='" +
                    workFlowSign.UserId +
                    "'")[0];
            // The record is changed only in the GetDeepCopy result, which is what gets saved, so
            // DSApp in this instance keeps its loaded state.
            string appRecordID = drApp["编号"].ToString();
            drApp["流程步骤状态"] = "等待征询意见";

            DataSet dsConsultMind = new ConsultMindDAO().GetDataSet(workFlowSign);
            string empNameList = new EmployeeInfo().GetUserNameList(expressMindEmpIDList);
            // IDs and names are paired by position: "E1,E2" with "N1,N2" gives E1/N1 and E2/N2.
            // Both saves share one transaction, which is rolled back and rethrown on failure, and
            // the connection is closed in finally.
            string[] empsIdArray = expressMindEmpIDList.Split(',');
            string[] empNameArray = empNameList.Split(',');

            for (int i = 0; i < empsIdArray.Length; i++)
            {
                DataRow drMind = dsConsultMind.Tables[0].NewRow();
                drMind["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                drMind["功能编号"] = workFlowSign.Gnid;
                drMind["来源编号"] = workFlowSign.KeyFieldValue;
                drMind["审批记录编号"] = appRecordID;
                drMind["征询人编号"] = workFlowSign.UserId;
                //征询人
                drMind["发表人编号"] = empsIdArray[i];
                drMind["发表人姓名"] = empNameArray[i];

                drMind["意见"] = "未处理";

                dsConsultMind.Tables[0].Rows.Add(drMind);
            }
            DbConnection conn = new DAOBase().DaoService.GetDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            var dataSetStorage = new DataSetStorage();
            try
            {
                dataSetStorage.UpdateDataSetToDBTraAtOut(dsApp, trans);
                dataSetStorage.UpdateDataSetToDBTraAtOut(dsConsultMind, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { conn.Close(); }

            //重点：下面的部分必须在事务提交后做，否则通过行锁的机制取不到更新的值
            AddSameRemindToMultiEmp("审签征询意见提醒", "请您发表意见",
                                    expressMindEmpIDList, appRecordID, workFlowSign.Principal, false);
            RemoveRemind(appRecordID, workFlowSign.UserId);
            UpdateRemind();
        }

        /// <summary>
        /// 发表会签意见
        /// </summary>
        /// <param name="mind"></param>
        public void ExpressMind(string mind)
        {
            //自己做一份对自己进行更改
            DataSet dsConsultMind = new ConsultMindDAO().GetDataSet(workFlowSign);
            //发表意见的人必须是自己并且是“未处理意见”才能修改信息
            DataRow drMind =
                dsConsultMind.Tables[0].Select("发表人编号='" + workFlowSign.UserId + "' AND 流程步骤状态='待处理'")[0];
            // The operator's pending consult row is completed, and the chain moves on by sequence.
            // With three rows for one record, completing 内部流程序号 2 sets row 3 to "待处理". Completing
            // row 3, which equals the row count, returns DSApp's record to "待处理" in the same
            // transaction.
            string appRecordID = drMind["审批记录编号"].ToString();
            int appRecordCout = dsConsultMind.Tables[0].Select("审批记录编号='" + appRecordID + "'").Length; //返回审批记录个数
            var innerFlowNum = Convert.ToInt32(drMind["内部流程序号"]);
            drMind["意见内容"] = mind;
            drMind["发表意见时间"] = DateTime.Now;
            drMind["流程步骤状态"] = "完成";

            //如果当前节点是最后一个节点则什么都不作，否则改当前节点的下一个节点为待处理状态
            if (innerFlowNum < appRecordCout)
            {
                DataRow nextMind =
                    dsConsultMind.Tables[0].Select("审批记录编号='" + appRecordID + "' AND 内部流程序号=" +
                                                   (innerFlowNum + 1))[0];
                nextMind["流程步骤状态"] = "待处理";
            }
            DbConnection conn = new DAOBase().DaoService.GetDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            var dataSetStorage = new DataSetStorage();
            try
            {
                dataSetStorage.UpdateDataSetToDBTraAtOut(dsConsultMind, trans);

                if (innerFlowNum == appRecordCout)
                {
                    //征询意见者全部发表意见完毕，改变审签状态
                    DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0]
                        ["流程步骤状态"] = "待处理";
                    dataSetStorage.UpdateDataSetToDBTraAtOut(DSApp, trans);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                try
                {
                    trans.Rollback();
                }
                catch (Exception ex1)
                {
                    throw ex1;
                }
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            string strMsg = string.Empty;
            // The text follows the record's 提交目的. A purpose other than "审批" or "会签" leaves the
            // message empty.
            if (DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0]["提交目的"].ToString() == "审批"
                )
            {
                strMsg = "本轮发表意见完毕,请您审批";
            }
            else if (DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0]["提交目的"].ToString() ==
                     "会签")
            {
                strMsg =
                    "本轮发表意见完毕,请您会签";
            }
            if (innerFlowNum == appRecordCout)
            {
                //征询意见者全部发表意见完毕，改变审签状态
                //审签内部提示人的提醒都除去
                RemoveRemind(appRecordID, drMind["征询人编号"].ToString());
                //从操作代理表按代理类型为授权委办取出要代理的人
                DataSet dsNewProxy = new OperationProxyDetailDAO().GetDataSetByPrincipalList(
                    drMind["征询人编号"].ToString(), workFlowSign.Gnid);
                // When the asker has an active delegation, both the proxy and the asker are
                // reminded, and only the asker's copy can be deleted by hand. Without a delegation
                // only the asker is reminded.
                if (dsNewProxy.Tables[0].Rows.Count > 0) //存在授权委办会签
                {
                    AddRemind("审批会签提醒", strMsg,
                              dsNewProxy.Tables[0].Rows[0]["代理人编号"].ToString(), appRecordID, workFlowSign.Principal, false);
                    AddRemind("审批会签提醒", strMsg,
                              drMind["征询人编号"].ToString(), appRecordID, workFlowSign.Principal, true);
                }
                else
                {
                    //相当于征询自己的意见
                    AddRemind("审批会签提醒", strMsg,
                              drMind["征询人编号"].ToString(), appRecordID, workFlowSign.Principal, false);
                }
            }
            else
            {
                // Before the last row, the reminder goes to the completed row's asker. In
                // WFConsultMind's chain, that asker is the speaker of the next row, which has just
                // been set to "待处理".
                AddRemind("审签征询意见提醒", "请您发表意见",
                          drMind["征询人编号"].ToString(), appRecordID, workFlowSign.Principal, false);
            }
            //利用这个方法退出
            RemoveRemind(appRecordID, workFlowSign.UserId);
            UpdateRemind();
        }

        /// <summary>
        /// 插入节点
        /// </summary>
        /// <param name="insertNodeInfo"></param>
        public void InsertNode(string insertNodeInfo, bool insertPosition)
        {
            //获得旧模板编号
            string oldWorkFlowTemplateID = workFlowTemplateID;
            //获得新模板编号
            string newWorkFlowTemplateID = "{" + Guid.NewGuid() + "}";
            //获得插入新节点（模板编号+节点信息序列）
            WorkFlowNode[] newWorkFlowNodeArray =
                CreatNewWorkFlowNode(insertNodeInfo, insertPosition);
            //修改工作流的状态
            AlterRWFState(newWorkFlowTemplateID, newWorkFlowNodeArray, insertPosition);
            //保存修改过工作流程到数据库
            SaveAlteredWorkFlowToDB(oldWorkFlowTemplateID, insertPosition);
        }

        /// <summary>
        /// 删除审批会签
        /// </summary>
        /// <param name="appRecordID"></param>
        public override void DeleteAppMoot(string appRecordID)
        {
            // Only a record whose result is "未处理" can be deleted. A handled record throws before
            // anything changes.
            if (DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0]["审批结果"].ToString() != "未处理")
            {
                throw new Exception("此条记录已经处理，不能删除，请提交删除异常审批会签请求");
            }

            string appInstanceId=string.Empty;
            //这里判断如果是异常处理的待处理则是口径变，是直接删除!!
            if (ActiveNode.WorkFlowNodeID == 2)
            {
                // When the active node is step 2, the record and its whole instance are deleted
                // outright, and for contract approval the first reviewer is cleared as well.
                appInstanceId = DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0]["流程实例编号"].ToString();
                DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0].Delete();
                new WorkFlowInstanceDAO().DeleteWFInstance(appInstanceId);
                if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.合同审批)
                {
                    ModifyFirstAppUser("");
                }
            }
            else
            {
                //根据步骤编号找到对应节点
                DataRow[] drRows = DSApp.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID);
                // For other steps, a record that is the only one of its step reopens the record
                // before it. Deleting a sole record with 本次流程序号 5 sets record 4 back to "已处理". The
                // deleted row goes when DSApp is saved.
                if (drRows.Length == 1)
                {
                    DSApp.Tables[0].Select("本次流程序号=" + (Convert.ToInt32(drRows[0]["本次流程序号"]) - 1))[0]["流程步骤状态"] = "已处理";
                }
                drRows[0].Delete();
            }
            new ApproveRecordDAO().UpdateAda(DSApp);

            string shareUserList = GetShareUsers() + workFlowSign.Principal;
            // The instance is then refreshed from the pending rows, joined in order: two rows give
            // "A,B" and their names "NA,NB". With only handled rows, the current approver fields
            // are emptied; with no rows, the instance is deleted. The share list is GetShareUsers
            // plus the principal.
            DataRow[] undealRows = DSApp.Tables[0].Select("流程步骤状态='待处理'");
            if (undealRows.Length > 0)
            {
                const string underline = ",";
                string userIDList = "";
                string userNameList = "";
                for (int i = 0; i < undealRows.Length; i++)
                {
                    if (i > 0)
                    {
                        userIDList += underline;
                        userNameList += underline;
                    }
                    userIDList += undealRows[i]["审批人编号"];
                    userNameList += undealRows[i]["审批人姓名"];
                }
                new WorkFlowInstanceDAO().UpdateWFInstance(appInstanceId, 0, "", userIDList, userNameList, shareUserList,
                                                                           "", "启动");
            }
            else if (DSApp.Tables[0].Rows.Count > 0)
            {
                new WorkFlowInstanceDAO().UpdateWFInstance(appInstanceId, 0, "", "", "", shareUserList,
                                                                "", "启动");
            }
            else
            {
                new WorkFlowInstanceDAO().DeleteWFInstance(appInstanceId);
            }
            //如果需要团队审批打开            
            if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.合同审批)
            {
                //判断是否是正常的工作流，如果是将第一审批人置为空
                DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(DSApp.Tables[0].Rows[0]["流程编号"].ToString());
                // For contract approval, the 一审人员 flag of the active step's definition decides
                // whether the first reviewer is cleared as well.
                bool isFirstApp = Convert.ToBoolean(dsFlowStep.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID)[0]["一审人员"]);
                if (isFirstApp)
                {
                    ModifyFirstAppUser("");
                }
            }
            UpdateBusinessStatus("");

            RemoveRemind(appRecordID, workFlowSign.UserId);
            UpdateRemind();
        }

        /// <summary>
        /// 删除审批流程步骤
        /// </summary>
        public override void DeleteFlowStep()
        {
            // Only "Admin" may delete steps. The first row of the deletion request gives the type
            // and the starting sequence. "删除全部步骤", or a start at sequence 1, removes every record,
            // every consult row and the instance, and sets the running stage back to UnApprove.
            if (workFlowSign.UserId != "Admin")
            {
                throw new EmCustomException("您无权执行此操作!");
            }
            //加载删除流程步骤记录
            DataSet dsDeleteFLowStep = new DeleteFlowStepDAO().GetDataSet(workFlowSign);

            string deleteType = dsDeleteFLowStep.Tables[0].Rows[0]["删除类型"].ToString();
            int startDelNum = Convert.ToInt32(dsDeleteFLowStep.Tables[0].Rows[0]["流程步骤序号"]);
            string wfInstanceID = DSApp.Tables[0].Rows[0]["流程实例编号"].ToString();
            DataSet dsConsultMind = new ConsultMindDAO().GetDataSet(workFlowSign);
            //如果删除类型是删除全部步骤
            if (deleteType == "删除全部步骤" || startDelNum == 1)
            {
                //删除
                foreach (DataRow dr in DSApp.Tables[0].Rows)
                {
                    dr.Delete();
                }
                if (!dsConsultMind.IsEmptyRows())
                {
                    foreach (DataRow dr in dsConsultMind.Tables[0].Rows)
                    {
                        dr.Delete();
                    }
                    new DataSetStorage().UpdateDataSetToDBWithTra(dsConsultMind);
                }
                new WorkFlowInstanceDAO().DeleteWFInstance(wfInstanceID);
                if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.合同审批)
                {
                    ModifyFirstAppUser("");
                }
                UpdateWFRunningStageVal(WFRunningStage.UnApprove);
            }
            //否则是删除 当前流程的步骤
            else
            {
                // Otherwise every record from the returned flow sequence on is deleted, along with
                // the consult rows of any countersign record among them. Any final-approval flag
                // is cleared on all records first.
                int currentFlowNum = GetStartDelCurrentFlowNum(startDelNum); //获得删除开始步骤的本次流程序号
                //如果存在,取消终审标志
                if (DSApp.Tables[0].Select("终审标志=1").Length > 0)
                {
                    foreach (DataRow dr in DSApp.Tables[0].Rows)
                    {
                        dr["终审标志"] = false;
                    }
                }
                foreach (DataRow dr in DSApp.Tables[0].Rows)
                {
                    if ((int)dr["本次流程序号"] >= currentFlowNum)
                    {
                        if (dr["提交目的"].ToString() == "会签")
                        {
                            //获得审批记录编号
                            string drID = dr["编号"].ToString();
                            //查找审批记录编号对应的会签人记录并删除
                            if (!dsConsultMind.IsEmptyRows())
                            {
                                DataRow[] mindRows = dsConsultMind.Tables[0].Select("审批记录编号='" + drID + "'");
                                if (mindRows.Length > 0)
                                {
                                    foreach (DataRow delMindRow in mindRows)
                                    {
                                        delMindRow.Delete();
                                    }
                                }
                            }
                        }
                        dr.Delete();
                    }
                }
                //保存所有的邀请会签
                new DataSetStorage().UpdateDataSetToDBWithTra(dsConsultMind);
                //获得删除步骤之前的审批记录的状态（审批结果、流程步骤状态）
                if (DSApp.Tables[0].Select("本次流程序号=" + (currentFlowNum - 1)).Length > 0)
                {
                    // The record just before the deleted range is reopened. Starting at sequence
                    // 6, record 5 becomes "修改挂起" if it was an abandoned approval with result "修改",
                    // and "已处理" otherwise.
                    DataRow beforeDelRow = DSApp.Tables[0].Select("本次流程序号=" + (currentFlowNum - 1))[0];
                    if (beforeDelRow["流程步骤状态"].ToString() == "废弃"
                        && beforeDelRow["提交目的"].ToString() == "审批"
                        && beforeDelRow["审批结果"].ToString() == "修改")
                    {
                        beforeDelRow["流程步骤状态"] = "修改挂起";
                    }
                    else
                    {
                        beforeDelRow["流程步骤状态"] = "已处理";
                    }
                }
            }
            new ApproveRecordDAO().UpdateAda(DSApp);
            string shareUserList = GetShareUsers();
            //更新工作流信息表
            string newShareUserList = shareUserList + workFlowSign.Principal;
            // The instance goes back to "启动" with no current approver, and it is shared with every
            // approver in DSApp plus the principal.
            new WorkFlowInstanceDAO().UpdateWFInstance(wfInstanceID, 0, "", "", "", newShareUserList, "",
                "启动");
            //如果是审批流程的话，需要判断此步骤之后是否存在一审步骤，
            //如果存在，则将一审人置为空
            if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.合同审批 && DSApp.Tables[0].Rows.Count > 0)
            {
                DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(DSApp.Tables[0].Rows[0]["流程编号"].ToString());
                // For contract approval, the first reviewer is cleared when any step numbered from
                // the active node onward is flagged 是否一审.
                DataRow[] drFlowStep = dsFlowStep.Tables[0].Select("流程步骤编号 >=" + ActiveNode.WorkFlowNodeID);
                bool isFirstApp = false;
                for (int i = 0; i < drFlowStep.Length; i++)
                {
                    if (Convert.ToBoolean(drFlowStep[i]["是否一审"]) == true)
                    {
                        isFirstApp = true;
                        break;
                    }
                }
                if (isFirstApp)
                {
                    ModifyFirstAppUser("");
                }
            }
            UpdateBusinessStatus("");

            //重置提醒表中的责任人为新的审批会签责任人
            new ApproveRecordDAO().UpdateAppSign(workFlowSign);
            //将删除操作的日期存入删除操作表
            dsDeleteFLowStep.Tables[0].Rows[0]["删除步骤时间"] = DateTime.Now;
            new DataSetStorage().UpdateDataSetToDBNonTra(dsDeleteFLowStep);
            //只留下此次删除，所有的其它提醒删除
            RemoveRemindForDelFlowStep();
            AddRemind("审批会签删除", "已经删除流程步骤", workFlowSign.Principal, true);
            UpdateRemind();

            //根据原先的字符串更新
            if (!string.IsNullOrEmpty(shareUserList))
            {
                // GetShareUsers ends with a comma, so "A,B," is stored as "A,B" in both the share
                // table and the source record. An empty list leaves both untouched.
                string newShareUserStr = shareUserList.Remove(shareUserList.Length - 1);
                DataSet shareData = new ShareDataDAO().GetShareData(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
                shareData.Tables[0].Rows[0]["共享人编号"] = newShareUserStr;
                new DataSetStorage().UpdateDataSetToDBNonTra(shareData);
                DataSet sourceData = new ShareDataDAO().GetContractRecord(GNTableName, workFlowSign.KeyFieldValue, GNKeyFieldName);
                sourceData.Tables[0].Rows[0]["共享人编号"] = newShareUserStr;
                new DataSetStorage().UpdateDataSetToDBNonTra(sourceData);
            }
            //如果是签审的环节，需要重置审签模式。
            new ChangeApproveDAO().DeleteChangeAppData(wfInstanceID);

        }
        #endregion

        #region 事件声明与实现

        private void InitEvent()
        {
            // Called near the end of the runnable constructors, after showAppStateField is known,
            // so ApproveStateField receives the configured column name.
            GetAppMootConfigFlag();
            ApproveStateField = showAppStateField;
        }

       
        /// <summary>
        /// 尝试创建一个工作流节点
        /// </summary>
        /// <param name="workFlowNode"></param>
        /// <returns></returns>
        private bool TryToCreatWFNode(WorkFlowNode workFlowNode, out string xmlEmpInfo)
        {
            // Approval and consult posts are combined, so "P1,P2" plus "P9" gives "P1,P2,P9", and
            // each entry then needs an employee in the returned XML. When WFNodeEmployeeList
            // returns false, no record is made and the caller sets "已处理".
            xmlEmpInfo = string.Empty;
            var bReturn = false;
            string appPostList = workFlowNode.AppPostIDList;
            if (!string.IsNullOrEmpty(workFlowNode.ExpressMindPostIdList))
            {
                //审批岗位列表和征询意见岗位列表被分开。修改时作为一个岗位列表
                appPostList = appPostList + "," + workFlowNode.ExpressMindPostIdList;
            }
            string[] postIdArray = appPostList.Split(',');
            var employeeInfo = new EmployeeInfo();

            employeeInfo.Gnid = workFlowSign.Gnid;
            employeeInfo.RefSourceField = workFlowNode.RefSourceField;
            employeeInfo.RefSourceMode = workFlowNode.RefSourceMode;
            employeeInfo.KeyFieldValue = workFlowSign.KeyFieldValue;

            string appPattern = workFlowNode.ApprovePattern;
            string precAppPattern = workFlowNode.PreviousNode.ApprovePattern;

            if (employeeInfo.WFNodeEmployeeList(appPostList, workFlowSign.UserId,
                                                workFlowSign.Principal, "", workFlowNode.AppReferensArea, workFlowNode.AppPostArea, appPattern, workFlowSign.Gnid, out xmlEmpInfo))
            {
                string appEmpList = "";
                var empDataSet = DSXmlConvertor.GetDSFromXml(xmlEmpInfo);
                for (int i = 0; i < postIdArray.Length; i++)
                {
                    // A whole-item LIKE match is used because the employee XML can list several posts
                    // in one field, so post "1" does not match "12". The first matching employee per
                    // post is chosen, and a post with no match throws.
                    DataRow[] rows = empDataSet.Tables[0].Select("',' + 岗位编号 + ',' LIKE '%," + postIdArray[i].ToString() + ",%'");
                    appEmpList += rows[0]["员工编号"].ToString() + ",";
                }
                appEmpList = appEmpList.Trim(',');
                // A non-empty list creates the node through the overload that also removes
                // delegate-submit reminders. The true result makes the caller record "完成" for the
                // node just executed.
                if (appEmpList != "")
                {
                    CreatWFNode(appEmpList, appPostList, workFlowNode);
                    bReturn = true;
                }
            }

            // Either way the XML gets an IsPositionApp element before </Root>, set to true only
            // for a position-approval "审批" node.
            if (workFlowNode.ApprovePattern == "审批" && workFlowNode.IsPositionApp)
            {
                xmlEmpInfo = xmlEmpInfo.Replace("</Root>", "<IsPositionApp>true</IsPositionApp></Root>");
            }
            else
            {
                xmlEmpInfo = xmlEmpInfo.Replace("</Root>", "<IsPositionApp>false</IsPositionApp></Root>");
            }
            return bReturn;
        }

        /// <summary>
        /// 尝试创建一个与之同步的工作流节点
        /// </summary>
        /// <param name="workFlowNode"></param>
        /// <returns></returns>
        private bool CreateSameNode(WorkFlowNode workFlowNode, out string xmlEmpInfo)
        {
            // Requires exactly one completed record at the synchronized step and throws otherwise.
            // It builds a one-employee XML from that record, marked 是否同步节点 true, and returns
            // false, so no record is created here and callers set "已处理".
            DataRow[] sameToRecord = DSApp.Tables[0].Select("流程步骤编号=" + workFlowNode.SameToNodeId + " and 流程步骤状态='完成'");
            if (sameToRecord.Length != 1)
            {
                throw new Exception(string.Format("无法找到流程步骤编号为{0}的唯一同步节点！", workFlowNode.SameToNodeId));
            }
            var record = new ApproveRecord(sameToRecord[0]);
            var doc = new XmlDocument();
            XmlElement rootElement = doc.CreateElement("Root");
            doc.AppendChild(rootElement);
            XmlElement tableNode = doc.CreateElement("Table");
            doc.FirstChild.AppendChild(tableNode);
            XmlOperator.AddXmlElement(doc, tableNode, "员工编号", record.ApproverID);
            XmlOperator.AddXmlElement(doc, tableNode, "姓名", record.ApproverName);
            XmlOperator.AddXmlElement(doc, tableNode, "岗位编号", workFlowNode.AppPostIDList);
            XmlOperator.AddXmlElement(doc, tableNode, "岗位名称", workFlowNode.AppPostNameList);
            XmlOperator.AddXmlElement(doc, tableNode, "部门名称", record.ApproveDepartment);
            XmlOperator.AddXmlElement(doc, tableNode, "员工个数", "1");
            XmlOperator.AddXmlElement(doc, tableNode, "上节点审批人", workFlowNode.PreviousNode.ApproverID);
            XmlOperator.AddXmlElement(doc, tableNode, "IsPositionApp", "false");
            XmlOperator.AddXmlElement(doc, tableNode, "是否同步节点", "true");
            xmlEmpInfo = doc.InnerXml;
            return false;
        }

        /// <summary>
        /// 传入节点
        /// </summary>
        /// <param name="approverIDList"></param>
        /// <param name="wfNode"></param>
        private void CreatWFNode(string approverIDList, string approvePostList, WorkFlowNode wfNode)
        {
            // Main creation path for normal progress. The args also take the post list, and the
            // handlers read DictPostEmp, DictPostAppID and DictPost from them.
            EmpService = EmpServiceFactory.CreateEmpServiceInstance(approverIDList);
            var eventargs = new CreatAppRecordEventArgs(approverIDList, approvePostList, wfNode);

            if (wfNode.ApprovePattern == "审批")
            {
                //新建审批节点时的扩展处理
                onBeforeCreatApproveRecord(eventargs);
                onCreatApproveRecord(eventargs);
                onAfterCreatApproveRecord(eventargs);
            }
            else if (wfNode.ApprovePattern == "会签")
            {
                onBeforeCreatMootRecord(eventargs);
                onCreatMootRecord(eventargs);
                onAfterCreatMootRecord(eventargs);
            }
            // A failure while removing delegate-submit reminders is only logged.
            // CompleteApproveFlowStep still closes the handled records of the node being left.
            try
            {
                //如果存在委托提交提醒，立即删除
                new RemindInfoDAO().RemoveDelegateSubmitRemind(workFlowSign);
            }
            catch (Exception exp)
            {
                ErrLogger.Error(exp);
            }
            CompleteApproveFlowStep();
        }

        private void CreatWFNode(string approverIDList, WorkFlowNode wfNode)
        {
            // Same sequence as the transaction overload, without a transaction and without the
            // delegate-submit clean-up.
            EmpService = EmpServiceFactory.CreateEmpServiceInstance(approverIDList);
            var eventargs = new CreatAppRecordEventArgs(approverIDList, wfNode);
            if (wfNode.ApprovePattern == "审批")
            {
                //新建审批节点时的扩展处理
                onBeforeCreatApproveRecord(eventargs);
                onCreatApproveRecord(eventargs);
                onAfterCreatApproveRecord(eventargs);
            }
            else if (wfNode.ApprovePattern == "会签")
            {
                onBeforeCreatMootRecord(eventargs);
                onCreatMootRecord(eventargs);
                onAfterCreatMootRecord(eventargs);
            }
            CompleteApproveFlowStep();
        }
        #region  声明事件

        /// <summary>
        /// 提交审批记录前发生
        /// </summary>
        public event DelegateCreatApproveRecord eventBeforeCreatApproveRecord;

        /// <summary>
        /// 提交审批记录时发生
        /// </summary>
        public event DelegateCreatApproveRecord eventInCreatApproveRecord;

        /// <summary>
        /// 提交审批记录后发生
        /// </summary>
        public event DelegateCreatApproveRecord eventAfterCreatApproveRecord;

        /// <summary>
        /// 执行审批前发生
        /// </summary>
        public event DelegateExecuteApprove eventBeforeExecuteApprove;

        /// <summary>
        /// 执行审批时发生
        /// </summary>
        public event DelegateExecuteApprove eventInExecuteApprove;

        /// <summary>
        /// 执行审批后发生
        /// </summary>
        public event DelegateExecuteApprove eventAfterExecuteApprove;

        /// <summary>
        /// 提交会签记录前发生
        /// </summary>
        public event DelegateCreatApproveRecord eventBeforeCreatMootRecord;

        /// <summary>
        /// 提交会签记录时发生
        /// </summary>
        public event DelegateCreatApproveRecord eventInCreatMootRecord;

        /// <summary>
        /// 提交会签记录后发生
        /// </summary>
        public event DelegateCreatApproveRecord eventAfterCreatMootRecord;

        /// <summary>
        /// 执行会签前发生
        /// </summary>
        public event DelegateExecuteApprove eventBeforeExecuteMoot;

        /// <summary>
        /// 执行会签时发生
        /// </summary>
        public event DelegateExecuteApprove eventInExecuteMoot;

        /// <summary>
        /// 执行会签后发生
        /// </summary>
        public event DelegateExecuteApprove eventAfterExecuteMoot;

        #endregion

        #region 触发事件

        //提交审批记录事件
        private void onBeforeCreatApproveRecord(CreatAppRecordEventArgs e)
        {
            //代理
            DataSet deptUsers = new OperationProxyDetailDAO().GetDataSetByPrincipalList(e.ApproverIDList, workFlowSign.Gnid);
            // For an approval node, the whole approver list is one key. The first delegation row
            // found for it puts its proxy into DictBusinessProxy, and subscribers run afterwards,
            // so they see that proxy.
            if (deptUsers.Tables[0].Rows.Count > 0)
            {
                e.DictBusinessProxy.Add(e.ApproverIDList, deptUsers.Tables[0].Rows[0]["代理人编号"].ToString());
            }

            if (eventBeforeCreatApproveRecord != null)
            {
                eventBeforeCreatApproveRecord(e);
            }
        }

        private void onCreatApproveRecord(CreatAppRecordEventArgs e)
        {
            //代理
            string empUpdateList = e.DictBusinessProxy.ContainsKey(e.ApproverIDList)
                ? e.ApproverIDList + "," + e.DictBusinessProxy[e.ApproverIDList]
                : e.ApproverIDList;
            //根据传入的审批人编号获得审批人信息
            var empDAO = new EmployeeDAO();
            // The employee lookup covers both the approver and any proxy, because the proxy branch
            // below reads the proxy's department from this same dataset.
            DataSet dsEmpInfo = empDAO.GetEmpInfoByIdList(empUpdateList);
            //建立审批记录
            var ar = new ApproveRecord();
            // The record ID is the one prepared for the node's whole post list. CurrentFlowNum is
            // one past the record count, so with four records loaded the new record gets 5.
            ar.ID = e.DictPostAppID[e.WfNode.AppPostIDList];
            ar.WorkFlowTemplateID = workFlowTemplateID;
            ar.FlowNodeID = e.WfNode.WorkFlowNodeID;
            ar.FlowType = workFlowType;
            ar.NodeType = e.WfNode.NodeType;
            ar.SourceID = workFlowSign.KeyFieldValue;
            ar.SourceType = DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
            string viewName = DsSysModule.Tables[0].Rows[0]["数据视图名称"].ToString();
            string keyFieldName = DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
            // The business record's responsible person is copied only when the module's view
            // returns a row for the key.
            DataSet dsSourceData = new ApproveRecordDAO().GetViewDataByKeyFieldName(viewName, keyFieldName, workFlowSign.KeyFieldValue);
            if (!dsSourceData.IsEmptyRows())
            {
                ar.SourceDataZrrCode = dsSourceData.Tables[0].Rows[0]["责任人"].ToString();
                ar.SourceDataZrrName = dsSourceData.Tables[0].Rows[0]["责任人姓名"].ToString();
            }
            ar.Gnid = workFlowSign.Gnid;
            ar.LanucherID = workFlowSign.Principal;
            ar.SubmitPurpose = e.WfNode.ApprovePattern;
            DateTime submitTime = DateTime.Now;
            ar.SubmitTime = submitTime;
            ar.AppResult = "未处理";
            ar.Num = 1;
            ar.CurrentFlowNum = DSApp.Tables[0].Rows.Count + 1; //本次流程序号
            //岗位编号
            ar.PostID = e.WfNode.AppPostIDList;

            //如果有节点说明则使用节点说明为主
            ar.Description = e.WfNode.AppExpline == string.Empty
                                 ? e.WfNode.NodeName
                                 : e.WfNode.AppExpline;
            if (RemindContent != string.Empty)
                ar.SubjectOfSource = RemindContent;

            // A position approval stores the post list as approver and the post names as name,
            // with no department or duty. With a proxy, the proxy becomes the approver, the
            // delegator is kept as FirstApproverID and SupplyFlag is set.
            if (e.WfNode.IsPositionApp)
            {
                ar.ApproverID = e.WfNode.AppPostIDList;
                appUserName = e.WfNode.AppPostNameList;
                ar.ApproverName = appUserName;
                ar.ApproveDepartment = string.Empty;
                ar.AppMootDuty = string.Empty;
            }
            else  //代理
            {
                if (e.DictBusinessProxy.ContainsKey(e.ApproverIDList))
                {
                    // 代理的记录是第一审批人的ID
                    ar.FirstApproverID = e.ApproverIDList;
                    // 审批人编号变为代理人
                    ar.ApproverID =
                        e.DictBusinessProxy[e.ApproverIDList];
                    appUserName = empDAO.GetEmpNameByIdList(ar.ApproverID).Tables[0].Rows[0]["姓名"].
                            ToString();
                    ar.ApproverName = appUserName;
                    ar.ApproveDepartment =
                        new DepartmentDAO().GetDepartmentName(
                            dsEmpInfo.Tables[0].Select("员工编号='" + e.DictBusinessProxy[e.ApproverIDList] + "'")[
                                0]["部门编号"].ToString());
                    ar.AppMootDuty =
                        empDAO.GetDutyByUserId(
                            e.DictBusinessProxy[e.ApproverIDList]);
                    ar.SupplyFlag = true;
                }
                else
                {
                    //如果审批人的所有信息不存在，说明这个审批人已经被删除
                    if (dsEmpInfo.IsEmptyRows())
                    {
                        throw new EmCustomException("没有找到允许参与审批的审批人！");
                    }
                    ar.ApproverID = e.ApproverIDList;
                    appUserName = empDAO.GetEmpNameByIdList(ar.ApproverID).Tables[0].Rows[0]["姓名"].
                        ToString();
                    ar.ApproverName = appUserName;
                    ar.ApproveDepartment =
                        new DepartmentDAO().GetDepartmentName(
                            dsEmpInfo.Tables[0].Select("员工编号='" + e.ApproverIDList + "'")[
                                0]["部门编号"].
                                ToString());
                    ar.AppMootDuty = empDAO.GetDutyByUserId(e.ApproverIDList);
                }
            }
            ar.FlowStepState = "待处理";

            // A positive limit sets a deadline that many hours ahead, so 48 gives now plus 48
            // hours, and keeps the limit in appDataTime for the reminder text.
            if (e.WfNode.AppDataTime > 0)
            {
                appDataTime = e.WfNode.AppDataTime;
                ar.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(e.WfNode.AppDataTime));
                ar.AppMootTimeLimit = e.WfNode.AppDataTime;
            }

            if (e.WfNode.IsPositionApp && e.WfNode.ApprovePattern == "审批")
            {
                ar.IsPositionApp = true;
            }

            //更正当前审批记录对应的工作流实例信息
            string workFlowInsID;
            // The instance is created or updated before the insert, so the record carries its
            // instance ID. ModifyAppInstance uses appUserName, which the branches above have just
            // set.
            ModifyAppInstance(DSApp, e, submitTime, out workFlowInsID);
            //写入当前审批人对应的工作流实例编号
            ar.WFInstanceID = workFlowInsID;
            //在150小时制下需要重新确定审批小时起始点
            ar.ResetWorkHoursElapseBegin();
            new ApproveRecordDAO().InsertAppMoot(ar);

            // For contract approval on a first-reviewer node, the approver list is written out as
            // first reviewer. The module stage is then set from the node's period.
            if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.合同审批
                && e.WfNode.IsFirstAppUser)
            {
                ModifyFirstAppUser(e.ApproverIDList);
            }
            UpdateBusinessStatus(e.WfNode.AppPeriod);

            if (eventInCreatApproveRecord != null)
            { eventInCreatApproveRecord(e); }
        }

        private void onAfterCreatApproveRecord(CreatAppRecordEventArgs e)
        {
            //分配提醒给相应的审批人员
            string appInfo = "";
            // Reminders are queued and then passed to UpdateRemind only after the record has been
            // inserted.
            if (appDataTime != 0)
            {
                appInfo += ",审批时限为(" + appDataTime + "小时)";
            }
            AddRemindForAppMoot("审批会签提醒", "请您审批" + appInfo, e);
            UpdateRemind();

            // Step 2 moves the running stage to InApprove, and only when a state column is
            // configured.
            if (e.WfNode.WorkFlowNodeID == 2 && !string.IsNullOrEmpty(showAppStateField))
            {
                UpdateWFRunningStageVal(WFRunningStage.InApprove);
            }

            if (eventAfterCreatApproveRecord != null)
            { eventAfterCreatApproveRecord(e); }
        }

        //执行审批意见
        private void onBeforeExecuteApprove(ExecuteApproveEventArgs e)
        {
            if (eventBeforeExecuteApprove != null)
            { eventBeforeExecuteApprove(e); }
        }

        /// <summary>
        /// The active step's pending record is found by approver or by original approver, so a
        /// proxied record matches whether the proxy or the delegator acts. No match throws with the
        /// step and employee in the message.
        /// </summary>
        private void onExecuteApprove(ExecuteApproveEventArgs e)
        {
            //以审批人编号或最初审批人编号来定位
            DataRow[] appRows =
                DSApp.Tables[0].Select("流程步骤编号=" +
                    ActiveNode.WorkFlowNodeID +
                    " AND (审批人编号='" + e.AppEmpID +
                    "' OR 最初审批人编号='" + e.AppEmpID +
                    "') AND 流程步骤状态='待处理'");
            if (appRows.Length < 1)
            {
                throw new Exception("未找到审批记录数据，流程步骤编号 ：" + ActiveNode.WorkFlowNodeID +
                                    "审批人编号 or 最初审批人编号:" + e.AppEmpID);
            }
            DataRow thisActiveNodeEmp = appRows[0];
            DataSet dsEmp = new EmployeeDAO().RetrieveEmpInfoViewByIdList(
                e.AppEmpID);
            if (dsEmp.Tables[0].Rows.Count < 1)
            {
                throw new Exception("未找到审批人姓名，查询语句为 IN   ：" + e.AppEmpID);
            }
            appUserName = dsEmp.Tables[0].Rows[0]["姓名"].ToString();
            appPostName = dsEmp.Tables[0].Rows[0]["部门名称"].ToString();

            // The record is rebuilt from the row, then takes the actor's name, department and
            // duty, the result, the opinion and the attachment; a null attachment becomes an empty
            // array.
            var ar = new ApproveRecord(thisActiveNodeEmp);
            ar.ApproverID = e.AppEmpID;
            ar.ApproverName = appUserName;
            ar.ApproveDepartment = appPostName;

            ar.AppMootDuty = dsEmp.Tables[0].Rows[0].EMGet<string>("职务");
            ar.AppResult = e.ApproveResult;
            ar.MindOfApprover = e.Mind;
            ar.AnnexName = e.annexName;
            ar.ApproveAttachDoc = e.annex == null ? new byte[] { } : e.annex;
            ar.ApproveTime = DateTime.Now;
            if (DSApp.Tables[0].Columns.Contains("审签结论"))
            {
                ar.AppMootVerdict = e.AppText;
            }
            // The result decides the state: "同意" gives "已处理", "修改" gives "修改挂起" with an optional
            // edit deadline, and "不同意" gives "完成". Any other text keeps the state read from the
            // row.
            switch (e.ApproveResult)
            {
                case "同意":
                    ar.FlowStepState = "已处理";
                    break;
                case "修改":
                    ar.FlowStepState = "修改挂起";
                    //修改审签环节流程状态
                    if (e.modifyLimit > 0)
                    {
                        ar.EditDeadline = DateTime.Now.AddHours(Convert.ToDouble(e.modifyLimit));
                        ar.EditTimeLimit = e.modifyLimit;
                    }
                    // For "修改", the remind engine runs with Approve_Process, before the record
                    // update below.
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load("DBConfig.xml");
                    string enabled = XmlOperator.GetInnerText(xmlDoc, "EnableRemindEngine");
                    bool EnableRemindEngine = !string.IsNullOrEmpty(enabled) && bool.Parse(enabled);

                    if (EnableRemindEngine)
                    {
                        new RemindEngine().Execute(this.workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Approve_Process, workFlowSign.UserId, workFlowSign.KeyFieldValue);
                    }
                    break;
                case "不同意":
                    ar.FlowStepState = "完成";
                    break;
                default:
                    break;
            }
            ar.UpdateElapsedWorkHours();
            // The row is refreshed only after the database reports success, and a failure throws.
            // AcceptChanges then marks all of DSApp's rows unchanged, so a later adapter save does
            // not write them again.
            if (new ApproveRecordDAO().UpdateAppMoot(ar))
            {
                ar.CopyToDataRow(thisActiveNodeEmp);
            }
            else
            {
                throw new Exception("更新审批记录出现异常");
            }
            DSApp.Tables[0].AcceptChanges();

            if (eventInExecuteApprove != null)
            { eventInExecuteApprove(e); }
        }

        private void onAfterExecuteApprove(ExecuteApproveEventArgs e)
        {
            // Reads the record from e.dataSetApp, the dataset taken before execution, because
            // DSApp's row may no longer be "待处理". For a position approval all reminders of the
            // record are removed; otherwise only the actor's.
            DataRow thisActiveNodeEmp =
                e.dataSetApp.Tables[0].Select("流程步骤编号=" +
                                              ActiveNode.WorkFlowNodeID +
                                              " AND 流程步骤状态='待处理'")[0];
            //获得审批记录编号
            string appRecordID = thisActiveNodeEmp["编号"].ToString();
            //取消自己的提醒
            if (ActiveNode.IsPositionApp)
            {
                RemovePositionRemind(appRecordID);
            }
            else
            {
                RemoveRemind(appRecordID, e.AppEmpID);
            }

            //代理
            if (thisActiveNodeEmp.EMGet<bool>("审批人代理标志"))
            {
                // GetSupplyPersons gives [proxy, principal]. If the actor is not the first entry,
                // that entry's reminder is removed and the second entry gets a share; if the actor
                // is the first entry, the roles swap.
                var supplyPersons = GetSupplyPersons(thisActiveNodeEmp.EMGet<int>("功能编号"), e.AppEmpID);
                //取消提醒，如果审批人是代理人，则删除责任人的提醒，否则删除代理人的提醒
                if (supplyPersons[0].EMToString() != e.AppEmpID)
                {
                    RemoveRemind(appRecordID, supplyPersons[0].EMToString());
                    //增加共享（审批人是代理人，则授予责任人（被代理人）共享）
                    AddShareInfo(supplyPersons[1].EMToString());
                }
                else
                {
                    RemoveRemind(appRecordID, supplyPersons[1].ToString());
                    //增加共享（审批人是责任人，则授予代理人共享）
                    AddShareInfo(supplyPersons[0].ToString());
                }
            }
            else
            {
                //增加共享
                AddShareInfo(e.AppEmpID);
            }

            //根据系统设置来判断是否发送回复提醒
            bool isAppRemindBefore = false;
            isAppRemindBefore = GetSysIsAppRemindBefore();
            // Agreement may finish or advance the flow. Modification marks the node "修改挂起" and
            // notifies the principal. Disagreement finishes the flow at once, saves the report and
            // reports "终审不同意".
            switch (e.ApproveResult)
            {
                case "同意":
                    ZhiHuiGangWuRemind(e,appRecordID);
                    AfterExecAppNodeAgree(e, appRecordID, isAppRemindBefore
                        );
                    break;
                case "修改":
                    ActiveNode.StateAftAppMoot = "修改挂起";
                    //发送修改通知
                    if (!isAppRemindBefore)
                    {
                        AddRemindForAllAttach("审批会签回复",e.ApproveResult, appRecordID , e.AppEmpID, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                    }
                    //增加对流程发起人的回复提示
                    AddRemind("审批会签回复", e.ApproveResult, workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                    break;
                case "不同意":
                    //剩下的全部发送提醒
                    AddRemindForAllAttach("审批会签完成", "审批会签流程已经全部完毕", appRecordID, workFlowSign.Principal, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                    FinishWorkFlow();
                    AddRemind("审批会签完成", "审批会签流程已经全部完毕", workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                    modifyWFInstance(e);
                    SaveAppResultReport();

                    //本操作导致当前环节终止
                    ActiveNode.StateAftAppMoot = "完成";
                    exectueResultApp = "终审不同意";
                    break;
                default:
                    break;
            }
            UpdateRemind();

            //清除本审批记录的审批封锁状态
            new ApproveLockDAO().DeleteLockRecord(appRecordID,
                                                           "执行审签");
            // Runs last, after the record lock is cleared, and may blank the employee XML produced
            // for the next node.
            AgentSubmitNextNode(e);
            if (eventAfterExecuteApprove != null)
            { eventAfterExecuteApprove(e); }
        }

        /// <summary>
        /// 向指定岗位的员工进行知会
        /// </summary>
        /// <param name="e"></param>
        /// <param name="appRecordID"></param>
        private void ZhiHuiGangWuRemind(ExecuteApproveEventArgs e, string appRecordID)
        {
            //获取当前流程步骤中知会岗位信息，然后把知会发送到该岗位索引的员工身上
            DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(workFlowTemplateID);
            //获取当前提交节点的知会岗位编号
            DataRow[] drFlowStep = dsFlowStep.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID);
            // Notifies every employee of the step's notify posts except the approver, with a
            // deletable "审批会签知会" reminder titled with the node name plus "节点审签完毕". A step with no
            // notify posts adds nothing.
            if (!string.IsNullOrEmpty(drFlowStep[0]["知会岗位编号"].ToString()))
            {
                var employeeInfo = new EmployeeInfo();
                var employeeArray = employeeInfo.GetEmployeeAccordStation(drFlowStep[0]["知会岗位编号"].ToString());
                string sponsorName = drFlowStep[0]["节点名称"].ToString();
                for (int i = 0; i < employeeArray.Count; i++)
                {
                    if (employeeArray[i].ToString().Trim() != e.AppEmpID)
                    {
                        AddRemind("审批会签知会", sponsorName + "节点审签完毕",
                            employeeArray[i].ToString().Trim(), ApproveRemindSponsor(), e.AppEmpID, true);
                    }
                }
            }
        }

        private void AfterExecAppNodeAgree(ExecuteApproveEventArgs e, string appRecordID, bool isRemindBefore
            )
        {
            //当下一个环节为结束节点 或者 工作流审批人提前通知工作流结束时，工作流结束
            if (ActiveNode.NextNode.NodeType == "结束节点" || workFlowSign.AheadFinishWF)
            {
                // Reaching the end node, or an early finish requested by the sign, ends the flow:
                // final flag, instance closed, principal told "终审同意", attached parties notified
                // only when the system reminds before, report saved and the after-finish
                // procedures run.
                FinishWorkFlow();
                modifyWFInstance(e);
                //发送审批通知
                AddRemind("审批会签回复", "终审" + e.ApproveResult, workFlowSign.Principal, appRecordID, e.AppEmpID,
                                true, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                if (isRemindBefore)
                {
                    AddRemindForAllAttach("审批会签完成", "终审" + e.ApproveResult,
                                          appRecordID, workFlowSign.Principal, ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                }
                SaveAppResultReport();
                //当前环节和以后的环节均设为终止
                ActiveNode.StateAftAppMoot = "完成";
                exectueResultApp = "终审同意";
                var driverTask = new WorkFlowCon();
                driverTask.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.AfterWorkFlowFinish,
                                                   workFlowSign.Gnid, workFlowSign.KeyFieldValue.ToString());
            }
            //如果当前不是强制性的则需要发送提示
            else if (!e.IsStopWF)
            {
                //发送审批原因提醒
                AddRemind("审批会签回复", e.ApproveResult, workFlowSign.Principal, appRecordID, e.AppEmpID, true,
                          ActiveNode.FeedbackSendEmail, ActiveNode.FeedbackMsg);
                // A synchronized next node goes through CreateSameNode, which yields "已处理"; any
                // other goes through TryToCreatWFNode, which yields "完成" only when records were
                // created.
                if (ActiveNode.NextNode.SameToNodeId > 0)
                {
                    ActiveNode.StateAftAppMoot = CreateSameNode(ActiveNode.NextNode, out e.OutXmlEmpInfo)
                                                     ? "完成"
                                                     : "已处理";
                }
                else
                {
                    ActiveNode.StateAftAppMoot = TryToCreatWFNode(ActiveNode.NextNode, out e.OutXmlEmpInfo)
                                                     ? "完成"
                                                     : "已处理";
                }
            }
            else
            {
                ActiveNode.StateAftAppMoot = "已处理";
            }
        }

        /// <summary>
        /// 代办提交：
        /// 提交节点审批结果为“同意”时，若当前节点模板设置了代理提交节点，
        /// 则提醒该节点的审批人提交下一步。
        /// </summary>
        /// <param name="e">审批参数</param>
        private void AgentSubmitNextNode(ExecuteApproveEventArgs e)
        {
            // Acts only after an agreement. Context is refreshed so the last record and its node
            // template are current. When that template names a delegate-submit node, the approver
            // of the first available record at that node is reminded, and OutXmlEmpInfo is
            // emptied, so ExecuteApproveMoot returns no next-approver list.
            if (e.ApproveResult == "同意")
            {
                //检查记录中是否有代办提交人，先获取当前节点运行时的节点模板信息
                Context.Refresh();
                ApproveRecord curApproveRecord = Context.AppRecordCollection.LastApproveRecord();
                if (curApproveRecord != null)
                {
                    WorkFlowNodeTemplate wfNodeTpl = Context.GetWFNodeTpl(curApproveRecord);
                    //如果当前节点模板有代理提交节点，则设置代理提交提醒
                    if (wfNodeTpl != null && wfNodeTpl.DelegateSubmitNodeID != 0)
                    {
                        var availAppRecs = Context.AppRecordCollection.GetAvailableAppRecs();
                        List<ApproveRecord> appRecs = availAppRecs.Where(ar => ar.FlowNodeID == wfNodeTpl.DelegateSubmitNodeID).ToList();
                        if (appRecs.Count > 0)
                        {
                            AddRemind("委托提交提醒", "请您提交下一步"
                            , appRecs[0].ApproverID, curApproveRecord.ID, curApproveRecord.ApproverID, false);
                            UpdateRemind();
                            e.OutXmlEmpInfo = string.Empty;

                        }
                    }
                }
            }
        }

        #region 会签处理

        /// <summary>
        /// 提交会签记录前取得会签人的代理人
        /// </summary>
        /// <param name="e"></param>
        private void onBeforeCreatMootRecord(CreatAppRecordEventArgs e)
        {
            //获得所有会签人的代理人
            DataSet ds = new OperationProxyDetailDAO().GetDataSetByPrincipalList(
                           e.ApproverIDList, workFlowSign.Gnid);
            // Countersign approvers arrive as a comma list. Each approver with a delegation row
            // matched on 责任人 gets that first proxy in DictBusinessProxy; the others are left out
            // and are used directly by the create step.
            string[] approverArray = e.ApproverIDList.Split(',');
            string proxyApproverList = string.Empty;
            string proxyApproverNameList = string.Empty;
            //如果审批节点是会签节点，则要找到对应的所有会签人的代理人
            for (int i = 0; i < approverArray.Length; i++)
            {
                DataRow[] proxyApproveRows = ds.Tables[0].Select("责任人='" + approverArray[i] + "'");
                if (proxyApproveRows.Length > 0)
                {
                    e.DictBusinessProxy.Add(approverArray[i], proxyApproveRows[0]["代理人编号"].ToString());
                }
            }

            if (eventBeforeCreatMootRecord != null)
            { eventBeforeCreatMootRecord(e); }
        }

        private void onCreatMootRecord(CreatAppRecordEventArgs e)
        {
            DataSet dsEmpInfo = new EmployeeDAO().GetEmpInfoByIdList(e.ApproverIDList);
            DataSet newMootNodeData = GetDeepCopy(DSApp);
            // The flow number base is the current record count, and each new record takes the next
            // one. With five records and posts "P1,P2,P3", the records get 本次流程序号 6, 7 and 8 and
            // Num 1, 2 and 3, all with one group number and one instance ID.
            int currentAppFlowNum = newMootNodeData.Tables[0].Rows.Count;
            newMootNodeData.Tables[0].Rows.Clear();
            DateTime submitTime = DateTime.Now;
            //获得名称列表
            string workFlowInsID = "";
            // appUserName collects the approvers' names, comma-separated, before ModifyAppInstance
            // copies it into the instance as the current approver names.
            appUserName = string.Empty;
            for (int iEmppCount = 0; iEmppCount < dsEmpInfo.Tables[0].Rows.Count; iEmppCount++)
            {
                if (iEmppCount > 0)
                    appUserName += ",";
                appUserName += dsEmpInfo.Tables[0].Rows[iEmppCount].EMGet<string>("姓名");
            }
            ModifyAppInstance(DSApp, e, submitTime, out workFlowInsID);
            //取得审批组编号
            int mootGroupNum = GetMootGroupNum();
            //建立审批记录
            var appRecordDAO = new ApproveRecordDAO();
            int mootCount = 0;
            //记录不在循环内保存，只向结果里添加，循环结束后一并保存
            var newMootApp = new List<ApproveRecord>();
            foreach (string postId in e.WfNode.AppPostIDList.Split(','))
            {
                var ar = new ApproveRecord();
                ar.ID = e.DictPostAppID[postId];
                ar.WorkFlowTemplateID = workFlowTemplateID;
                ar.FlowNodeID = e.WfNode.WorkFlowNodeID;
                ar.FlowType = workFlowType;
                ar.NodeType = e.WfNode.NodeType;
                ar.SourceID = workFlowSign.KeyFieldValue;
                ar.SourceType = DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
                ar.Gnid = workFlowSign.Gnid;
                ar.LanucherID = workFlowSign.Principal;
                ar.SubmitPurpose = e.WfNode.ApprovePattern;
                ar.SubmitTime = submitTime;
                ar.AppResult = "未处理";
                ar.Num = mootCount + 1;
                ar.CurrentFlowNum = currentAppFlowNum + 1; //本次流程序号

                ar.PostID = postId;//岗位编号
                ar.MootGroupNum = mootGroupNum;
                ar.Description = e.WfNode.AppExpline == string.Empty
                                     ? e.WfNode.NodeName
                                     : e.WfNode.AppExpline;
                if (RemindContent != string.Empty)
                    ar.SubjectOfSource = RemindContent;
                string approverId = e.DictPostEmp[postId];

                // Per post, a proxied employee becomes FirstApproverID and the proxy becomes the
                // approver. A post being consulted starts as "等待征询意见" instead of "待处理", and
                // ExpressMind sets it back to "待处理" when the chain ends.
                if (e.DictBusinessProxy.ContainsKey(e.DictPostEmp[postId]))
                {
                    //如果业务代理在会签人中存在，则做下面的工作
                    ar.FirstApproverID = e.DictPostEmp[postId];
                    ar.ApproverID =
                        e.DictBusinessProxy[e.DictPostEmp[postId]];
                    ar.ApproverName = new EmployeeDAO().GetEmpNameByIdList(ar.ApproverID).Tables[0].Rows[0]["姓名"].ToString();
                    ar.ApproveDepartment =
                        new DepartmentDAO().GetDepartmentNameByUID(
                            e.DictBusinessProxy[e.DictPostEmp[postId]]);
                    ar.AppMootDuty = new EmployeeDAO().GetDutyByUserId(e.DictBusinessProxy[e.DictPostEmp[postId]]);
                    ar.SupplyFlag = true;
                }
                else
                {
                    ar.ApproverID = e.DictPostEmp[postId];
                    ar.ApproverName = dsEmpInfo.Tables[0].Select("员工编号='" + ar.ApproverID + "'")[0]["姓名"].ToString();
                    ar.ApproveDepartment = new DepartmentDAO().GetDepartmentNameByUID(e.DictPostEmp[postId]);
                    ar.AppMootDuty = new EmployeeDAO().GetDutyByUserId(e.DictPostEmp[postId]);
                }
                if (e.DictPost.ContainsKey(postId))
                {
                    ar.FlowStepState = "等待征询意见";
                }
                else
                {
                    ar.FlowStepState = "待处理";
                }
                ar.IsConcurrentApp = e.WfNode.IsConcurrentApp;

                if (e.WfNode.AppDataTime > 0)
                {
                    ar.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(e.WfNode.AppDataTime));
                    ar.AppMootTimeLimit = e.WfNode.AppDataTime;
                }
                //写入对应的工作流实例编号
                ar.WFInstanceID = workFlowInsID;
                ar.ResetWorkHoursElapseBegin();
                newMootApp.Add(ar);
                currentAppFlowNum++;
                mootCount++;
            }

            // All records are inserted in one call after the loop, so an exception while building
            // any of them leaves none inserted.
            appRecordDAO.InsertAppMoot(newMootApp);

            UpdateBusinessStatus(e.WfNode.AppPeriod);
            if (eventInCreatMootRecord != null)
            { eventInCreatMootRecord(e); }
        }

        private void onAfterCreatMootRecord(CreatAppRecordEventArgs e)
        {
            //建立一个征询会签意见书的流程步骤
            WFConsultMind(e);

            // Consult rows are written first, then the first consulted employee of each post and
            // the countersigners are reminded. A 12-hour limit turns the countersign title into
            // "请您会签,会签时限为(12小时)".
            AddRemindForConsultMind("审签征询意见提醒", "请您发表意见", e, false);

            //分配提醒给相应的审批人员
            string appInfo = "";
            if (appDataTime != 0)
            {
                appInfo += ",会签时限为(" + appDataTime + "小时)";
            }
            AddRemindForAppMoot("审批会签提醒", "请您会签" + appInfo, e);
            UpdateRemind();
            DataSet dsMootEmp = new EmployeeDAO().GetEmpInfoByIdList(e.ApproverIDList);
            // With a state column configured, appUserName is extended with "[department]name" for
            // each post's employee, separated by commas.
            if (showAppStateField != "")
            {
                int i = 0;
                foreach (string postId in e.WfNode.AppPostIDList.Split(','))
                {
                    appUserName = appUserName + "[" + new DepartmentDAO().GetDepartmentNameByUID(e.DictPostEmp[postId]) +
                                  "]" +
                                  dsMootEmp.Tables[0].Select("员工编号='" + e.DictPostEmp[postId] + "'")[0]["姓名"].
                                      ToString();
                    if (i != e.ApproverIDList.Split(',').Length - 1)
                        appUserName += ",";
                    i++;
                }
            }

            if (e.WfNode.WorkFlowNodeID == 2 && !string.IsNullOrEmpty(showAppStateField))
            {
                UpdateWFRunningStageVal(WFRunningStage.InApprove);
            }
            if (eventAfterCreatMootRecord != null)
            { eventAfterCreatMootRecord(e); }
        }

        //执行会签意见
        private void onBeforeExecuteMoot(ExecuteApproveEventArgs e)
        {
            if (eventBeforeExecuteMoot != null)
            { eventBeforeExecuteMoot(e); }
        }

        private void onExecuteMoot(ExecuteApproveEventArgs e)
        {
            //以审批人编号为传入的AppEmpID为条件找到要插入数据的记录
            DataRow thisActiveNodeEmp = DSApp.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID
                + " AND (审批人编号='" + e.AppEmpID + "'OR 最初审批人编号 ='" + workFlowSign.UserId
                + "') AND 流程步骤状态 <> '废弃' AND 流程步骤状态 = '待处理'"
                )[0];

            // The active step's pending record is matched by the acting approver, or by the
            // operator as original approver. Unlike approval, every countersign result sets the
            // record and the node's StateAftAppMoot to "已处理", so the after handler works from the
            // result text.
            DataSet dsEmp = new EmployeeDAO().GetEmpInfoByIdList(e.AppEmpID);
            appUserName = dsEmp.Tables[0].Rows[0]["姓名"].ToString();
            appPostName =
                new DepartmentDAO().GetDepartmentName(
                    dsEmp.Tables[0].Select("员工编号='" + e.AppEmpID + "'")[0]["部门编号"].ToString());

            var ar = new ApproveRecord(thisActiveNodeEmp);
            ar.ApproverID = e.AppEmpID;
            ar.ApproverName = appUserName;
            ar.ApproveDepartment = appPostName;
            ar.AppMootDuty = dsEmp.Tables[0].Rows[0]["职务"].ToString();
            ar.AppResult = e.ApproveResult;
            ar.MindOfApprover = e.Mind;
            ar.AnnexName = e.annexName;
            ar.ApproveAttachDoc = e.annex == null ? new byte[] { } : e.annex;
            ar.ApproveTime = DateTime.Now;
            if (DSApp.Tables[0].Columns.Contains("审签结论"))
            {
                ar.AppMootVerdict = e.AppText;
            }
            ar.FlowStepState = "已处理";
            if (e.modifyLimit > 0)
            {
                ar.EditDeadline = DateTime.Now.AddHours(Convert.ToDouble(e.modifyLimit));
                ar.EditTimeLimit = e.modifyLimit;
            }

            //更新审批人信息
            ar.UpdateElapsedWorkHours();
            // The row is refreshed only when the database update succeeds, while AcceptChanges
            // runs either way.
            if (new ApproveRecordDAO().UpdateAppMoot(ar))
            {
                ar.CopyToDataRow(thisActiveNodeEmp);
            }
            DSApp.Tables[0].AcceptChanges();

            ActiveNode.StateAftAppMoot = "已处理";

            if (eventInExecuteMoot != null)
            { eventInExecuteMoot(e); }
        }

        private void onAfterExecuteMoot(ExecuteApproveEventArgs e)
        {
            // Selects the actor's non-abandoned record of the active step directly from DSApp,
            // which the execute handler has already updated.
            DataRow thisActiveNodeEmp =
                DSApp.Tables[0].Select("流程步骤编号=" +
                                       ActiveNode.WorkFlowNodeID +
                                       " AND 审批人编号='" + e.AppEmpID +
                                       "' AND 流程步骤状态<>'废弃'")[0];
            //获得审批记录编号
            string appRecordID = thisActiveNodeEmp["编号"].ToString();

            RemoveRemind(appRecordID, e.AppEmpID);

            //代理审批
            if (thisActiveNodeEmp.EMGet<bool>("审批人代理标志"))
            {
                var supplyPersons = GetSupplyPersons(thisActiveNodeEmp.EMGet<int>("功能编号"), e.AppEmpID);
                if (supplyPersons.Count > 0)
                {
                    if (supplyPersons[0].ToString() != e.AppEmpID)
                    {
                        RemoveRemind(appRecordID, supplyPersons[0].EMToString());
                        //增加共享（审批人是代理人，则授予责任人（被代理人）共享）
                        AddShareInfo(supplyPersons[1].ToString());
                    }
                    else
                    {
                        RemoveRemind(appRecordID, supplyPersons[1].EMToString());
                        //增加共享（审批人是责任人，则授予代理人共享）
                        AddShareInfo(supplyPersons[0].ToString());
                    }
                }
            }
            else
            {
                //增加共享
                AddShareInfo(e.AppEmpID);
            }

            //根据系统设置来判断是否发送回复提醒
            bool isAppRemindBefore = false;
            isAppRemindBefore = GetSysIsAppRemindBefore();

            if (isAppRemindBefore)
            {
                AddRemindForAllAttach("审批会签回复", e.ApproveResult, appRecordID, e.AppEmpID);
            }

            // True once every non-abandoned record of the step is "已处理", so the actor was the last
            // countersigner to act.
            bool isMooted = false;
            if (DSApp.Tables[0].Select("流程步骤编号=" +
                                       ActiveNode.WorkFlowNodeID +
                                       " AND 流程步骤状态<>'已处理' AND 流程步骤状态<>'废弃'").Length == 0)
            {
                isMooted = true;
            }

            // A non-concurrent node reports each result to the principal and, after the last one,
            // hands off to OutNextActiveNodeEmpInfo to create the following node.
            if (!ActiveNode.IsConcurrentApp)
            {
                AddRemind("审批会签回复", e.ApproveResult,
                          workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail,
                          ActiveNode.FeedbackMsg);
                //如果当前节点是最后一个审批级
                if (isMooted)
                {
                    OutNextActiveNodeEmpInfo(DSApp, ActiveNode.WorkFlowNodeID, out e.OutXmlEmpInfo);
                }

            }
            else
            {
                DataRow[] thisStepIDAppRow =
                    DSApp.Tables[0].Select("流程步骤编号=" +
                                           ActiveNode.WorkFlowNodeID +
                                           " And 流程步骤状态<>'废弃'");
                // On a concurrent node, the first "不同意" removes every member's reminder, closes
                // the step as "完成", finishes the flow and saves the report, so the other
                // countersigners can no longer act.
                if (e.ApproveResult == "不同意")
                {
                    foreach (DataRow row in thisStepIDAppRow)
                    {
                        RemoveRemind(row["编号"].ToString(),
                                     row["审批人编号"].ToString());
                    }
                    AddRemind("审批会签回复", e.ApproveResult,
                              workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail,
                              ActiveNode.FeedbackMsg);
                    new ApproveRecordDAO().UpdateFlowStep(
                        thisStepIDAppRow[0]["流程实例编号"].ToString(),
                        ActiveNode.WorkFlowNodeID, "完成");
                    FinishWorkFlow();
                    modifyWFInstance(e);
                    UpdateBusinessStatus(e);
                    DataRow[] selectThisFlowStep = e.dataSetApp.Tables[0].Select(
                        "审批人编号='" + e.AppEmpID + "'");
                    appUserName = selectThisFlowStep[0]["审批人姓名"].ToString();
                    appPostName = selectThisFlowStep[0]["审批部门名称"].ToString();
                    //generate report
                    SaveAppResultReport();
                    ActiveNode.StateAftAppMoot = "完成";
                }
                else if (isMooted)
                {
                    //检查修改环节
                    bool agreedAll = true;
                    foreach (DataRow row in thisStepIDAppRow)
                    {
                        if (row["审批结果"].ToString() == "修改")
                        {
                            string empId = row["审批人编号"].ToString();
                            agreedAll = false;
                            break;
                        }
                    }
                    AddRemind("审批会签回复", e.ApproveResult,
                              workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail,
                              ActiveNode.FeedbackMsg);
                    // After the last concurrent result, any "修改" suspends the whole step as
                    // "修改挂起"; if all agreed, the next node is created.
                    if (!agreedAll)
                    {
                        new ApproveRecordDAO().UpdateFlowStep(
                            thisStepIDAppRow[0]["流程实例编号"].ToString(),
                            ActiveNode.WorkFlowNodeID, "修改挂起");
                    }
                    else
                    {
                        AddRemindForAllAttach("审批会签回复", e.ApproveResult,
                                              appRecordID, e.AppEmpID);
                        ActiveNode.StateAftAppMoot = TryToCreatWFNode(ActiveNode.NextNode, out e.OutXmlEmpInfo)
                                                         ? "完成"
                                                         : "已处理";
                    }
                }
                else
                {
                    AddRemind("审批会签回复", e.ApproveResult,
                              workFlowSign.Principal, appRecordID, e.AppEmpID, true, ActiveNode.FeedbackSendEmail,
                              ActiveNode.FeedbackMsg);
                }
            }

            UpdateRemind();
            //清除本审批记录的审批封锁状态
            new ApproveLockDAO().DeleteLockRecord(appRecordID,
                                                           "执行审签");

            if (eventAfterExecuteMoot != null)
            { eventAfterExecuteMoot(e); }
        }

        /// <summary>
        /// 获得指定节点的下一个节点
        /// </summary>
        /// <param name="activeNode"></param>
        public WorkFlowNode GetActiveNextNode(WorkFlowNode activeNode)
        {
            // Trace with step 3 and all records agreed: if node 3 requires all to agree and its
            // SameToNodeId is not -1, the scan from i = 3 stops at the first index with -1, say 5,
            // and returns wfNodelist[4].NextNode. Otherwise it returns wfNodelist[2].NextNode. A
            // scan with no -1 entry returns the passed node.
            int curStepId = activeNode.WorkFlowNodeID;
            if (DSApp.Tables[0].Select("流程步骤编号=" + curStepId + " AND 审批结果<>'同意' AND 流程步骤状态<>'废弃'").Length == 0)
            {
                //跳过当前节点以后的连续的会签节点和审批节点
                if (wfNodelist[curStepId].ExeCondition == EnumNodeExeCondition.AllNodsIsAgree && wfNodelist[curStepId].SameToNodeId != -1)
                {
                    for (int i = curStepId; i < wfNodelist.NodeCount; i++)
                    {
                        if (wfNodelist[i].SameToNodeId == -1)
                        {
                            activeNode = wfNodelist[i - 1].NextNode;
                            break;
                        }
                    }
                }
                else
                {
                    activeNode = wfNodelist[curStepId - 1].NextNode;
                }
            }
            else if (wfNodelist[curStepId].SameToNodeId < 0)
            {
                activeNode = wfNodelist[curStepId - 1].NextNode;
            }
            else
            {
                activeNode = ActiveNode.NextNode;
            }
            return activeNode;
        }

        /// <summary>
        /// 获得指定节点的下一个节点的审批人列表信息
        /// </summary>
        /// <param name="dsApp">工作流审批记录集</param>
        /// <param name="CurrentStepId">当前步骤编号</param>
        /// <param name="OutXmlEmpInfo">输出审批人基本信息XML</param>
        public void OutNextActiveNodeEmpInfo(DataSet dsApp, int CurrentStepId, out string OutXmlEmpInfo)
        {
            // Same branching as GetActiveNextNode, but it creates the chosen node instead of
            // returning it, and records on ActiveNode whether creation happened. A OneNodeAgree
            // step with a sync link goes through CreateSameNode. A scan that finds no -1 entry
            // creates nothing and leaves the XML empty.
            string outXmlEmpInfo = "";
            //跳过当前节点以后的连续的会签节点和审批节点

            if (dsApp.Tables[0].Select("流程步骤编号=" + CurrentStepId + " AND 审批结果<>'同意' AND 流程步骤状态<>'废弃'").Length == 0)
            {
                if (wfNodelist[CurrentStepId].ExeCondition == EnumNodeExeCondition.AllNodsIsAgree && wfNodelist[CurrentStepId].SameToNodeId != -1)
                {
                    for (int i = CurrentStepId; i < wfNodelist.NodeCount; i++)
                    {
                        if (wfNodelist[i].SameToNodeId == -1)
                        {
                            ActiveNode.StateAftAppMoot =
                                TryToCreatWFNode(wfNodelist[i - 1].NextNode, out outXmlEmpInfo)
                                    ? "完成"
                                    : "已处理";
                            break;
                        }
                    }
                }
                else if (wfNodelist[CurrentStepId].ExeCondition == EnumNodeExeCondition.OneNodeAgree && wfNodelist[CurrentStepId].SameToNodeId != -1)
                {
                    ActiveNode.StateAftAppMoot = CreateSameNode(wfNodelist[CurrentStepId - 1].NextNode, out outXmlEmpInfo) ? "完成" : "已处理";
                }
                else
                {
                    ActiveNode.StateAftAppMoot =
                        TryToCreatWFNode(wfNodelist[CurrentStepId - 1].NextNode, out outXmlEmpInfo)
                            ? "完成"
                            : "已处理";
                }
            }
            else if (wfNodelist[CurrentStepId].SameToNodeId < 0)
            {
                ActiveNode.StateAftAppMoot =
                    TryToCreatWFNode(wfNodelist[CurrentStepId - 1].NextNode, out outXmlEmpInfo)
                        ? "完成"
                        : "已处理";
            }
            else
            {
                int sameToId = wfNodelist[CurrentStepId].SameToNodeId;
                ActiveNode.StateAftAppMoot = CreateSameNode(ActiveNode.NextNode, out outXmlEmpInfo)
                    ? "完成"
                    : "已处理";
            }
            OutXmlEmpInfo = outXmlEmpInfo;
        }

        /// <summary>
        /// 根据模块指引自动填充模块
        /// </summary>
        private void UpdateModuleDetail()
        {
            //如果存在模块指引的数据自动填充
            string parm = string.Format("<dataset><GNID>{0}</GNID><KeyFieldVal>{1}</KeyFieldVal></dataset>",
                workFlowSign.Gnid, workFlowSign.KeyFieldValue);

            //自动填充，出现异常不影响当前的业务
            try
            {
                //流程审批通过，实现当前模块对符合审批通过的流程情况的字段自动填充
                new BetweenModulesAutoFillData.AutoFillDataBetweenModules().FillData(parm);
            }
            catch (Exception ex)
            {
                // Auto-fill failures are logged and swallowed, so passing the flow does not depend
                // on the fill.
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }

        /// <summary>
        /// 建立会签环节的征询意见记录
        /// </summary>
        /// <param name="e"></param>
        private void WFConsultMind(CreatAppRecordEventArgs e)
        {
            // Builds a consult chain per post. For list "Q,R" under post P, row 1 has Q's employee
            // speaking and R's asking; row 2 has R's employee speaking and P's own employee
            // asking. Each finished row thus hands over to its asker. Only row 1 starts "待处理", the
            // rest "未处理". Names come from EmpService, and rows are saved at once.
            DataSet draft = new ConsultMindDAO().GetSchema(); //ds

            foreach (string postId in e.DictPost.Keys)
            {
                string[] postIdList = e.DictPost[postId].Split(',');
                for (int k = 0; k < postIdList.Length; k++)
                {
                    DataRow align = draft.Tables[0].NewRow();
                    align["编号"] = "{" + Guid.NewGuid().ToString() + "}";
                    align["内部流程序号"] = k + 1;
                    align["功能编号"] = workFlowSign.Gnid;
                    align["来源编号"] = workFlowSign.KeyFieldValue;
                    align["审批记录编号"] = e.DictPostAppID[postId];
                    if (k == (postIdList.Length - 1))
                    {
                        align["征询人编号"] = e.DictPostEmp[postId];
                        align["发表人编号"] = e.DictPostEmp[postIdList[k]];
                        align["发表人姓名"] = EmpService.GetEmpNameById(e.DictPostEmp[postIdList[k]]);
                    }
                    else
                    {
                        align["征询人编号"] = e.DictPostEmp[postIdList[k + 1]];
                        align["发表人编号"] = e.DictPostEmp[postIdList[k]];
                        align["发表人姓名"] = EmpService.GetEmpNameById(e.DictPostEmp[postIdList[k]]);
                    }
                    align["意见内容"] = "未处理";
                    align["流程步骤状态"] = (k == 0) ? "待处理" : "未处理";

                    draft.Tables[0].Rows.Add(align);
                }
            }
            var dataSetStorage = new DataSetStorage();
            dataSetStorage.UpdateDataSetToDBNonTra(draft);
        }

        /// <summary>
        /// 在提交审批后更改业务数据的审批状态标志
        /// </summary>
        /// <param name="appPeriodName"></param>
        private void UpdateBusinessStatus(string appPeriodName)
        {
            // Writes the given stage name into the contract monitor module for the business key.
            // The deletion paths pass an empty string to clear it. Failures are rethrown with the
            // full inner text.
            IModifyOutFuncInfo settlementModifer = new ModifyContractMonitorInfo();
            new EMContractRunWatchTableDispose.ContractRunWatchTableDispose();
            try
            {
                string checkModuleString = "<dataset><table>合同草案运行阶段</table></dataset>";
                string modifyDataModuleString = "<dataset><合同草案运行阶段>" + appPeriodName + "</合同草案运行阶段></dataset>";
                settlementModifer.ModifyOutFuncInfo("合同草案编号", workFlowSign.KeyFieldValue, checkModuleString, modifyDataModuleString);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private void UpdateBusinessStatus(ExecuteApproveEventArgs e)
        {
            //更改业务标准表的审签标志 
            IModifyOutFuncInfo settlementModifer = new ModifyContractMonitorInfo();
            try
            {
                string appPeriod_name;
                // "签批阶段" is written when the next node is the end node, the node has no period, or
                // the result is "同意". A "不同意" on a node with a period writes that period.
                if (ActiveNode.NextNode.NodeType == "结束节点" || ActiveNode.AppPeriod == "" || e.ApproveResult == "同意")
                {
                    appPeriod_name = "签批阶段";
                }
                else
                {
                    appPeriod_name = ActiveNode.AppPeriod;
                }
                string checkModuleString = "<dataset><table>合同草案运行阶段</table></dataset>";
                string modifyDataModuleString = "<dataset><合同草案运行阶段>" + appPeriod_name + "</合同草案运行阶段></dataset>";
                settlementModifer.ModifyOutFuncInfo("合同草案编号", workFlowSign.KeyFieldValue, checkModuleString, modifyDataModuleString);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 修改工作流实例信息
        /// </summary>
        private void modifyWFInstance(ExecuteApproveEventArgs e)
        {
            // Closes the instance as "结束" with the approval time, result and approver name from
            // the actor's non-abandoned record of the active step. It is shared with every
            // approver plus the principal.
            DataRow sameRecord = DSApp.Tables[0].Select("流程步骤编号=" + ActiveNode.WorkFlowNodeID +
                " AND 审批人编号='" + e.AppEmpID + "'and 流程步骤状态<>'废弃'")[0];
            new WorkFlowInstanceDAO().UpdateWFInstance(sameRecord["流程实例编号"].ToString(),
                Convert.ToDateTime(sameRecord["审批时间"]), GetShareUsers() + workFlowSign.Principal,
                sameRecord["审批结果"].ToString(), "结束", e.AppEmpID, sameRecord["审批人姓名"].ToString());
        }

        /// <summary>
        /// 获得加入工作流的用户列表
        /// </summary>
        private string GetShareUsers()
        {
            // Returns each record's approver followed by a comma, duplicates included, for example
            // "A,B,A,". Callers append the principal or trim the last comma.
            string shareUserList = "";
            DataTable tempTable = DSApp.Tables[0];
            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                shareUserList = shareUserList + tempTable.Rows[i]["审批人编号"].ToString() + ",";
            }
            return shareUserList;
        }

        /// <summary>
        /// 修改或新增工作流实例信息
        /// </summary>
        /// <param name="dsApp">审批记录</param>
        /// <param name="e">审批事件参数</param>
        /// <param name="subMitTime">审批记录的提交时间</param>
        /// <param name="WFInstanceID">工作流实例编号[传出参数]</param>
        private void ModifyAppInstance(DataSet dsApp, CreatAppRecordEventArgs e, DateTime subMitTime, out string WFInstanceID)
        {
            // If VerifyAppRecordAndInstance returns false, a new instance with a fresh GUID is
            // inserted and shared with the approvers and the principal. Otherwise the first
            // record's instance is moved to the new node and its approvers. Both paths read
            // appUserName, so callers set it first.
            if (!VerifyAppRecordAndInstance(dsApp, workFlowSign))
            {
                var wfInstance = new WorkFlowInstance();
                wfInstance.WorkFlowInstanceID = Guid.NewGuid().ToString();
                wfInstance.WorkFlowID = workFlowTemplateID;
                wfInstance.GNID = workFlowSign.Gnid;
                wfInstance.SourceID = workFlowSign.KeyFieldValue;
                wfInstance.SourceType = DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
                wfInstance.PrincipalID = workFlowSign.Principal;
                wfInstance.ShareUserIDList = e.ApproverIDList + "," + workFlowSign.Principal;
                wfInstance.CurrentNodeID = e.WfNode.WorkFlowNodeID;
                wfInstance.CurrentNodeName = e.WfNode.NodeName;
                wfInstance.CurrentApproverIDList = e.ApproverIDList;
                wfInstance.CurrentApproverNameList = appUserName;
                wfInstance.SubmitTime = subMitTime;
                wfInstance.RunState = "启动";
                wfInstance.SponsorPostID = workFlowSign.PostId;
                new WorkFlowInstanceDAO().InsertWFInstance(wfInstance);
                WFInstanceID = wfInstance.WorkFlowInstanceID;
            }
            else
            {
                //更正当前审批记录对应的工作流实例信息
                string shareUserList = GetShareUsers() + e.ApproverIDList + "," + workFlowSign.Principal;
                WFInstanceID = dsApp.Tables[0].Rows[0]["流程实例编号"].ToString();
                new WorkFlowInstanceDAO().UpdateWFInstance(WFInstanceID, e.WfNode.WorkFlowNodeID,
                                            e.WfNode.NodeName, e.ApproverIDList, appUserName, shareUserList,
                                            "", "启动");
            }

        }

        /// <summary>
        /// 获得代理授权人
        /// </summary>
        /// <param name="gnID">所执行的功能编号</param>
        /// <param name="appUserID">审批人编号</param>
        /// <returns></returns>
        private ArrayList GetSupplyPersons(int gnID, string appUserID)
        {
            // Returns [proxy, principal] from the first matching delegation row, or an empty list
            // when there is none.
            DataSet ds = new OperationProxyDetailDAO().GetDataSetSupplyPerson(appUserID, gnID);
            ArrayList retParams = new ArrayList();
            if (ds.Tables[0].Rows.Count > 0)
            {
                retParams.Add(ds.Tables[0].Rows[0]["代理人编号"].ToString());
                retParams.Add(ds.Tables[0].Rows[0]["责任人"].ToString());
            }
            return retParams;
        }

        #endregion

        #endregion

        #endregion
    }
}
