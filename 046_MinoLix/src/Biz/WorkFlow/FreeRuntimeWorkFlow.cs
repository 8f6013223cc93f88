/*
 * Runs a free-form approval workflow for one business record, in which each step's approvers are
 * chosen at run time rather than taken from a fixed route. The step rows live in DSApp, loaded
 * from the approve-record table. The creation methods (CreatWFNode) and the execution method
 * (ExecuteApproveMoot) each fire a Before/In/After event chain, and InitEvent wires those events
 * to the private handlers lower down. The In handlers write approve records and the
 * workflow-instance row. The After handlers send and clear reminders, update the running stage and
 * can end the whole flow through FinishWorkFlow. Hang, renew, delete and refuse operations edit
 * the same DSApp rows and then keep the instance row and reminders in step with them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml ;
using MinoLix.Biz.RemindBuilder ;
using MinoLix.DA;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Common.EmException;
using MinoLix.DA.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.Remind;
using NLog;

namespace MinoLix.Biz.WorkFlow
{
    #region 自由工作流类
    /// <summary>
    /// 自由工作流类
    /// </summary>
    public class FreeRuntimeWorkFlow : AbsRuntimeWorkFlow 
    {
        #region 局部属性
        /// <summary>
        /// Node list built from the approve-record dataset. CreatWFNode appends countersign nodes
        /// to its NodeList, and GetActiveNode resolves rows to nodes through it.
        /// </summary>
        FreeWorkFlowNodeList wfNodelist;
        /// <summary>
        /// The node that the current user acts on. Only the viewing constructor assigns it, through
        /// GetActiveNode, so after the other constructor it stays null. Methods that read its ID or
        /// SubmitPurpose then throw NullReferenceException.
        /// </summary>
        FreeWorkFlowNode activeNode = null;

        public FreeWorkFlowNodeList WfNodelist
        {
            get
            {
                return wfNodelist;
            }
            set
            {
                wfNodelist = value;
            }
        }
        //职员静态信息
        System.Data.DataSet emplViewInfo;
        /// <summary>
        /// Employee view rows keyed by 员工编号. initEmplInfo also fills this before countersign
        /// records are built, and GetEmplinfoAccordID and AfterCreatMootRecord look approvers up in
        /// it.
        /// </summary>
        public DataSet EmplViewInfo
        {
            set { emplViewInfo = value; }
        }
        //工作流执行结果
        private string exectueResultApp = string.Empty;
        /// <summary>
        /// ExecuteApproveMoot hands this value back as finalResult. Within this class it is only
        /// assigned through this setter, so callers get whatever was last set here, or an empty
        /// string.
        /// </summary>
        public string ExectueResultApp
        {
            get { return exectueResultApp; }
            set { exectueResultApp = value; }
        }
        /// <summary>
        /// 显示审批状态的字段名称
        /// </summary>
        private string showAppStateField ;

        /// <summary>
        /// 开始工作流记录起草时间字段
        /// </summary>
        private string beginWFDTField ;

        /// <summary>
        /// 结束工作流记录终审时间字段
        /// </summary>
        private string endWFDTField ;
        #endregion
        #region 初始化

        #region 开始/结束节点属性初始化
        FreeWorkFlowNode startNode = new FreeWorkFlowNode();
        FreeWorkFlowNode endNode = new FreeWorkFlowNode();

        /// <summary>
        /// 开始节点
        /// </summary>
        public FreeWorkFlowNode StartNode
        {
            get { return startNode; }
            set { startNode = value; }
        }

        /// <summary>
        /// 结束节点
        /// </summary>
        public FreeWorkFlowNode EndNode
        {
            get { return endNode; }
            set { endNode = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 新建初始化
        /// </summary>
        public FreeRuntimeWorkFlow(WorkFlowSign workFlowSign)
        {
            // Constructor for a new or continuing flow. It loads the step rows for the record
            // identified by workFlowSign straight from the database and leaves activeNode unset.
            this.workFlowSign = workFlowSign;
            // DSApp must be filled before wfNodelist, GetCurrentFlowNum and GetShareUsers can
            // work, because they all read its first table.
            DSApp = new ApproveRecordDAO().GetDataSetFromApproveRecord(workFlowSign);
            wfNodelist = new FreeWorkFlowNodeList(DSApp);
            // Reads the first row of DsSysModule for the table and key-field names, so an empty
            // module dataset throws here.
            GNTableName = this.DsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            GNKeyFieldName = this.DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
            WFRemind = new WorkFlowRemind(workFlowSign);
            RemindContent = new RemindBuilder.RemindBuilder().GetRemindInfo(this.DsSysModule, workFlowSign.KeyFieldValue, "");
            // When no remind text can be built for the record, the key field value itself becomes
            // the subject shown in reminders and approve records.
            if (string.IsNullOrEmpty(RemindContent))
            {
                RemindContent = workFlowSign.KeyFieldValue;
            }
            // showAppStateField has to be set before InitEvent runs, because InitEvent copies it
            // into ApproveStateField.
            showAppStateField = GetShowAppStateFieldString(workFlowSign.Gnid);
            
            string[] exceDT = GeWFExecDTFieldString(workFlowSign.Gnid);
            beginWFDTField = exceDT[0];
            endWFDTField = exceDT[1];
            // Subscribes the Before/In/After handlers. The events are raised without null checks,
            // so every constructor must call this before CreatWFNode or ExecuteApproveMoot.
            InitEvent();
            Context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
        }

        /// <summary>
        /// 获取流程记录执行日期字段以及编号
        /// </summary>
        /// <param name="GNID"></param>
        /// <returns></returns>
        private string[] GeWFExecDTFieldString(int GNID)
        {
            // Index 0 holds the submit-time field and index 1 the final-approval-time field. Both
            // stay null when the module has no extended-info row or when the query throws.
            string[] execDtField = new string[2];
            try
            {
                CommonModelDAO cmdObj = new CommonModelDAO();
                DataSet ds = cmdObj.GetModuleExtendInfo(GNID);
                // Only the first row of the extended info is read. A missing dataset or one with
                // zero rows leaves both names null.
                if (!DataSetUtil.IsNullOrEmpty(ds) && !DataSetUtil.IsEmptyRows(ds))
                {
                    DataRow fRow = ds.Tables[0].Rows[0];
                    // A DBNull column becomes an empty string, which is distinct from the null
                    // produced when no row exists.
                    execDtField[0] = fRow["送审时间字段"] == DBNull.Value ? "" : fRow["送审时间字段"].ToString();
                    execDtField[1] = fRow["终审时间字段"] == DBNull.Value ? "" : fRow["终审时间字段"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so construction continues with whatever names
                // were read before the failure.
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
            }

            return execDtField;
        }

        /// <summary>
        /// 获取系统配置表中执行根据完成字段修改审批状态字段，以便于显示正在审批会签、完成等
        /// </summary>
        /// <returns></returns>
        private string GetShowAppStateFieldString(int funID) 
        {
            string returnField = "";
            CommonModelDAO cmdObj = new CommonModelDAO();
            // Takes the state-field name from the first workflow config row, and throws if the
            // config has no rows. An empty value yields "", which AfterCreatMootRecord treats as
            // "no state field".
            string showApproveState = cmdObj.GetSysConfigForWF(funID).Tables[0].Rows[0]["审批状态字段"].ToString();
            if (!string.IsNullOrEmpty(showApproveState)) {
                returnField = showApproveState;
            }          
            return returnField;
        }
        
        /// <summary>
        /// 查看
        /// </summary>
        public FreeRuntimeWorkFlow(WorkFlowSign workFlowSign, DataSet dsApp)
        {
            // Constructor for viewing or acting on existing steps. The caller supplies the step
            // dataset, and the current user's active node is resolved from it.
            this.workFlowSign = workFlowSign;
            // DSApp takes GetDeepCopy of the passed dataset, while wfNodelist below is built from
            // the passed dataset itself.
            DSApp = GetDeepCopy(dsApp);
            wfNodelist = new FreeWorkFlowNodeList(dsApp);
            // GetActiveNode reads DSApp and wfNodelist, so both assignments above must come first.
            activeNode = GetActiveNode();
            GNTableName = this.DsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            GNKeyFieldName = this.DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
            WFRemind = new WorkFlowRemind(workFlowSign);
            showAppStateField = GetShowAppStateFieldString(workFlowSign.Gnid);
            
            string[] exceDT = GeWFExecDTFieldString(workFlowSign.Gnid);
            beginWFDTField = exceDT[0];
            endWFDTField = exceDT[1];
            
            RemindContent = new RemindBuilder.RemindBuilder().GetRemindInfo(this.DsSysModule, workFlowSign.KeyFieldValue, "");
            if (string.IsNullOrEmpty(RemindContent))
            {
                RemindContent = workFlowSign.KeyFieldValue;
            }
            InitEvent();
            Context = new WorkFlowContext(workFlowSign.Gnid ,workFlowSign.KeyFieldValue);
        }

        /// <summary>
        /// 获取提醒内容字段
        /// </summary>
        private string GetRemindString(int funID)
        {
            string returnField = "";
            CommonModelDAO cmdObj = new CommonModelDAO();
            string remindField = cmdObj.GetSysConfigForWF(funID).Tables[0].Rows[0]["提醒内容字段"].ToString();
            if (!string.IsNullOrEmpty(remindField))
            {
                returnField = remindField;
            }
           
            return returnField;
        }
        #endregion

        #endregion

        #region 重写父类方法

        #region 拒绝会签审批
        /// <summary>
        /// 拒绝会签审批
        /// </summary>
        public override void RefuseApprove()
        {
            // Only approval (审批) steps can be refused, so a countersign active node is rejected
            // with an exception.
            if (activeNode.SubmitPurpose == "会签")
            {
                throw new EmCustomException("会签节点不能拒绝审批");
            }
            DataSetStorage storage = new DataSetStorage();
            DataSet dsApp = GetDeepCopy(DSApp);
            //修改工作流节点
            DataRow arRow = dsApp.Tables[0].Select("本次流程序号=" + activeNode.CurrentFlowNum)[0];
            string approveRecordID = arRow["编号"].ToString();
            // The reminder to the initiator has to be sent before the row is deleted, because it
            // reads 审批人编号 from that row.
            AddRemind("审批会签回复", "请重新选择下一步审批人", workFlowSign.Principal, activeNode.ID, arRow["审批人编号"].ToString(), true);
            arRow.Delete();
            // Only the dataset returned by GetDeepCopy is saved, so the deleted row is removed
            // from the database through that copy.
            storage.UpdateDataSetToDBNonTra(dsApp);
            RemoveRemind(approveRecordID, workFlowSign.UserId);
            UpdateRemind();
        }
        #endregion

        #region 创建流程节点
        /// <summary>
        /// 创建流程节点
        /// </summary>
        /// <param name="approverIDList">审批人集合</param>
        /// <param name="appType">审批类型</param>
        /// <param name="note"></param>
        /// <param name="appLimit"></param>
        public void CreatWFNode(string approverIDList, string appType, string note,int appLimit)
        {
            // Both numbers are computed from DSApp before any node is created, so a countersign
            // group takes consecutive flow numbers starting right after the last existing row.
            int currentFlowNum = GetCurrentFlowNum();
            int mootGroupNum = GetMootGroupNum();

            // An appType other than 审批 or 会签 creates nothing.
            if (appType == "审批")
            {
                FreeWorkFlowNode wfNode = new FreeWorkFlowNode();
                wfNode.ID = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
                wfNode.Num = currentFlowNum;
                wfNode.CurrentFlowNum = currentFlowNum;
                wfNode.SubmitPurpose = "审批";
                wfNode.ApproverID = approverIDList;
                wfNode.FlowStepState = "待处理";
                wfNode.NodeType = "中间节点";
                wfNode.Description = note;
                wfNode.AppMootTimeLimit = appLimit;
                CreatAppWFNode(wfNode);
            }
            else if (appType == "会签")
            {
                // One node is created per comma-separated approver. For example, with
                // currentFlowNum 4 and "a,b,c", the nodes get Num 1, 2, 3 and CurrentFlowNum 4, 5,
                // 6, and all share one MootGroupNum.
                string[] approverIDArray = approverIDList.Split(',');
                FreeWorkFlowNode[] wfNodeArray = new FreeWorkFlowNode[approverIDArray.Length];
                for (int i = 0; i < approverIDArray.Length; i++)
                {
                    FreeWorkFlowNode wneNode = new FreeWorkFlowNode();
                    wneNode.ID = "{" + System.Guid.NewGuid().ToString() + "}";
                    wneNode.Num = i + 1;
                    wneNode.CurrentFlowNum = currentFlowNum + i;
                    wneNode.MootGroupNum = mootGroupNum;
                    wneNode.SubmitPurpose = "会签";
                    wneNode.ApproverID = approverIDArray[i];
                    wneNode.FlowStepState = "待处理";
                    wneNode.NodeType = "中间节点";
                    wneNode.Description = note;
                    wneNode.AppMootTimeLimit = appLimit; 
                    // Countersign nodes are added to wfNodelist.NodeList here. The approval branch
                    // does not add its node to that list.
                    wfNodelist.NodeList.Add(wneNode);
                    wfNodeArray[i] = wneNode;
                }
                // Fires the countersign creation chain once for the whole group, so all members
                // share one instance update and one reminder call.
                CreatMootWFNode(wfNodeArray);
            }
        }

        /// <summary>
        /// Overload used when a step is first submitted. It also takes a time limit as text and
        /// extra people to remind.
        /// </summary>
        public void CreatWFNode(string approverIDList, string appType, string note, string timeLimit, string remindPersonList, string remindContext)
        {
            int currentFlowNum = GetCurrentFlowNum();
            int mootGroupNum = GetMootGroupNum();
            // These values are stored before the creation chain runs, because
            // AfterCreatApproveRecord reads them to send the extra reminder. The countersign path
            // does not use them.
            RemindPersonlist = remindPersonList;
            RemindContext = remindContext;
            if (appType == "审批")
            {
                FreeWorkFlowNode wfNode = new FreeWorkFlowNode();
                wfNode.ID = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
                wfNode.Num = currentFlowNum;
                wfNode.CurrentFlowNum = currentFlowNum;
                wfNode.SubmitPurpose = "审批";
                wfNode.ApproverID = approverIDList;
                wfNode.FlowStepState = "待处理";
                wfNode.NodeType = "中间节点";
                wfNode.Description = note;
                // timeLimit must parse as an integer, or Convert throws FormatException. "0"
                // leaves no deadline. For example, "24" sets the deadline to now plus 24 hours and
                // the limit to 24.
                if (Convert.ToInt32(timeLimit) != 0)
                {
                    wfNode.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(timeLimit));
                    wfNode.AppMootTimeLimit = Convert.ToInt32(timeLimit);
                }
                CreatAppWFNode(wfNode);
            }
            else if (appType == "会签")
            {
                string[] approverIDArray = approverIDList.Split(',');
                FreeWorkFlowNode[] wfNodeArray = new FreeWorkFlowNode[approverIDArray.Length];
                for (int i = 0; i < approverIDArray.Length; i++)
                {
                    FreeWorkFlowNode wneNode = new FreeWorkFlowNode();
                    wneNode.ID = "{" + System.Guid.NewGuid().ToString() + "}";
                    wneNode.Num = i + 1;
                    wneNode.CurrentFlowNum = currentFlowNum + i;
                    wneNode.MootGroupNum = mootGroupNum;
                    wneNode.SubmitPurpose = "会签";
                    wneNode.ApproverID = approverIDArray[i];
                    wneNode.FlowStepState = "待处理";
                    wneNode.NodeType = "中间节点";
                    wneNode.Description = note;
                    if (Convert.ToInt32(timeLimit) != 0)
                    {
                        wneNode.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(timeLimit));
                        wneNode.AppMootTimeLimit = Convert.ToInt32(timeLimit);
                    }
                    wfNodelist.NodeList.Add(wneNode);
                    wfNodeArray[i] = wneNode;
                }
                CreatMootWFNode(wfNodeArray);
            }

            // A current flow number of 1 means DSApp had no rows, so this is the first step. The
            // record's submit-time field is stamped and the remind engine may run.
            if (currentFlowNum == 1)//创建时修改自由流程实例数据源表记录是否开始执行流程
            {
                updateSourceDataWFRecordDT(DateTime.Now, beginWFDTField);

                //执行工作流自动提醒任务
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load("DBConfig.xml");
                string isEnableRemindEngine = XmlOperator.GetInnerText(xDoc, "EnableRemindEngine");
                // The engine runs only when DBConfig.xml has an EnableRemindEngine value that
                // bool.Parse accepts as true. Any text other than true or false makes bool.Parse
                // throw.
                if(!string.IsNullOrEmpty(isEnableRemindEngine) && bool.Parse(isEnableRemindEngine))
                new RemindEngine().Execute(workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Remind_Approve, workFlowSign.UserId, workFlowSign.KeyFieldValue);
            }
        }
        #endregion

        #region 执行会签审批
        /// <summary>
        /// 执行会签审批
        /// </summary>
        /// <param name="appResult"></param>
        /// <param name="mind"></param>
        /// <param name="stopWF"></param>
        /// <param name="flowNodeState"></param>
        /// <param name="finalResult"></param>
        public override void ExecuteApproveMoot (string approveResult, string mind, string appText, Byte[] annex, string annexName, int modifyLimit, bool stopWF, out string flowNodeState, out string finalResult, out string xmlEmpInfo) 
        {
            // Executes the current user's decision on the active node. It packs the inputs into
            // one event-args object and runs the approval chain or the countersign chain,
            // depending on the node type.
            flowNodeState = string.Empty;
            xmlEmpInfo = string.Empty;
            
            ExecuteApproveEventArgs e = new ExecuteApproveEventArgs();
            e.ApproveResult = approveResult;
            e.Mind = mind;
            e.AppText = appText;
            e.AppEmpID = workFlowSign.UserId;
            e.annex = annex;
            e.annexName = annexName;
            e.modifyLimit = modifyLimit;
            
            // When SubmitPurpose is neither 审批 nor 会签, no chain runs and the outputs come from the
            // node's unchanged state.
            if (activeNode.SubmitPurpose == "审批")
            {
                eventBeforeExecuteApprove(e);
                eventInExecuteApprove(e);
                eventAfterExecuteApprove(e);
            }
            else if (activeNode.SubmitPurpose == "会签")
            {
                eventBeforeExecuteMoot(e);
                eventInExecuteMoot(e);
                eventAfterExecuteMoot(e);
            }
            // StateAftAppMoot is set by the After handlers: 已处理 or 完成 for approval, 已处理 once no
            // pending countersign rows remain, and 待处理 otherwise.
            flowNodeState = activeNode.StateAftAppMoot;
            GetFreeWFNextNodeEmpInfo(out xmlEmpInfo);
            // xmlEmpInfo is always empty, because GetFreeWFNextNodeEmpInfo only assigns an empty
            // string.
            finalResult = exectueResultApp;
        }
        #endregion

        #region 重新创建审批节点
        /// <summary>
        /// 重新创建审批节点
        /// </summary>
        /// <param name="WFNode"></param>
        public override void ReApproveByActiveNode(string AppExpline)
        {
            // Requires the active node's row to be in the 修改挂起 state that InExecuteApprove sets on
            // a 修改 result. Otherwise [0] throws.
            DataRow dr = DSApp.Tables[0].Select("编号='" + activeNode.ID + "' AND 流程步骤状态='修改挂起'")[0];
            dr["流程步骤状态"] = "完成";

            new ApproveRecordDAO().UpdateFlowStep(dr["编号"].ToString(), "完成");

            // Re-creates a step with the same approvers, purpose and time limit, using the
            // explanation as its note. It uses the four-argument overload, so no submit-time
            // stamping or remind engine run happens here.
            CreatWFNode(activeNode.ApproverID, activeNode.SubmitPurpose, AppExpline, activeNode.AppMootTimeLimit);
        }
        #endregion

        #region 挂起工作流
        /// <summary>
        /// 挂起工作流
        /// </summary>
        public override void HangWorkFlow()
        {
            // Only the user "Admin" or the flow's principal may suspend the flow.
            if (workFlowSign.UserId != "Admin" && workFlowSign.UserId != workFlowSign.Principal)
            {
                throw new EmCustomException("您无权挂起工作流,只有发起人才有权限执行此操作");
            }
            // Marks only the active node's row as 挂起 and then saves the whole DSApp through
            // UpdateAda.
            DataRow arRow = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0];
            arRow["流程步骤状态"] = "挂起";
            ApproveRecordDAO dal = new ApproveRecordDAO();

            dal.UpdateAda(DSApp);
            // Clears the pending reminder that belonged to the suspended step's approver.
            RemoveRemind(arRow["编号"].ToString(), arRow["审批人编号"].ToString());
            UpdateRemind();
        }
        #endregion

        #region 恢复工作流
        /// <summary>
        /// 恢复工作流
        /// </summary>
        public override void RenewWorkFlow()
        {
            // Same permission rule as HangWorkFlow: only "Admin" or the principal.
            if (workFlowSign.UserId != "Admin" && workFlowSign.UserId != workFlowSign.Principal)
            {
                throw new EmCustomException("您无权重启工作流,只有发起人才有权限执行此操作");
            }
            DataRow arRow = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0];
            arRow["流程步骤状态"] = "待处理";
            ApproveRecordDAO dal = new ApproveRecordDAO();
            dal.UpdateAda(DSApp);
            // Puts the row back to 待处理 and re-sends the approve-request reminder to that row's
            // approver, naming the principal as sender.
            AddRemind("审批会签提醒", "请您审批", arRow["审批人编号"].ToString(), arRow["编号"].ToString(), workFlowSign.Principal, false);
            UpdateRemind();
        }
        #endregion

        #region 结束工作流
        /// <summary>
        /// 结束工作流
        /// </summary>
        public override void FinishWorkFlow()
        {
            // Ends the flow. It marks final approval on the instance taken from the first step
            // row, closes the instance, optionally notifies readers, and saves report data. When a
            // last approve record exists, it then stamps the end time, sets the end state by that
            // record's result, and may run the remind engine.
            ApproveRecordDAO approveRecordDAO = new ApproveRecordDAO();

            // Uses the first row's 流程实例编号, so DSApp must hold at least one row.
            approveRecordDAO.UpdateFinalAppFlag(DSApp.Tables[0].Rows[0]["流程实例编号"].ToString(), true);
            // Runs before the report and the end-state updates, so the instance row is already
            // marked 结束 when they run.
            modifyWFInstance();
            //自由工作流结束时，提醒所有的阅知人
            bool isfreeend = this.GetSysIsFreeEndRemindAllAttach();
            if (isfreeend)
            {
                this.AddRemindForAllAttach("审批会签完成", "审批会签流程已经全部完毕", "", workFlowSign.Principal);
                UpdateRemind();
            }
            SaveAppResultReport(); //为所有节点生成报表内容数据
            
            // Without a last approve record, the method returns here: the end-time field, the end
            // state and the remind engine are all skipped.
            ApproveRecord arRecord = Context.AppRecordCollection.LastApproveRecord();
            if(arRecord == null)
               return ;

            // Writes the current time into the final-approval-time field that
            // GeWFExecDTFieldString read at construction.
            updateSourceDataWFRecordDT(DateTime.Now, endWFDTField);//修改自由流程实例数据源表记录是否结束执行流程  

            //执行工作流自动提醒任务
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load("DBConfig.xml");
            string isEnableRemindEngine = XmlOperator.GetInnerText(xDoc, "EnableRemindEngine");
            bool EnableRemindEngine = !string.IsNullOrEmpty(isEnableRemindEngine) && bool.Parse(isEnableRemindEngine);
            // Only 同意 counts as a pass. Any other result, including 修改, records FailApprove.
            if (arRecord.AppResult == "同意")
            {
                UpdateModuleDetail();
                UpdateAppEndStateVal(WFAppEndState.PassApprove);

              if (EnableRemindEngine)
              {
                  new RemindEngine().Execute(workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Approve_PASS, workFlowSign.UserId, workFlowSign.KeyFieldValue);
              }

            }
            else
            {
                UpdateAppEndStateVal(WFAppEndState.FailApprove);
              if (EnableRemindEngine)
              {
                  new RemindEngine().Execute(workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Approve_NO_PASS, workFlowSign.UserId, workFlowSign.KeyFieldValue);
              }
            }
        }

        private void UpdateModuleDetail()
        {
            // Builds a small XML key document from the module id and record key, for example GNID
            // 12 and key "K1" become
            // <dataset><GNID>12</GNID><KeyFieldVal>K1</KeyFieldVal></dataset>.
            string keyInfo =string.Format("<dataset><GNID>{0}</GNID><KeyFieldVal>{1}</KeyFieldVal></dataset>",workFlowSign.Gnid, workFlowSign.KeyFieldValue);

            try
            {
                //模块间自动填充数据
                new BetweenModulesAutoFillData.AutoFillDataBetweenModules().FillData(keyInfo);
            }
            catch (Exception ex)
            {
                // Auto-fill failures are logged through the exception handler and not rethrown, so
                // FinishWorkFlow goes on to set the pass state.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            } 
        }
        #endregion

        #region 删除审批会签
        /// <summary>
        /// 删除审批会签
        /// </summary>
        public override void DeleteAppMoot(string appRecordID)
        {
            // Deletes one unprocessed step row and then rebuilds the instance's current approvers
            // from whatever steps remain pending. A missing record id throws on [0].
            DataRow arRow = DSApp.Tables[0].Select("编号='" + appRecordID + "'")[0];
            string wfInstanceID = arRow["流程实例编号"].ToString();
            // Only rows whose 审批结果 is still 未处理 may be deleted. Processed steps go through the
            // delete-request path instead.
            if (arRow["审批结果"].ToString() != "未处理")
            {
                throw new Exception("此条记录已经处理，不能删除，请提交删除异常审批会签请求");
            }
            #region 是否提交删除异常审批会签
            // Refuses the deletion when an exception-delete request for this flow already exists.
            DataSet ds = new DeleteFlowStepDAO().GetAllExpSPHQApplayDelete(workFlowSign);
            if (ds.Tables[0].Rows.Count > 0)
            {
                throw new Exception("您已经提交删除异常审批会签！");
            }
            #endregion
            arRow.Delete();
            ApproveRecordDAO dal = new ApproveRecordDAO();
            dal.UpdateAda(DSApp);
            // Shared users are every remaining row's approver followed by the principal, for
            // example "u1,u2,boss".
            string shareIdList = GetShareUsers() + workFlowSign.Principal;
            DataRow[] detailRow = DSApp.Tables[0].Select("流程步骤状态='待处理'");
            // When pending rows remain, their approver ids and names become the instance's current
            // approvers, joined with commas in row order.
            if (detailRow.Length > 0)
            {
                string ApporveIdList = "";
                string ApproveNameList = "";
                for (int i = 0; i < detailRow.Length; i++)
                {
                    if (i > 0)
                    {
                        ApporveIdList += ",";
                        ApproveNameList += ",";
                    }
                    ApporveIdList += detailRow[i]["审批人编号"].ToString();
                    ApproveNameList += detailRow[i]["审批人姓名"].ToString();
                }
                new WorkFlowInstanceDAO().UpdateWFInstance(wfInstanceID, 0, "", ApporveIdList, ApproveNameList, shareIdList, "", "启动"); 
            }
            else
            {
                // With no pending rows but some rows left, the instance keeps running with an
                // empty current-approver list. With no rows left at all, the instance record is
                // deleted.
                if (DSApp.Tables[0].Rows.Count > 0)
                {
                    new WorkFlowInstanceDAO().UpdateWFInstance(wfInstanceID, 0, "", "", "", shareIdList, "", "启动");
                }
                else
                {
                    new WorkFlowInstanceDAO().DeleteWFInstance(wfInstanceID);
                }
            }
            RemoveRemind(appRecordID);
            UpdateRemind();
            // Any change-approval data attached to the instance is removed as well.
            new ChangeApproveDAO().DeleteChangeAppData(wfInstanceID);
        }
        #endregion

        #region 删除审批步骤
        /// <summary>
        /// 删除审批步骤
        /// </summary>
        public override void DeleteFlowStep()
        {
            // Carries out a previously stored step-deletion request. Only the "Admin" user may do
            // this.
            if (workFlowSign.UserId != "Admin")
            {
                throw new EmCustomException("您无权执行此操作!");
            }
            // The request dataset supplies the deletion type and the flow step number. Its first
            // row is read, so an empty request throws.
            DataSet ds = new DeleteFlowStepDAO().GetDataSet(workFlowSign);
            string WFInstanceID = DSApp.Tables[0].Rows[0]["流程实例编号"].ToString();
            string delType = ds.Tables[0].Rows[0]["删除类型"].ToString();
            int flowNum = Convert.ToInt32(ds.Tables[0].Rows[0]["流程步骤序号"]);
            // 删除全部步骤 removes every step row and deletes the instance record.
            if (delType == "删除全部步骤")
            {
                foreach (DataRow dr in DSApp.Tables[0].Rows)
                {
                    dr.Delete();
                }
                new WorkFlowInstanceDAO().DeleteWFInstance(WFInstanceID);
            }
            else
            {
                // Otherwise rows are cut from a start flow number computed by
                // GetStartDelCurrentFlowNum from the requested step number.
                int startNum = GetStartDelCurrentFlowNum(flowNum);
                // If any row carries the final-approval flag, the flag is cleared on every row,
                // since the flow is no longer finished once later steps are removed.
                if (DSApp.Tables[0].Select("终审标志=1").Length > 0)
                {
                    foreach (DataRow dr in DSApp.Tables[0].Rows)
                    {
                        dr["终审标志"] = false;
                    }
                }
                foreach (DataRow dr in DSApp.Tables[0].Rows)
                {
                    // Deletes every row at or after startNum. The (int) cast requires the 本次流程序号
                    // column to hold Int32 values.
                    if ((int)dr["本次流程序号"] >= startNum)
                    {
                        dr.Delete();
                    }
                }
            }

            ApproveRecordDAO dal = new ApproveRecordDAO();
            dal.UpdateAda(DSApp);
            // Commits the deletions in memory after they are saved, so the row count below
            // reflects only the surviving rows.
            DSApp.AcceptChanges();
            // With no steps left, the record returns to the not-yet-approved running stage.
            if (DSApp.Tables[0].Rows.Count <= 0)
            {
                UpdateWFRunningStageVal(WFRunningStage.UnApprove);
            }
            {
                // These braces form a plain block, not an else, so the instance update, request
                // timestamp, data cleanup and reminders run in every case.
                string shareIdList = GetShareUsers() + workFlowSign.Principal;
                new WorkFlowInstanceDAO().UpdateWFInstance(WFInstanceID, 0, "", "", "", shareIdList, "", "启动");
                // Stamps the deletion time on the request row and saves it, marking the request as
                // carried out.
                ds.Tables[0].Rows[0]["删除步骤时间"] = DateTime.Now;
                DataSetStorage storage = new DataSetStorage();
                storage.UpdateDataSetToDBNonTra(ds);
                new ChangeApproveDAO().DeleteChangeAppData(WFInstanceID);
                RemoveRemindForDelFlowStep();
                AddRemind("审批会签删除", "已经删除流程步骤", workFlowSign.Principal, true);
                UpdateRemind();
            }
        }
        #endregion

        #region 重新启动工作流
        /// <summary>
        /// 重新启动工作流
        /// </summary>
        public override void ReStartUpWorkFlow(string appEmpIdList,string appPostIdList)
        {
        }
        #endregion

        #endregion

        #region 局部方法

        /// <summary>
        /// 得到下一个节点的人员无关信息
        /// </summary>
        /// <param name="xmlEmpInfo"></param>
        public void GetFreeWFNextNodeEmpInfo(out string xmlEmpInfo)
        {
            // Always yields an empty string.
            xmlEmpInfo = "";
        }
        /// <summary>
        /// 事件初始化
        /// </summary>
        private void InitEvent()
        {
            // Runs once per constructor. Each handler is added with +=, so calling this again
            // would subscribe it twice and run every step twice.
            GetAppMootConfigFlag();
            // Copies the state field name resolved at construction into the base class property.
            ApproveStateField = showAppStateField;
            this.eventBeforeExecuteApprove += new DelegateExecuteApprove(BeforeExecuteApprove);
            this.eventInExecuteApprove += new DelegateExecuteApprove(InExecuteApprove);
            this.eventAfterExecuteApprove += new DelegateExecuteApprove(AfterExecuteApprove);
            this.eventBeforeExecuteMoot += new DelegateExecuteApprove(BeforeExecuteMoot);
            this.eventInExecuteMoot += new DelegateExecuteApprove(InExecuteMoot);
            this.eventAfterExecuteMoot += new DelegateExecuteApprove(AfterExecuteMoot);
            this.eventBeforeCreatApproveRecord += new DelegateFreeCreatApproveRecord(BeforeCreatApproveRecord);
            this.eventInCreatApproveRecord += new DelegateFreeCreatApproveRecord(InCreatApproveRecord);
            this.eventAfterCreatApproveRecord += new DelegateFreeCreatApproveRecord(AfterCreatApproveRecord);
            this.eventBeforeCreatMootRecord += new DelegateFreeCreatMootRecord(BeforeCreatMootRecord);
            this.eventInCreatMootRecord += new DelegateFreeCreatMootRecord(InCreatMootRecord);
            this.eventAfterCreatMootRecord += new DelegateFreeCreatMootRecord(AfterCreatMootRecord);
        }
        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        ///
        private void CreatAppWFNode(FreeWorkFlowNode wfNode)
        {
            // Raises the three approval-creation events in order on one shared args object, so
            // changes made in Before are seen by In and After.
            CreatFreeAppRecordEventArgs eav = new CreatFreeAppRecordEventArgs();
            eav.WfNode = wfNode;
            this.eventBeforeCreatApproveRecord(eav);
            this.eventInCreatApproveRecord(eav);
            this.eventAfterCreatApproveRecord(eav);
        }
        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        ///
        private void CreatMootWFNode(FreeWorkFlowNode[] wfNodeArray)
        {
            // Same three-stage pattern for a countersign group, with all nodes passed together in
            // one array.
            CreatFreeMootRecordEventArgs eaa = new CreatFreeMootRecordEventArgs();
            eaa.WfNodeArray = wfNodeArray;
            this.eventBeforeCreatMootRecord(eaa);
            this.eventInCreatMootRecord(eaa);
            this.eventAfterCreatMootRecord(eaa);
        }
        /// <summary>
        /// 获取会签记录组编号
        /// </summary>
        private int GetMootGroupNum()
        {
            // Delegates to the base class using this flow's sign.
            return GetMootGroupNumber(workFlowSign);
        }
        /// <summary>
        /// 获取流程实例共享用户列表
        /// </summary>
        /// <returns></returns>
        private string GetShareUsers()
        {
            // Concatenates every row's 审批人编号, each followed by a comma, so callers can append the
            // principal directly. For example, rows u1 and u2 give "u1,u2,". Duplicates are kept.
            string shareUsers = "";
            DataTable wfTable = DSApp.Tables[0];
            for (int i = 0; i < wfTable.Rows.Count; i++)
            {
                shareUsers = shareUsers + wfTable.Rows[i]["审批人编号"].ToString() + ",";
            }
            return shareUsers;
        }
        /// <summary>
        /// 修改流程实例
        /// </summary>
        /// <param name="dsApp"></param>
        /// <param name="e"></param>
        /// <param name="curTime"></param>
        /// <returns></returns>
        private void ModifyAppInstance(DataSet dsApp, EventArgs e, DateTime subMitTime, out string WFInstanceID)
        {
            // Creates the workflow instance when none exists for this flow, or otherwise updates
            // its current approvers and share list. The caller must set appUserName first, because
            // it becomes the instance's current approver names.
            WFInstanceID = "";
            string shareUserIdList = "";
            string currentApproverIdList = "";
            string currentApproverNameList = "";
            // The args type is checked by its runtime type name. Any args that are not
            // CreatFreeAppRecordEventArgs are cast to the countersign type.
            if (e.GetType().Name == "CreatFreeAppRecordEventArgs")
            {
                CreatFreeAppRecordEventArgs eav = (CreatFreeAppRecordEventArgs)e;
                shareUserIdList = eav.WfNode.ApproverID + "," + workFlowSign.Principal;
                currentApproverIdList = eav.WfNode.ApproverID;
                currentApproverNameList = eav.WfNode.ApproverID;
            }
            else
            {
                CreatFreeMootRecordEventArgs eaa = (CreatFreeMootRecordEventArgs)e;
                currentApproverNameList = GetMootUsers(eaa);
                shareUserIdList = currentApproverNameList + "," + workFlowSign.Principal;
                currentApproverIdList = currentApproverNameList;
            }
            #region 若创建过实例则修改,否则创建实例
            // VerifyAppRecordAndInstance decides between insert and update, based on the dataset
            // passed in and the sign.
            if (!VerifyAppRecordAndInstance(dsApp, workFlowSign))
            {
                WorkFlowInstance wfInstance = new WorkFlowInstance();
                // The new instance id is a plain Guid string, without the braces used for node
                // ids.
                wfInstance.WorkFlowInstanceID = System.Guid.NewGuid().ToString();
                wfInstance.GNID = workFlowSign.Gnid;
                wfInstance.SourceID = workFlowSign.KeyFieldValue;
                wfInstance.SourceType = DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
                wfInstance.PrincipalID = workFlowSign.Principal;
                wfInstance.ShareUserIDList = shareUserIdList;
                wfInstance.CurrentNodeID = 0;
                wfInstance.CurrentNodeName = "";
                wfInstance.CurrentApproverIDList = currentApproverIdList;
                // appUserName was set by the calling In handler just before this call.
                wfInstance.CurrentApproverNameList = appUserName;
                wfInstance.SubmitTime = subMitTime;
                wfInstance.RunState = "启动";
                //创建发起人ID赋值
                wfInstance.SponsorPostID = workFlowSign.PostId;
                WorkFlowInstanceDAO dal = new WorkFlowInstanceDAO();
                if (dal.InsertWFInstance(wfInstance))
                {
                    WFInstanceID =  wfInstance.WorkFlowInstanceID;
                }
                else
                {
                    throw new System.Exception("插入节点失败！");
                }
            }
            else
            {
                // Existing instance: the share list is all current row approvers plus the new
                // approvers plus the principal. The instance id comes from the first step row.
                string shareUsers = GetShareUsers() + currentApproverNameList + "," + workFlowSign.Principal;
                WFInstanceID =dsApp.Tables[0].Rows[0]["流程实例编号"].ToString();
                new WorkFlowInstanceDAO().UpdateWFInstance(WFInstanceID, 0, "", currentApproverNameList, appUserName, shareUsers, "", "启动");
            }
            #endregion
        }
        /// <summary>
        /// 获取审批会签用户列表
        /// </summary>
        /// <param name="e1"></param>
        /// <returns></returns>
        private string GetMootUsers(CreatFreeMootRecordEventArgs e1)
        {
            // Joins the group's approver ids with commas and no trailing comma, for example
            // "a,b,c".
            string approveUserIdList = "";
            for (int i = 0; i < e1.WfNodeArray.Length; i++)
            {
                if (i > 0)
                {
                    approveUserIdList += ",";
                }
                approveUserIdList += e1.WfNodeArray[i].ApproverID;
            }
            return approveUserIdList;
        }
        /// <summary>
        /// 获取当前执行流程的流程号
        /// </summary>
        /// <returns></returns>
        private int GetCurrentFlowNum()
        {
            // Returns the last row's 本次流程序号 plus one, or 1 for an empty table. For example, a last
            // row at 3 gives 4. It uses the last row, not the largest value.
            int num = 0;
            int i = DSApp.Tables[0].Rows.Count;
            if (i > 0)
            {
                num = Convert.ToInt32(DSApp.Tables[0].Rows[i - 1]["本次流程序号"]);
            }
            return (num + 1);
        }
        /// <summary>
        /// 得到当前活动节点
        /// </summary>
        /// <returns></returns>
        private FreeWorkFlowNode GetActiveNode()
        {

            // Chooses which step row the current user is acting on. It returns null when no row
            // qualifies.
            DataTable dt = DSApp.Tables[0];
            // If any row came from a fixed workflow, the last row is returned whatever its state.
            DataRow[] dar = dt.Select("流程类型='固定工作流'");
            if (dar.Length > 0)//存放固定工作流时
            {
                int index = dt.Rows.Count;
                DataRow dr = dt.Rows[index - 1];
                return wfNodelist.GetActiveNode(dr["编号"].ToString());
            }

            // Otherwise only rows not yet 完成 are considered. None gives null, and exactly one
            // gives that row whatever its approver.
            DataRow[] drA = dt.Select("流程步骤状态<>'完成'");
            if (drA.Length == 0)
            {
                return null;
            }
            if (drA.Length == 1)
            {
                return wfNodelist.GetActiveNode(drA[0]["编号"].ToString());
            }
            else
            {
                // With several open rows, the first whose 审批人编号 matches the current user, ignoring
                // case, wins. If none matches, the result is null.
                foreach (DataRow dr in drA)
                {
                    if (dr["审批人编号"].ToString().ToLower() == workFlowSign.UserId.ToLower())
                    {
                        return wfNodelist.GetActiveNode(dr["编号"].ToString());
                    }
                }
                return null;//多个活动节点,找不到当前登录用户
            }
        }
        /// <summary>
        /// 保存所有节点报表内容数据
        /// </summary>
        protected override void SaveAppResultReport()
        {
            // Report data is built from this flow's sign and the current DSApp rows.
            WorkFlowReport.SaveAppResultReport(workFlowSign, DSApp);
        }
        /// <summary>
        /// 根据用户编号获取岗位编号
        /// </summary>
        private string GetPostIdByUId(string userId)
        {
            DataSet dsEmp = new EmployeeDAO().GetEmpInfoById(userId);
            // Takes the first post from a comma-separated 岗位编号, for example "P1,P2" gives "P1". It
            // throws if the user has no employee row.
            return dsEmp.Tables[0].Rows[0]["岗位编号"].ToString().Split(',')[0];
        }
        
        #endregion

        #region 创建审批会签事件
        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        public event DelegateFreeCreatApproveRecord eventAfterCreatApproveRecord;
        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        public event DelegateFreeCreatMootRecord eventAfterCreatMootRecord;
        /// <summary>
        /// 执行审批会签事件(AppResult)
        /// </summary>
        public event DelegateExecuteApprove eventAfterExecuteApprove;
        /// <summary>
        /// 执行审批会签事件(AppResult)
        /// </summary>
        public event DelegateExecuteApprove eventAfterExecuteMoot;

        /// <summary>
        /// Each creation and execution chain has Before, In and After events, raised in that order
        /// by CreatAppWFNode, CreatMootWFNode and ExecuteApproveMoot. InitEvent subscribes one
        /// private handler to each.
        /// </summary>
        public event DelegateFreeCreatApproveRecord eventBeforeCreatApproveRecord;

        public event DelegateFreeCreatMootRecord eventBeforeCreatMootRecord;

        public event DelegateExecuteApprove eventBeforeExecuteApprove;
        /// <summary>
        /// 执行审批会签事件(AppResult)
        /// </summary>
        public event DelegateExecuteApprove eventBeforeExecuteMoot;

        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        public event DelegateFreeCreatApproveRecord eventInCreatApproveRecord;
        /// <summary>
        /// 创建审批会签事件(AppResult,显示审批状态)
        /// </summary>
        public event DelegateFreeCreatMootRecord eventInCreatMootRecord;
        /// <summary>
        /// 执行审批会签事件(AppResult)
        /// </summary>
        public event DelegateExecuteApprove eventInExecuteApprove;
        /// <summary>
        /// 执行审批会签事件(AppResult)
        /// </summary>
        public event DelegateExecuteApprove eventInExecuteMoot;
        #endregion

        #region 创建审批会签事件代理
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void BeforeCreatApproveRecord(CreatFreeAppRecordEventArgs e)
        {
        }
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void InCreatApproveRecord(CreatFreeAppRecordEventArgs e)
        {
            // Writes one approval step. It resolves the approver's name and department, creates or
            // updates the instance, inserts the approve record, and sets the running stage to
            // in-approval.
            DataSet dsApp = GetDeepCopy(DSApp);
            DataSetStorage storage = new DataSetStorage();
            string WFInstanceID = "";
            DateTime appSubMitTime = DateTime.Now;
            // The approver must have an employee row, or Rows[0] throws before anything is
            // written.
            DataSet dsEmpInfo = new EmployeeDAO().GetEmpInfoById(e.WfNode.ApproverID);
            appUserName = dsEmpInfo.Tables[0].Rows[0]["姓名"].ToString();
            #region 创建或修改实例
            // The instance is created or updated before the record is inserted, because the record
            // stores the resulting instance id.
            ModifyAppInstance(dsApp, e, appSubMitTime, out WFInstanceID);
            #endregion
            #region 插入创建工作流节点记录
            ApproveRecord appRecord = new ApproveRecord();
            appRecord.ID = e.WfNode.ID;
            appRecord.FlowType = "自由工作流";
            appRecord.SourceID = workFlowSign.KeyFieldValue;
            appRecord.SourceType = this.DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
            string tableViewName = this.DsSysModule.Tables[0].Rows[0]["数据视图名称"].ToString();
            string keyFieldValue = this.DsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
            DataSet responsorDs = new ApproveRecordDAO().GetViewDataByKeyFieldName(tableViewName, keyFieldValue, workFlowSign.KeyFieldValue);
            // The responsible person fields are filled only when the module's view returns a row
            // for this record.
            if (!DataSetUtil.IsEmptyRows(responsorDs))
            {
                appRecord.SourceDataZrrCode = responsorDs.Tables[0].Rows[0]["责任人"].ToString();
                appRecord.SourceDataZrrName = responsorDs.Tables[0].Rows[0]["责任人姓名"].ToString();
            }
            appRecord.Gnid = workFlowSign.Gnid;
            appRecord.LanucherID = workFlowSign.Principal;
            appRecord.SubmitPurpose = e.WfNode.SubmitPurpose;
            appRecord.SubmitTime = DateTime.Now;
            appRecord.ApproverID = e.WfNode.ApproverID;
            appRecord.ApproverName = dsEmpInfo.Tables[0].Rows[0]["姓名"].ToString();
            appRecord.ApproveDepartment = new DepartmentDAO().GetDepartmentName(dsEmpInfo.Tables[0].Rows[0]["部门编号"].ToString());
            // appPostName is set to the approver's department name, not a post name.
            appPostName = appRecord.ApproveDepartment;
            appRecord.Num = e.WfNode.CurrentFlowNum;
            appRecord.CurrentFlowNum = e.WfNode.CurrentFlowNum;
            appRecord.Description = e.WfNode.Description;
            appRecord.AppResult = "未处理";
            appRecord.PostID = GetPostIdByUId(e.WfNode.ApproverID);
            appRecord.AppMootDuty = new EmployeeDAO().GetDutyByUserId(e.WfNode.ApproverID);
            //处理RemindContent中的提醒信息
            if (RemindContent != string.Empty)
            {
                appRecord.SubjectOfSource = RemindContent;
            }
            appRecord.FlowStepState = "待处理";
            // A positive limit sets the deadline to now plus that many hours. Zero or negative
            // leaves both the deadline and the limit unset.
            if (e.WfNode.AppMootTimeLimit > 0)
            {
                appRecord.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(e.WfNode.AppMootTimeLimit));
                appRecord.AppMootTimeLimit = e.WfNode.AppMootTimeLimit;
            }
            appRecord.WFInstanceID = WFInstanceID;

            // After the insert, the running stage is moved to in-approval.
            new ApproveRecordDAO().InsertAppMoot(appRecord);
            UpdateWFRunningStageVal(WFRunningStage.InApprove);
            #endregion
        }
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void AfterCreatApproveRecord(CreatFreeAppRecordEventArgs e)
        {
           
            // Sends the approve-request reminder. For example, a limit of 8 gives the text
            // 请您审批,审批时限为(8小时).
            string addInfo = "";
            if (e.WfNode.AppMootTimeLimit > 0)
            {
                addInfo = addInfo + ",审批时限为(";
                addInfo = addInfo + e.WfNode.AppMootTimeLimit;
                addInfo += "小时)";
            }
            // The reminder goes to the approver, is tied to the node id, and names the sponsor
            // chosen by ApproveRemindSponsor.
            AddRemind("审批会签提醒", "请您审批" + addInfo, e.WfNode.ApproverID, e.WfNode.ID, ApproveRemindSponsor(), false);
            //处理RemindPersonlist带来的提醒信息
            if (!string.IsNullOrEmpty(RemindPersonlist))
            {
                // Extra people passed to the six-argument CreatWFNode are reminded with the
                // supplied text.
                AddRemind("审批会签提醒", RemindContext, RemindPersonlist, true);
            }
            UpdateRemind();
        }
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void BeforeCreatMootRecord(CreatFreeMootRecordEventArgs e)
        {
            // Looks up proxy settings for all approvers at once, using a comma-joined id list for
            // this module.
            string approverIDs = string.Empty;
            foreach (FreeWorkFlowNode node in e.WfNodeArray)
            {
                approverIDs = approverIDs + node.ApproverID + ",";
            }
            approverIDs = approverIDs.TrimEnd(',');
            DataSet dsOper = new OperationProxyDetailDAO().GetDataSetByPrincipalList(approverIDs, workFlowSign.Gnid);
            foreach (FreeWorkFlowNode node in e.WfNodeArray)
            {
                // For each approver listed as 责任人, FirstApproverID ends up as the first matching
                // 代理人编号 followed by a comma, for example "p9,". Other nodes keep a null
                // FirstApproverID.
                if (dsOper.Tables[0].Select("责任人='" + node.ApproverID + "'").Length>0)
                {
                    node.FirstApproverID = node.ApproverID;
                    node.FirstApproverID = dsOper.Tables[0].Select("责任人='" + node.ApproverID + "'")[0]["代理人编号"] + ",";
                }
            }
        }
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void InCreatMootRecord(CreatFreeMootRecordEventArgs e)
        {
            // Loads the employee view for every approver first. GetEmplinfoAccordID below and
            // AfterCreatMootRecord both look approvers up in it.
            initEmplInfo(e);
            #region 创建记录组
            DateTime appSubMitTime = DateTime.Now;
            DataSet dsApp = GetDeepCopy(DSApp);
            string WFInstanceID = "";
            string emplName;
            string departID;
            string departName;
            string postID;
            string postName;
            string duty;
            // appUserName becomes the group's names joined by commas, in the order the employee
            // rows come back. ModifyAppInstance stores it as the current approver names.
            DataSet ds = new EmployeeDAO().GetEmpInfoByIdList(GetMootUsers(e));
            appUserName = string.Empty;
            for (int k = 0; k < ds.Tables[0].Rows.Count; k++)
            {
                if (k > 0)
                {
                    appUserName += ",";
                }
                appUserName += ds.Tables[0].Rows[k]["姓名"].ToString();
            }
            // One instance update covers the whole group, and every record gets the same instance
            // id.
            ModifyAppInstance(DSApp, e, appSubMitTime, out WFInstanceID);

            dsApp.Tables[0].Rows.Clear();
            ApproveRecordDAO dalARD = new ApproveRecordDAO();
            List<ApproveRecord> appRecordDrs = new List<ApproveRecord>(); 
            // Builds one record per node. A node whose approver is missing from the employee view
            // makes the lookup throw before anything is inserted.
            foreach (FreeWorkFlowNode wfNode in e.WfNodeArray)
            {
                ApproveRecord appRecord = new ApproveRecord();
                GetEmplinfoAccordID(wfNode.ApproverID, out emplName, out departID, out departName, out postID, out postName, out duty);
                appRecord.ID = wfNode.ID;
                appRecord.FlowType = "自由工作流";
                appRecord.SourceID = workFlowSign.KeyFieldValue;
                appRecord.SourceType = this.DsSysModule.Tables[0].Rows[0]["功能名称"].ToString();
                appRecord.Gnid = workFlowSign.Gnid;
                appRecord.LanucherID = workFlowSign.Principal;
                appRecord.SubmitPurpose = wfNode.SubmitPurpose;
                appRecord.SubmitTime = DateTime.Now;
                appRecord.ApproverID = wfNode.ApproverID;
                appRecord.ApproverName = emplName;
                appRecord.AppResult = "未处理";
                appRecord.ApproveDepartment = departName;
                appRecord.Num = wfNode.Num;
                appRecord.CurrentFlowNum = wfNode.CurrentFlowNum;
                appRecord.MootGroupNum = wfNode.MootGroupNum;
                appRecord.Description = wfNode.Description;
                appRecord.PostID = postID;
                //处理RemindContent中的提醒信息
                if (RemindContent != string.Empty)
                {
                    appRecord.SubjectOfSource = RemindContent;
                }
                // Carries the proxy value from BeforeCreatMootRecord only when one was found.
                if (wfNode.FirstApproverID != null)
                {
                    appRecord.FirstApproverID = wfNode.FirstApproverID;
                }
                appRecord.AppMootDuty = duty;
                appRecord.FlowStepState = "待处理";
                if (wfNode.AppMootTimeLimit > 0)
                {
                    appRecord.AppMootDeadline = DateTime.Now.AddHours(Convert.ToDouble(wfNode.AppMootTimeLimit));
                    appRecord.AppMootTimeLimit = wfNode.AppMootTimeLimit;
                }
                appRecord.WFInstanceID = WFInstanceID;
                appRecordDrs .Add(appRecord);
            }


            // All group records are inserted in one call after the loop.
            dalARD.InsertAppMoot(appRecordDrs);
            #endregion
        }
        /// <summary>
        /// 创建审批会签事件代理(AppResult,显示审批状态)
        /// </summary>
        private void AfterCreatMootRecord(CreatFreeMootRecordEventArgs e)
        {
            // Sends one countersign reminder to the whole group and, when a state field is
            // configured, extends appUserName and sets the running stage.
            string approveIdList = string.Empty;
            string recordIdList = string.Empty;
            int TimeLimit = 0;
            foreach (FreeWorkFlowNode wfNode in e.WfNodeArray)
            {
                approveIdList = approveIdList + wfNode.ApproverID + ",";
                recordIdList = recordIdList + wfNode.ID + ",";
                // Each node received the same limit in CreatWFNode, so keeping the last one is
                // enough. Zero nodes leaves it 0.
                TimeLimit = wfNode.AppMootTimeLimit;
            }
            approveIdList = approveIdList.TrimEnd(',');
            recordIdList = recordIdList.TrimEnd(',');

            {
                string addInfo = "";
                if (TimeLimit > 0)
                {
                    addInfo = addInfo + ",会签时限为(";
                    addInfo = addInfo + TimeLimit;
                    addInfo += "小时)";
                }
                // Approver ids and record ids are passed as parallel comma-joined lists, for
                // example "a,b" and "{id1},{id2}".
                AddRemind("审批会签提醒", "请您会签" + addInfo, approveIdList, recordIdList, ApproveRemindSponsor(), false);
                UpdateRemind();
                // An empty state field skips the name decoration and the running-stage update.
                if (showAppStateField != "")
                {
                    int i = 0;
                    foreach (string uId in approveIdList.Split(','))
                    {
                        // Appends one "[department]name" entry per approver to whatever
                        // appUserName already holds, with commas between entries but none after
                        // the last, for example "[D1]Ann,[D2]Bob". It throws if an id is missing
                        // from emplViewInfo.
                        DataRow emptRow = emplViewInfo.Tables[0].Select("员工编号='" + uId + "'")[0];
                        appUserName += "[" + new DepartmentDAO().GetDepartmentNameByUID(uId.ToString()) + "]" + emptRow["姓名"].ToString();
                        if (i != approveIdList.Split(',').Length - 1)
                        {
                            appUserName += ",";
                        }
                        i++;
                    }
                    UpdateWFRunningStageVal(WFRunningStage.InApprove);
                }
            }
        }
        #endregion

        #region 执行审批会签事件代理
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void BeforeExecuteApprove(ExecuteApproveEventArgs e)
        {
        }
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void InExecuteApprove(ExecuteApproveEventArgs e)
        {
            // Records the current user's approval decision on the active node's row, both in the
            // database and back in DSApp.
            DataRow drApp = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0];
            appPostName = drApp["审批部门名称"].ToString();
            appUserName = drApp["审批人姓名"].ToString();
            ApproveRecord appRecord = new ApproveRecord(drApp);
            appRecord.ApproverID = e.AppEmpID;
            appRecord.ApproverName = appUserName;
            appRecord.ApproveDepartment = appPostName;
            appRecord.AppResult = e.ApproveResult;
            appRecord.MindOfApprover = e.Mind;
            appRecord.AppMootVerdict = e.AppText;
            appRecord.ApproveTime = DateTime.Now;
            appRecord.AnnexName = e.annexName;
            // A null attachment is stored as an empty byte array.
            appRecord.ApproveAttachDoc = e.annex == null ? new Byte[] { } : e.annex;
            
            // 同意 and 不同意 close the step. 修改 parks it as 修改挂起, which ReApproveByActiveNode later
            // looks for. Other results keep the state read from the row.
            switch (e.ApproveResult)
            {
                case "同意":
                case "不同意":
                    appRecord.FlowStepState = "完成";
                    break;
                case "修改":
                    appRecord.FlowStepState = "修改挂起";
                    //处理修改审批期限
                    if (e.modifyLimit > 0)
                    {
                        appRecord.EditDeadline = DateTime.Now.AddHours(e.modifyLimit);
                        appRecord.EditTimeLimit = e.modifyLimit;
                    }
                    break;
                default:
                    break;
            }
            // Elapsed work hours are computed on the record before it is saved.
            ApproveRecordExtention.UpdateElapsedWorkHours(appRecord);
            // The in-memory row is refreshed only when the database update reports success.
            if (new ApproveRecordDAO().UpdateAppMoot(appRecord))
            {
                appRecord.CopyToDataRow(drApp);
            }

            // Marks the table unchanged, so a later UpdateAda on DSApp does not send these edits
            // again.
            DSApp.Tables[0].AcceptChanges();




        }
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void AfterExecuteApprove(ExecuteApproveEventArgs e)
        {
            {
                // After the decision is saved, the approver is recorded as a share user and their
                // own pending reminder is cleared.
                AddShareInfo(e.AppEmpID);
                RemoveRemind(activeNode.ID, e.AppEmpID);
                
                //根据配置文件增加提醒记录
                bool isAppRemindBefore = false;

                // When the remind-before setting is on, all attached readers are told of every
                // result here. Otherwise only 不同意 and 修改 notify them, in the switch below.
                isAppRemindBefore = GetSysIsAppRemindBefore();
                if (isAppRemindBefore)
                {
                    AddRemindForAllAttach("审批会签回复", e.ApproveResult, activeNode.ID, e.AppEmpID);
                }
                
                // The initiator always receives the result.
                AddRemind("审批会签回复", e.ApproveResult, workFlowSign.Principal, activeNode.ID, e.AppEmpID, true);
                // 同意 only marks the node handled, so the flow stays open for the next step to be
                // created.
                switch (e.ApproveResult)
                {
                    case "同意":
                        activeNode.StateAftAppMoot = "已处理";
                        break;
                    case "不同意":
                        if (!isAppRemindBefore)
                        {
                            AddRemindForAllAttach("审批会签完成", e.ApproveResult, activeNode.ID, e.AppEmpID);
                        }
                        
                        activeNode.StateAftAppMoot = "完成";
                        // A 不同意 decision ends the whole flow immediately, and FinishWorkFlow
                        // records it as a failed approval.
                        FinishWorkFlow();
                        break;
                    case "修改":
                        if (!isAppRemindBefore)
                        {
                            AddRemindForAllAttach("审批会签完成", e.ApproveResult, activeNode.ID, e.AppEmpID);
                        }
                        activeNode.StateAftAppMoot = "完成";
                        // A 修改 result runs the remind engine's back-for-update task when
                        // DBConfig.xml enables it.
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.Load("DBConfig.xml");
                        string isEnableRemindEngine = XmlOperator.GetInnerText(xDoc, "EnableRemindEngine");
                        bool EnableRemindEngine = !string.IsNullOrEmpty(isEnableRemindEngine) && bool.Parse(isEnableRemindEngine);
                        if (EnableRemindEngine)
                        {
                            new RemindEngine().Execute(workFlowSign.Gnid, this.SourceDataOfApprove, ExecuteType.Back_Update, workFlowSign.UserId, workFlowSign.KeyFieldValue);
                        }
                       
                        break;
                    default:
                        break;
                }
            }
            UpdateRemind();
        }
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void BeforeExecuteMoot(ExecuteApproveEventArgs e)
        {
        }
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void InExecuteMoot(ExecuteApproveEventArgs e)
        {
            // Records one member's countersign result. Every result, including 修改, closes the
            // member's row as 完成.
            DataRow drApp = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0];
            ApproveRecord appRecord = new ApproveRecord(drApp);
            appRecord.ApproverID = e.AppEmpID;
            appRecord.ApproveDepartment = drApp["审批部门名称"].ToString();
            appRecord.AppResult = e.ApproveResult;
            appRecord.MindOfApprover = e.Mind;
            appRecord.AnnexName = e.annexName;
            appRecord.ApproveAttachDoc = e.annex == null ? new Byte[] { } : e.annex;
            appRecord.ApproveTime = DateTime.Now;
            // The verdict text is stored only when DSApp has a 审签结论 column.
            if (DSApp.Tables[0].Columns.Contains("审签结论"))
            {
                appRecord.AppMootVerdict = e.AppText;
            }
            // The member's step is closed whatever the result, so AfterExecuteMoot counts it as no
            // longer pending.
            appRecord.FlowStepState = "完成";
            ApproveRecordExtention.UpdateElapsedWorkHours(appRecord);
            if (new ApproveRecordDAO().UpdateAppMoot(appRecord))
            {
                appRecord.CopyToDataRow(drApp);
            }
        }
        /// <summary>
        /// 执行审批会签事件代理(AppResult)
        /// </summary>
        private void AfterExecuteMoot(ExecuteApproveEventArgs e)
        {
            {
                // Must run after InExecuteMoot has copied the 完成 state into DSApp, or the current
                // member would still count as pending.
                AddShareInfo(e.AppEmpID);
                // The node is 已处理 only when no row in DSApp is still 待处理. For example, with three
                // members of whom two have answered, it stays 待处理.
                if (DSApp.Tables[0].Select("流程步骤状态='待处理'").Length == 0)
                {
                    activeNode.StateAftAppMoot = "已处理";
                }
                else
                {
                    activeNode.StateAftAppMoot = "待处理";
                }

                RemoveRemind(activeNode.ID, e.AppEmpID);

                bool isAppRemindBefore = false;
                //根据配置文件增加提醒记录
                isAppRemindBefore = GetSysIsAppRemindBefore();
                // Readers are notified under the remind-before setting, but never for a 修改 result.
                if (isAppRemindBefore && e.ApproveResult != "修改")
                {
                    AddRemindForAllAttach("审批会签回复", e.ApproveResult, activeNode.ID, e.AppEmpID);
                }
                
                // The initiator always receives the member's result.
                AddRemind("审批会签回复", e.ApproveResult, workFlowSign.Principal, activeNode.ID, ApproveRemindSponsor(), true);
                UpdateRemind();
                UpdateWFRunningStageVal(WFRunningStage.InApprove);
            }
        }
        #endregion

        private void initEmplInfo(CreatFreeMootRecordEventArgs e)
        {
            // Loads employee view rows for all approvers in the group, using a comma-joined id
            // list with no trailing comma.
            string id = string.Empty;
            foreach (FreeWorkFlowNode node in e.WfNodeArray)
            {
                id = id + node.ApproverID + ",";
            }
            id = id.TrimEnd(',');
            emplViewInfo = new EmployeeDAO().RetrieveEmpInfoViewByIdList(id);
        }
        private void GetEmplinfoAccordID(string emplID, out string emplName, out string departID, out string departName, out string postID, out string postName, out string duty)
        {
            // Reads one approver's details from emplViewInfo. The id must be present, or [0]
            // throws.
            DataRow dr = emplViewInfo.Tables[0].Select("员工编号='" + emplID + "'")[0];
            emplName = dr["姓名"].ToString();
            departID = dr["部门编号"].ToString();
            departName = dr["部门名称"].ToString();
            // Only the first comma-separated post id is kept.
            postID = dr["岗位编号"].ToString().Split(',')[0];
            postName = dr["岗位名称"].ToString();
            duty = dr["职务"].ToString();
        }
        /// <summary>
        /// 修改流程实例
        /// </summary>
        private void modifyWFInstance()
        {
            // With no active node, the instance from the first row is closed as 同意 and 结束 at the
            // current time.
            if (activeNode == null)
            {
                //自由流程节点统一由创建发起人回复流程实例
                DataRow drApp = DSApp.Tables[0].Rows[0];
                new WorkFlowInstanceDAO().UpdateWFInstance(drApp["流程实例编号"].ToString(), DateTime.Now, "同意", "结束");
                return;
            }
            // Otherwise the instance is closed with the active row's approval time, result and
            // approver name. The share list is every row's approver plus the principal.
            string wfInstanceID = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0]["流程实例编号"].ToString();
            DataRow drApp1 = DSApp.Tables[0].Select("编号='" + activeNode.ID + "'")[0];

            string shareUsers = GetShareUsers() + workFlowSign.Principal;
            // Convert.ToDateTime requires 审批时间 to hold a value that can be converted to a date.
            new WorkFlowInstanceDAO().UpdateWFInstance(wfInstanceID, Convert.ToDateTime(drApp1["审批时间"]), shareUsers, drApp1["审批结果"].ToString(), "结束", activeNode.ApproverID, drApp1["审批人姓名"].ToString());
        }
    }
    #endregion
}
