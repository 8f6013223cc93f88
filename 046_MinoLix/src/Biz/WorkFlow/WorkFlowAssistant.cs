/*
 * Exposes workflow operations behind IWorkFlowAssistant. Most public methods wrap one or two DAO
 * or helper calls in try/catch, turn an exception into error text through ExceptionHandler (a few
 * use NLog or ex.Message instead), and report success as the bool result with the data in out
 * parameters, often as XML built by DSXmlConvertor from a DataSet. The largest path is
 * GetWorkFlowOperateState: it loads the approval records and checks the instance run status, the
 * 终审标志 flag and, for fixed flows, the 执行审签 lock and the post-based approver swap. It then asks
 * GetWFOperateState for the user's state, fetches next-node staff through GetNextNodeEmpInfo or
 * GetChangeAppEmpNodeInfo, and lets GetExecOperation set the button flags. The two
 * CanEditApproveData overloads decide whether the business row may be edited, based on approval
 * rows, the instance status and step or module settings. The class keeps no fields, so calls share
 * state only through the database.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using MinoLix.Common;
using MinoLix.Common.EmException;
using MinoLix.BussinessCooperation.WorkFlowLib.FlowGraphic;
using MinoLix.BussinessCooperation.WorkFlowLib;
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Xml;
using MinoLix.DA.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.DA;
using MinoLix.Biz.WFPDFCreator;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;




namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// Has no instance fields; methods create the DAO and helper objects they need inside their own
    /// bodies, so repeated calls on one instance carry no data from one call to the next.
    /// </summary>
    public class WorkFlowAssistant : IWorkFlowAssistant
    {
        #region 获取当前数据是否允许审批人可以从自由流直接办结审批
        /// <summary>
        /// 获取当前数据是否允许审批人可以从自由流直接办结审批
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="IsShowEndBtn"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetAbleEndFlowInFree(int GNID, out bool IsShowEndBtn, out string errMsg)
        {
            // The out values are set before the try, so the failure path returns false with the
            // flag off and errMsg holding the handler's text.
            IsShowEndBtn = false;
            errMsg = string.Empty;
            try
            {
                // Reads the module's workflow settings for this function id. An empty result is
                // pushed into the catch below by a bare Exception, so a missing setting reads as a
                // failed call rather than as "flag off".
                DataSet ddr = new CommonModelDAO().GetSysConfigForWF(GNID);
                if (DataSetUtil.IsEmptyRows(ddr))
                {
                    throw new Exception();
                }
                object IsShowEndBtnStr = ddr.Tables[0].Rows[0]["允许自由流审批人终审"];

                // DBNull counts as false. Otherwise the cell text goes through bool.Parse, so a
                // stored true gives "True" and turns the flag on. Text that bool.Parse rejects
                // throws FormatException, which the catch turns into a false return.
                IsShowEndBtn = ((IsShowEndBtnStr != DBNull.Value && bool.Parse(IsShowEndBtnStr.ToString())) ? true : false);
                // True here only says that the setting was read; the answer itself is in
                // IsShowEndBtn.
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 根据职位编号获得时间容差
        /// <summary>
        /// 根据职位编号获得时间容差
        /// </summary>
        /// <param name="postId"></param>
        /// <param name="span"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTimeSpanByPostId(string postId, out double span, out string errMsg)
        {
            span = 0;
            errMsg = string.Empty;
            try
            {
                // The DAO's value is passed through unchanged. On an exception span stays 0 and
                // the method returns false, so callers must test the result before treating 0 as a
                // real tolerance.
                span = new PostDAO().GetTimeSpanByPostId(postId);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        # region 获得删除流程步骤提交记录

        /// <summary>
        /// 获得删除流程步骤提交记录
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="outXml">删除流程步骤提交记录</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetNotDelExpSPHQ(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
               

                // Reads the deletion-request records matching the workflow sign and serializes
                // them to XML for the caller.
                DataSet dsRecord = new DeleteFlowStepDAO().GetDataSet(workFlowSign);

                outXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsRecord);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the neighbouring methods, this one returns the raw exception message and
                // logs straight to NLog instead of going through ExceptionHandler.
                errMsg = ex.Message;
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }
        #endregion

        #region 获取全部的删除审签记录

        /// <summary>
        /// 获取全部的删除审签记录
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="outXml">审批记录</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetAllExpSPHQApplay(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Uses the same DAO class as GetNotDelExpSPHQ but a different query. Errors take
                // the ExceptionHandler path.
                DataSet dsRecord = new DeleteFlowStepDAO().GetAllExpSPHQApplay(workFlowSign);

                outXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsRecord);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 在删除步骤表中记录已经删除的审签会签步骤
        /// <summary>
        /// 在删除步骤表中记录已经删除的审签会签步骤
        /// </summary>
        /// <param name="workFlowSign">实体类</param>
        /// <param name="deleteType">删除类型“1表示删除审签”，“2表示删除会签步骤”</param>
        /// <param name="flowStepID">审批的步骤ID</param>
        /// <param name="note">删除原因</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool AddDeleteFlowStep(WorkFlowSign workFlowSign, string deleteType, string flowStepID, string note, out string errMsg)
        {
            errMsg = string.Empty;
            int i = 0;
            try
            {
                // The returned count is the number of deletion records written. Only a positive
                // count starts the follow-up steps below.
                i = (new DeleteFlowStepDAO()).AddDeleteFlowStep(workFlowSign, deleteType, flowStepID, note);
                if (i > 0)
                {
                    // Adds a reminder addressed to the user "Admin" and saves it, then sets this
                    // function, row and principal's workflow instance to "暂停".
                    // GetWorkFlowOperateState treats "暂停" as a hold: non-principals get Hanged,
                    // and the principal gets Hanged while GetUndisposedWFDelApply returns a count
                    // above zero.
                    WorkFlowRemindBL wfRemindBL = new WorkFlowRemindBL(workFlowSign);
                    wfRemindBL.AddRemind("审批会签删除", "要求删除流程步骤", "Admin", true);
                    wfRemindBL.UpdateRemind();
                    // rejectDeleteStep reverses this by setting the status back to "启动".
                    // CanEditApproveData also requires "启动" before it allows edits.
                    new WorkFlowInstanceDAO().UpdateWFInstance(workFlowSign.Gnid, workFlowSign.KeyFieldValue, workFlowSign.Principal, "暂停");
                    return true;
                }
                else
                {
                    // If no row was written, the method reports a fixed message and returns false,
                    // without adding a reminder or changing the status.
                    errMsg = "申请异常审批会签记录添加失败";
                    return false;
                }

            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 驳回删除审批提交记录
        /// <summary>
        /// 驳回删除审批提交记录(修改(提醒说明)字段)
        /// </summary>
        /// <param name="gnid">功能点ID</param>
        /// <param name="sourceID">当前数据ID</param>
        /// <param name="principalID">责任人ID</param>
        /// <param name="regectid">驳回的ID</param>
        /// <param name="rejectRemind">驳回的提醒说明</param>
        /// <returns>bool</returns>
        public bool rejectDeleteStep(int gnid, string sourceID, string principalID, string regectid, string rejectRemind, out string errMsg)
        {
            int i = 0;
            try
            {
                // Writes the rejection note onto the deletion record named by regectid. The
                // instance is restarted only when that update touched at least one row.
                i = (new DeleteFlowStepDAO()).UpdateRejectRemind(regectid, rejectRemind);
                if (i > 0)
                {
                    // Setting "启动" lifts the "暂停" hold placed by AddDeleteFlowStep, so
                    // GetWorkFlowOperateState stops returning Hanged for this row on that account.
                    new WorkFlowInstanceDAO().UpdateWFInstance(gnid, sourceID, principalID, "启动");
                    errMsg = "";
                    return true;
                }
                // errMsg is an out parameter that is not set before the try, so it is assigned on
                // all three exits.
                errMsg = "驳回删除审批失败";
                return false;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获得该删除步骤的节点类型
        /// <summary>
        /// 获得删除流程步骤的节点类型是否是"会签"
        /// </summary>
        /// <param name="workFlowSign">实体类</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool</returns>
        public bool GetSPHQNodeType(WorkFlowSign workFlowSign, int flowStepID, out bool isHQ, out string errMsg)
        {
            isHQ = false;
            errMsg = "";
            try
            {
                // isHQ stays false when the DAO throws, so a false isHQ means something only
                // together with a true return.
                isHQ = new DeleteFlowStepDAO().GetSPHQNodeType(workFlowSign, flowStepID);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 6.0 获取审批结果
        /// <summary>
        /// 获取审批结果
        /// </summary>
        /// <param name="workFlowSign">工作流会签类</param>
        /// <param name="appResultXml">审批记录XML</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>返回是否赋值成功</returns>
        public bool GetApproveResult(WorkFlowSign workFlowSign, out string appResultXml, out string errorInfo)
        {
            appResultXml = string.Empty;
            errorInfo = string.Empty;
            try
            {
                // GetAppResult is the same query that feeds GetExecuteRemindFlag and
                // GetWFRunImage; here its whole result is returned as XML.
                DataSet dsAppResult = new ApproveRecordDAO().GetAppResult(workFlowSign);
                appResultXml = DSXmlConvertor.GetXmlFromDS(dsAppResult);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 6.0 获得工作流图片

        /// <summary>
        /// 获取工作流图片
        /// </summary>
        /// <param name="workFlowTemplateID">工作流模板ID</param>
        /// <param name="WFImage">工作流图片</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>返回是否运行正常</returns>
        public bool GetWorkFLowImage(string workFlowTemplateID, out byte[] WFImage, out string errorInfo)
        {
            errorInfo = string.Empty;
            WFImage = null;
            try
            {
                // Builds the image in three steps on one DrawEntireFlow created from the template
                // id: construct it, call EvaluateToList, then call ObtainBinaryImage for the
                // bytes. WFImage stays null if any of these steps throws.
                DrawEntireFlow pFlow = new DrawEntireFlow(workFlowTemplateID);
                pFlow.EvaluateToList();
                WFImage = pFlow.ObtainBinaryImage();
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获取审批结果报表
        /// <summary>
        /// 获取审批结果报表
        /// </summary>
        /// <param name="workFlowSign">工作流会签类</param>
        /// <param name="resultXml">审批记录XML</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>返回是否成功</returns>
        public bool GetApprovedResultReport(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo)
        {
            errorInfo = string.Empty;
            resultXml = string.Empty;
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获取审批日志
        /// <summary>
        /// 获取审批日志
        /// </summary>
        /// <param name="workFlowSign">工作流会签类</param>
        /// <param name="resultXml">审批记录XML</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>返回是否成功</returns>
        public bool GetApproveLog(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo)
        {
            errorInfo = string.Empty;
            resultXml = string.Empty;
            try
            {
                // ToXmlString converts the approval-record DataSet directly, whereas the
                // neighbouring methods use DSXmlConvertor.GetXmlFromDS.
                resultXml = new ApproveRecordDAO().GetDataSetFromApproveRecord(workFlowSign).ToXmlString();
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 调用意见模版添加方法
        /// <summary>
        /// 调用意见模版添加方法
        /// </summary>
        /// <param name="userID">参数userID</param>
        /// <param name="mindType">参数mindType</param>
        /// <param name="mind">参数mind</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>bool</returns>
        public bool AddMindTemplateData(string userID, string mindType, string mind, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // This and the next three methods are thin MindTemplate wrappers. Each forwards
                // its arguments and returns true if no exception escapes; otherwise it returns
                // false with the handler's message.
                new MindTemplate().AddMindTemplateData(userID, mindType, mind);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 调用意见模版获取方法

        /// <summary>
        /// 调用意见模版获取方法
        /// </summary>
        /// <param name="userID">上下文用户</param>
        /// <param name="mindTemplateData">返回的模板数据集</param>
        /// <param name="errorInfo">错误文本</param>
        /// <returns>bool</returns>
        public bool GetMindTemplateData(string userID, out string mindTemplateData, out string errorInfo)
        {
            errorInfo = string.Empty;
            mindTemplateData = string.Empty;
            try
            {
                // Returns the template data string from MindTemplate as it comes; it stays empty
                // on failure.
                mindTemplateData = new MindTemplate().GetMindTemplateData(userID);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 调用意见模版修改方法

        /// <summary>
        /// 调用意见模版修改方法
        /// </summary>
        /// <param name="mindId">意见编号</param>
        /// <param name="mindType">意见类型</param>
        /// <param name="mind">正文</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>bool</returns>
        public bool ModifyMindTemplateData(int mindId, string mindType, string mind, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                new MindTemplate().ModifyMindTemplateData(mindId, mindType, mind);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }

        #endregion

        #region 调用意见模版删除方法
        /// <summary>
        /// 调用意见模版删除方法
        /// </summary>
        /// <param name="mindId">删除的编号</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>返回标志</returns>
        public bool DeleteMindTemplateData(int mindId, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                new MindTemplate().DeleteMindTemplateData(mindId);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 6.0 判断并返回流程操作状态
        /// <summary>
        /// 判断并返回流程操作状态
        /// </summary>
        /// <param name="workFlowSign">工作流标志</param>
        /// <param name="workFlowOperateState">返回的审批标志</param>
        /// <param name="execOperation">按钮状态类</param>
        /// <param name="workFlowType">工作流类型</param>
        /// <param name="NextNodeEmpInfo">下一节点员工信息</param>
        /// <param name="wfTempId">参数 wfTempId</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>bool</returns>
        public bool GetWorkFlowOperateState(WorkFlowSign workFlowSign, out WorkFlowOperateState workFlowOperateState, out ExecOperation execOperation, out string workFlowType,
                                            out string NextNodeEmpInfo, out string wfTempId, out string errorInfo)
        {
            // The defaults describe a user with nothing to do: state NoNeed, no insert before or
            // after, no consultation and no special node. The early returns below skip
            // GetExecOperation, so on those paths the button flags keep these defaults.
            workFlowOperateState = WorkFlowOperateState.NoNeed;

            //业务操作对象
            DataSetStorage storage = new DataSetStorage();

            execOperation = new ExecOperation();
            //普通插入节点
            execOperation.IsAbleInsertPre = EnumInsertNode.UnAble;
            execOperation.IsAbleInsertAft = EnumInsertNode.UnAble;
            execOperation.IsAbleConsultMind = false;
            execOperation.IsSpecialNode = false;
            workFlowType = string.Empty;
            NextNodeEmpInfo = string.Empty;
            errorInfo = string.Empty;
            wfTempId = "";
            try
            {
                // Loads all approval records for the sign. The code treats the last row as the
                // current record and reads the flow type and template id from it.
                DataSet ds = new ApproveRecordDAO().GetDataSetFromApproveRecord(workFlowSign);

                DataSet dsFlowStep = null;

                // An empty record set means no flow has started yet for this business row.
                int dsLength = ds.Tables[0].Rows.Count;

                if (dsLength == 0)
                {
                    //第一次进入办理状态有两种情况：1.发起流程（是责任人） 2.查看（非责任人）
                    if (workFlowSign.UserId == workFlowSign.Principal)
                    {
                        // For the principal, the start permission comes from GetEmpInfoLaunchWF. A
                        // 0 throws EmCustomException, which the catch turns into errorInfo and a
                        // false return; any other value gives Start. A non-principal opening a row
                        // with no records gets HavingInFlow. In both cases workFlowType stays
                        // empty, and GetExecOperation then gives the principal
                        // IsAbleSuBmitAppMoot.
                        int start = new EmployeeDAO().GetEmpInfoLaunchWF(workFlowSign.Principal);
                        if (start == 0)
                        {
                            throw new EmCustomException("你不允许发起工作流。");
                        }

                        workFlowOperateState = WorkFlowOperateState.Start;
                    }
                    else
                    {
                        workFlowOperateState = WorkFlowOperateState.HavingInFlow;
                    }

                }
                else
                {
                    // dsLength is at least 1 in this branch, so dsLength - 1 indexes the last row.
                    DataRow lastDr = ds.Tables[0].Rows[dsLength - 1];

                    workFlowType = lastDr["流程类型"].ToString();
                    wfTempId = lastDr["流程编号"].ToString();

                    //流程实例状态处理
                    string flowRunstatus = new WorkFlowInstanceDAO().GetFlowRunStatus(lastDr["流程实例编号"].ToString());
                    // A run status of "暂停" (set by AddDeleteFlowStep) or "变更审批" puts the row on
                    // hold. A non-principal gets Hanged at once. The principal is held only while
                    // GetUndisposedWFDelApply returns a positive count; with a zero count the
                    // checks below run as usual.
                    if (flowRunstatus == "暂停" || flowRunstatus == "变更审批")
                    {
                        if (workFlowSign.UserId != workFlowSign.Principal)  //非责任人进来查看
                        {
                            workFlowOperateState = WorkFlowOperateState.Hanged;
                            return true;
                        }
                        else  //责任人进来看
                        {
                            int processedDelApplyCounts = new DeleteFlowStepDAO().GetUndisposedWFDelApply(workFlowSign);
                            if (processedDelApplyCounts > 0)
                            {
                                workFlowOperateState = WorkFlowOperateState.Hanged;
                                return true;
                            }
                        }
                    }

                    #region 终审

                    // A single row anywhere in the records with 终审标志=1 sends the method to
                    // GetWFCloseState. That method returns LastsExamine for both flow types, and
                    // the method returns here without computing button flags.
                    if (ds.Tables[0].Select("终审标志=1").Length > 0)
                    {
                        workFlowOperateState = GetWFCloseState(workFlowSign, ds, workFlowType);
                        return true;
                    }

                    #endregion

                    #region 固定工作流

                    // In fixed flows, lock handling and the approver swap run only when someone
                    // other than the principal opens the row.
                    if (workFlowType == "固定工作流")
                    {
                        if (workFlowSign.UserId != workFlowSign.Principal)  //如果不是责任人审批
                        {
                            // getPositionIDs returns the user's posts as a quoted list such as
                            // 'P1','P2', ready to go inside an IN clause. A user without an
                            // employee row gets an empty string, which skips this block.
                            string PositionIDs = getPositionIDs(workFlowSign.UserId);
                            if (!string.IsNullOrEmpty(PositionIDs))
                            {
                                // Selects rows with 流程步骤状态 '待处理' and 提交目的 '审批' that are open to
                                // this user. A row qualifies either when it is post-based
                                // (是否岗位审批=1) and its 岗位编号 is one of the user's posts, or when its
                                // proxy flag 审批人代理标志 is 1, whatever its post. The first match is
                                // the row that gets locked and reassigned.
                                DataRow[] undisposedDR = ds.Tables[0].Select("( (是否岗位审批=1 and 岗位编号 in (" + PositionIDs + ")) or 审批人代理标志=1 ) and 流程步骤状态='待处理' and 提交目的='审批'");
                                // When a match exists, the lock handling below is followed by
                                // ModifyPostAppUser. That call may rewrite the approver columns of
                                // the matched row inside ds itself, so later checks on ds see this
                                // user as the approver.
                                if (undisposedDR.Length > 0)
                                {
                                    ApproveLockDAO lockDao = new ApproveLockDAO();
                                    // The 执行审签 lock is looked up by the matched row's 编号.
                                    DataSet dsLockRecord = lockDao.GetLockRecord(undisposedDR[0]["编号"].ToString(), "执行审签");
                                    // Locking applies only when the user is the row's named or
                                    // original approver. A user who matched through a post alone
                                    // goes straight to the approver swap.
                                    if (workFlowSign.UserId == undisposedDR[0]["审批人编号"].ToString() || workFlowSign.UserId == undisposedDR[0]["最初审批人编号"].ToString())  //不是代理
                                    {
                                        //如果加锁了且不是当前用户加的，打开就直接返回不允许操作“执行审签”
                                        if (dsLockRecord.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow dr = dsLockRecord.Tables[0].Rows[0];
                                            // A lock held by another user blocks only while
                                            // IsOnline reports that user as online; the result is
                                            // then LockApp. If the holder is offline, the lock
                                            // keyed by the lock row's 审批记录编号 is deleted and
                                            // inserted again for this user. A lock this user
                                            // already holds is left as it is.
                                            if (dr["审批人编号"].ToString() != workFlowSign.UserId)
                                            {
                                                bool IsOnline = lockDao.IsOnline(dr["审批人编号"].ToString());
                                                if (IsOnline)
                                                {
                                                    workFlowOperateState = WorkFlowOperateState.LockApp;
                                                    return true;
                                                }
                                                else //当前用户持有执行审签锁,切换工作
                                                {
                                                    string lockRecordId = dr["审批记录编号"].ToString();
                                                    lockDao.DeleteLockRecord(lockRecordId, "执行审签");
                                                    lockDao.InsertLockRecord(lockRecordId, "执行审签", workFlowSign.UserId);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //加锁
                                            bool locked = lockDao.InsertLockRecord(undisposedDR[0]["编号"].ToString(), "执行审签", workFlowSign.UserId);
                                            // With no lock present, one is inserted for this user.
                                            // A false from InsertLockRecord is treated the same as
                                            // finding a foreign lock and returns LockApp.
                                            if (!locked)
                                            {
                                                workFlowOperateState = WorkFlowOperateState.LockApp;
                                                return true;
                                            }
                                        }
                                    }

                                    //更新审批人
                                    ModifyPostAppUser(ds, workFlowSign, PositionIDs);
                                }
                                else
                                {
                                    // Without a matching 审批 row, the user may still hold a proxied
                                    // '待处理' 会签 row as named or original approver. The same lock
                                    // rules apply, except that the insert result is not checked
                                    // and no approver swap follows.
                                    undisposedDR = ds.Tables[0].Select("(审批人编号='" + workFlowSign.UserId + "' OR 最初审批人编号='" + workFlowSign.UserId + "') and 审批人代理标志=1 and 流程步骤状态='待处理' and 提交目的='会签'");
                                    if (undisposedDR.Length > 0)
                                    {
                                        ApproveLockDAO lockDao = new ApproveLockDAO();
                                        DataSet dsLockRecord = lockDao.GetLockRecord(undisposedDR[0]["编号"].ToString(), "执行审签");
                                        //如果加锁了且不是当前用户加的，打开就直接返回不允许操作“执行审签”
                                        if (dsLockRecord.Tables[0].Rows.Count > 0)
                                        {
                                            DataRow dr = dsLockRecord.Tables[0].Rows[0];
                                            if (dr["审批人编号"].ToString() != workFlowSign.UserId)
                                            {
                                                bool IsOnline = lockDao.IsOnline(dr["审批人编号"].ToString());
                                                if (IsOnline)
                                                {
                                                    workFlowOperateState = WorkFlowOperateState.LockApp;
                                                    return true;
                                                }
                                                else //当前用户持有执行审签锁,切换工作
                                                {
                                                    string lockRecordId = dr["审批记录编号"].ToString();
                                                    lockDao.DeleteLockRecord(lockRecordId, "执行审签");
                                                    lockDao.InsertLockRecord(lockRecordId, "执行审签", workFlowSign.UserId);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            lockDao.InsertLockRecord(undisposedDR[0]["编号"].ToString(), "执行审签", workFlowSign.UserId);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #region 自由工作流

                    if (workFlowType == "自由工作流")
                    {
                        // In free flows, the expert-opinion history button is turned on when
                        // GetAllExpertMindCountByUId counts at least one entry for this sign.
                        // Fixed flows leave IsShowExpMindHistory untouched.
                        int count = new ConsultMindDAO().GetAllExpertMindCountByUId(workFlowSign);
                        if (count > 0)
                        {
                            execOperation.IsShowExpMindHistory = true;
                        }
                    }

                    #endregion

                    #region  获取状态判断增加功能

                    //获取状态判断增加功能
                    workFlowOperateState = GetWFOperateState(workFlowSign, ds);

                    // From here the state set just above by GetWFOperateState decides the rest.
                    // nextWorkFlowNode and dsFlowStep are filled only on the ActivatePost or
                    // ActivateProxy path.
                    WorkFlowNode nextWorkFlowNode = null;

                    bool Isweituo = false;
                    //得到下一节点的员工信息
                    if (workFlowOperateState == WorkFlowOperateState.ActivatePost || workFlowOperateState == WorkFlowOperateState.ActivateProxy)
                    {
                        // GetNextNodeEmpInfo also hands back the flow-step DataSet it loaded,
                        // which GetExecOperation then reuses instead of querying again.
                        NextNodeEmpInfo = GetNextNodeEmpInfo(workFlowSign, ds, out dsFlowStep, out nextWorkFlowNode);
                        // Tags the staff XML by replacing its closing "</Root>" with an
                        // IsPositionApp element followed by "</Root>". For example,
                        // "<Root><E/></Root>" becomes
                        // "<Root><E/><IsPositionApp>true</IsPositionApp></Root>". The value is
                        // true only for a next node with pattern 审批 and post-based approval; XML
                        // without "</Root>" passes through unchanged.
                        if (NextNodeEmpInfo != string.Empty)
                        {
                            if (nextWorkFlowNode.ApprovePattern == "审批" && nextWorkFlowNode.IsPositionApp)
                            {
                                NextNodeEmpInfo = NextNodeEmpInfo.Replace("</Root>", "<IsPositionApp>true</IsPositionApp></Root>");
                            }
                            else
                            {

                                NextNodeEmpInfo = NextNodeEmpInfo.Replace("</Root>", "<IsPositionApp>false</IsPositionApp></Root>");
                            }

                        }
                    }

                    //得到换人后的员工信息
                    if (workFlowOperateState == WorkFlowOperateState.ActivateChgEmp)
                    {
                        // In the change-approver case the tag value is the bool concatenated as
                        // text, which yields "True" or "False" with a capital letter, unlike the
                        // lowercase literals used for the next-node case.
                        NextNodeEmpInfo = GetChangeAppEmpNodeInfo(workFlowSign, ds, out Isweituo);
                        if (NextNodeEmpInfo != string.Empty)
                        {
                            NextNodeEmpInfo = NextNodeEmpInfo.Replace("</Root>", "<IsPositionApp>" + Isweituo + "</IsPositionApp></Root>");
                        }
                    }
                    #endregion

                }
                //获取次状态下允许操作的按钮状态
                GetExecOperation(workFlowSign, ds, workFlowOperateState, workFlowType, ref execOperation, dsFlowStep);

                // Reached with the flags set by GetExecOperation, both after a row with no records
                // and after the state checks. The early returns above are the paths that skip it.
                return true;
            }
            catch (Exception ex)
            {
                // Out values keep whatever was assigned before the exception, so when the result
                // is false callers should look only at errorInfo.
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 查找职位编号
        /// <summary>
        /// 查找职位编号
        /// </summary>
        /// <param name="userID">当前用户</param>
        /// <returns>返回以 , 相连的岗位编号字符串</returns>
        private string getPositionIDs(string userID)
        {
            // Reads the employee view rows for the user; only the first row's 岗位编号 is used.
            DataSet dsEmpInfoView = new EmployeeDAO().RetrieveEmpInfoViewByIdList(userID);
            string PositionIDs = string.Empty;
            string WFStepAppPosition = string.Empty;
            if (dsEmpInfoView.Tables[0].Rows.Count > 0)
            {
                PositionIDs = dsEmpInfoView.Tables[0].Rows[0]["岗位编号"].ToString();
                // Rebuilds the comma list with each id in single quotes so it can go inside an IN
                // ( ) filter: "A,B" becomes "'A','B'" and "A" becomes "'A'". With no employee row
                // the method returns an empty string.
                if (PositionIDs.IndexOf(',') > 0)
                {
                    string[] positions = PositionIDs.Split(',');
                    for (int i = 0; i < positions.Length; i++)
                    {
                        if (i > 0)
                        {
                            WFStepAppPosition += ",";
                        }
                        WFStepAppPosition = WFStepAppPosition + "'" + positions[i] + "'";
                    }
                }
                else
                {
                    WFStepAppPosition = "'" + PositionIDs + "'";
                }
            }

            return WFStepAppPosition;
        }
        #endregion

        #region 替换审批人
        /// <summary>
        /// 替换审批人
        /// </summary>
        /// <param name="dsApp">审批记录表</param>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="PositionIDs">岗位编号</param>
        private void ModifyPostAppUser(DataSet dsApp, WorkFlowSign workFlowSign, string PositionIDs)
        {
            // Finds the user's pending post-based row in a fixed flow whose post is one of the
            // user's; without such a row nothing changes.
            DataRow[] postappdr = dsApp.Tables[0].Select("岗位编号 in (" + PositionIDs + ") and 是否岗位审批=1 and 流程类型='固定工作流' AND 流程步骤状态='待处理'");
            if (postappdr.Length > 0)
            {
                // Rows[0] requires the current user to have an employee row. If not, the resulting
                // IndexOutOfRangeException reaches the catch in GetWorkFlowOperateState.
                DataSet dsEmpInfo = new EmployeeDAO().RetrieveEmpInfoViewByIdList(workFlowSign.UserId);
                DataRow drEmp = dsEmpInfo.Tables[0].Rows[0];
                // The swap depends on step N-1, the step just before the pending one. For example,
                // with pending step 3, the rows at step 2 in state 完成 are examined.
                int undisposedDRStepId = Convert.ToInt32(postappdr[0]["流程步骤编号"]);

                DataRow[] hadProccessdr = dsApp.Tables[0].Select("流程步骤编号=" + (undisposedDRStepId - 1).ToString() + " AND 流程步骤状态='完成'");
                if (hadProccessdr.Length > 0)
                {
                    // The first completed row whose approver is neither this user nor the
                    // principal triggers the swap. The pending row receives this user's id, name,
                    // department and title, dsApp is saved through UpdateAda, and the loop stops,
                    // so at most one save happens. If the completed rows belong to this user or
                    // the principal, nothing is written.
                    foreach (DataRow tempdr in hadProccessdr)
                    {
                        string hadAppId = tempdr["审批人编号"].ToString();
                        if (hadAppId != workFlowSign.UserId && hadAppId != workFlowSign.Principal)
                        {
                            postappdr[0]["审批人编号"] = workFlowSign.UserId;
                            postappdr[0]["审批人姓名"] = drEmp["姓名"].ToString();
                            postappdr[0]["审批部门名称"] = drEmp["部门名称"].ToString();
                            postappdr[0]["审批人职务"] = drEmp["职务"].ToString();
                            new ApproveRecordDAO().UpdateAda(dsApp);
                            break;
                        }
                    }
                }
                else
                {
                    // With no completed row at the previous step, the swap happens whenever the
                    // user is not the principal. That holds when this is called from
                    // GetWorkFlowOperateState, because the call sits inside its non-principal
                    // branch.
                    if (workFlowSign.Principal != workFlowSign.UserId)
                    {
                        postappdr[0]["审批人编号"] = workFlowSign.UserId;
                        postappdr[0]["审批人姓名"] = drEmp["姓名"].ToString();
                        postappdr[0]["审批部门名称"] = drEmp["部门名称"].ToString();
                        postappdr[0]["审批人职务"] = drEmp["职务"].ToString();
                        new ApproveRecordDAO().UpdateAda(dsApp);
                    }
                }
            }
        }
        #endregion

        #region 获得换人审批记录下一节点人员信息
        /// <summary>
        /// 获得换人审批记录下一节点人员信息
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="dsApp">审批记录表</param>
        /// <param name="isPostionApp">是否为指定岗位审批</param>
        /// <returns>下一节点人员信息</returns>
        private string GetChangeAppEmpNodeInfo(WorkFlowSign workFlowSign, DataSet dsApp, out bool isPostionApp)
        {
            string resultNodeEmpInfo = string.Empty;
            // Takes the template id from the first approval row.
            string workFlowID = dsApp.Tables[0].Rows[0]["流程编号"].ToString();
            // The (int) cast needs an integer column, and [0] needs a non-free row in state 换人.
            // GetWorkFlowOperateState calls this only after GetWFOperateState returned
            // ActivateChgEmp, which requires a 换人 row.
            int preStepNodeEmpId = (int)dsApp.Tables[0].Select("流程类型<>'自由工作流' AND 流程步骤状态='换人'")[0]["流程步骤编号"];  //换人记录的“流程步骤编号”是下一节点的编号，所以实际上是当前节点所有员工信息


            DataSet dsflowStep = new FlowStepDAO().GetDataFromFlowStep(workFlowID);
            DataRow activeSetpNode = dsflowStep.Tables[0].Select("流程步骤编号=" + preStepNodeEmpId)[0];
            string nextStepPosition = activeSetpNode["审批岗位编号"].ToString();
            // A null 是否岗位审批 counts as no post-based approval.
            if (activeSetpNode["是否岗位审批"] != DBNull.Value)
            {
                isPostionApp = Convert.ToBoolean(activeSetpNode["是否岗位审批"]);
            }
            else
            {
                isPostionApp = false;
            }
            string nextApprovePattern = activeSetpNode["提交目的"].ToString();

            // Looks up staff for the step's posts. Unlike GetNextNodeEmpInfo, the current user
            // goes in the second argument instead of the active node's approver, and the resulting
            // XML is returned as produced.
            new EmployeeInfo
            {
                Gnid = workFlowSign.Gnid,
                RefSourceField = activeSetpNode["参考来源字段"].ToString(),
                RefSourceMode = activeSetpNode.EMGet<int>("参考数据模式"),
                KeyFieldValue = workFlowSign.KeyFieldValue
            }.WFNodeEmployeeList(nextStepPosition, workFlowSign.UserId, workFlowSign.Principal, "",
                                activeSetpNode.EMGet<int>("审批人部门参考类型"),
                                activeSetpNode.EMGet<int>("审批人部门范围"),
                                nextApprovePattern,
                                workFlowSign.Gnid, out resultNodeEmpInfo);  //取下一节点员工

            return resultNodeEmpInfo;
        }
        #endregion

        #region 获取全部的可用职位信息
        /// <summary>
        /// 获取全部的可用职位信息
        /// </summary>
        /// <param name="postInfo">返回的职位信息</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>标识</returns>
        public bool GetAllUseAblePostInfo(out string postInfo, out string errorInfo)
        {
            postInfo = string.Empty;
            errorInfo = string.Empty;
            try
            {
                // Returns all usable posts from PostDAO, converted to XML.
                postInfo = DSXmlConvertor.GetXmlFromDS(new PostDAO().GetUesAblePostInfo());
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获得审签记录

        /// <summary>
        /// 获得审签记录
        /// </summary>
        /// <param name="GNID">功能点ID</param>
        /// <param name="SourceID">当前数据ID</param>
        /// <returns>string</returns>
        public string GetSPRecord(int GNID, string SourceID)
        {
            string dataXml = "";
            // There is no try/catch here: DAO and conversion errors propagate to the caller,
            // unlike in the bool-returning methods.
            DataSet spRecord = new ApproveRecordDAO().GetSPRecord(GNID, SourceID);
            dataXml = DSXmlConvertor.GetXmlFromDS(spRecord);
            return dataXml;
        }
        #endregion

        #region 根据功能点id和源数据ID来获取责任人
        /// <summary>
        /// 根据功能点id和源数据ID来获取责任人
        /// </summary>
        /// <param name="Gnid">功能点id</param>
        /// <param name="KeyFieldValue">源数据ID</param>
        /// <returns>责任人</returns>
        public string GetPrincipal(int Gnid, string KeyFieldValue)
        {
            // The module settings are read before the empty-key check, so the settings query runs
            // even when the method then returns an empty string.
            DataSet ds = new ModuleListDAO().GetSysConfigForWF(Gnid);
            if (String.IsNullOrEmpty(KeyFieldValue))
            {
                return "";
            }
            // Rows[0] requires a settings row for the function id. The table and key-field names
            // taken from it locate the business row.
            string ssTableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
            string keyField = ds.Tables[0].Rows[0]["关键字段名称"].ToString();
            //首先判断一下表是否有“责任人”列


            DataSet oldDs = new CommonModelDAO().NullDataSet(ssTableName);
            // An empty DataSet for the table is fetched only to inspect its columns. A table
            // without a 责任人 column yields an empty principal.
            if (!oldDs.Tables[0].Columns.Contains("责任人"))
            {
                return "";
            }
            // ToString is called directly on the looked-up value, and there is no try/catch, so a
            // failure surfaces to the caller.
            string responsiblePerson = new DataSetStorage().GetOneRowOneFieldFromTable(ssTableName, keyField, "责任人", KeyFieldValue).ToString();

            return responsiblePerson;
        }
        #endregion

        #region 加载专家意见记录

        /// <summary>
        /// 加载专家意见记录
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="xmlMindHistory">意见记录信息XML</param>
        /// <param name="errorInfo">错误提示信息</param>
        /// <returns>返回是否成功</returns>
        public bool GetMindHistory(WorkFlowSign workFlowSign, out string xmlMindHistory, out string errorInfo)
        {
            xmlMindHistory = string.Empty;
            errorInfo = string.Empty;
            bool function = false;
            try
            {
                // Loads all consultation records for the sign.
                DataSet ds = new ConsultMindDAO().GetDataSet(workFlowSign);
                // "Admin" and the principal see every record. Other users see only the records
                // sharing the 审批记录编号 of the first row where they are 征询人 or 发表人. A user who
                // appears in none gets true with empty XML.
                if (workFlowSign.UserId != "Admin" && workFlowSign.UserId != workFlowSign.Principal)
                {
                    DataRow[] dataTaskRow = ds.Tables[0].Select("征询人编号='" + workFlowSign.UserId + "' OR 发表人编号='" + workFlowSign.UserId + "'");
                    if (dataTaskRow.Length == 0)
                    {
                        return true;
                    }
                    string spbjbh = dataTaskRow[0]["审批记录编号"].ToString();
                    // Rows with another 审批记录编号 are marked with Delete inside the loop. For
                    // Unchanged rows, Delete only sets their state, so enumerating Rows can
                    // continue. AcceptChanges then drops them before serialization.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["审批记录编号"].ToString() != spbjbh)
                        {
                            dr.Delete();
                        }
                    }
                    ds.AcceptChanges();
                }

                // Changes the caption of the 发表人姓名 column before serialization; the column name
                // itself stays the same.
                ds.Tables[0].Columns["发表人姓名"].Caption = "发表意见人";
                xmlMindHistory = DSXmlConvertor.GetXmlFromDS(ds);
                function = true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            // function stays false when an exception is caught, and errorInfo then explains the
            // false result.
            return function;
        }

        #endregion

        #region 获取工作流阶段状态，除终审之外
        /// <summary>
        /// 获取工作流阶段状态，除终审之外
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="dsAppRecord">审批记录数据集</param>
        /// <returns>ApprovalStatus</returns>
        private WorkFlowOperateState GetWFOperateState(WorkFlowSign workFlowSign, DataSet dsAppRecord)
        {
            // A WorkFlowContext built from the function id and row key supplies the last approval
            // record and, through GetSubmitProxyAppRec, a related proxy record; both come from the
            // context, not from dsAppRecord. The checks below run in a fixed order, and the first
            // match returns.
            WorkFlowContext context = new WorkFlowContext(workFlowSign.Gnid, workFlowSign.KeyFieldValue);

            ApproveRecord lastAppRecItem = context.AppRecordCollection.LastApproveRecord();
            ApproveRecord preAppRecItem = context.GetSubmitProxyAppRec(lastAppRecItem);
            // When a proxy record exists and its approver is this user, the state is
            // ActivateProxy.
            if (preAppRecItem != null)
            {
                if (preAppRecItem.ApproverID == workFlowSign.UserId)
                {
                    return WorkFlowOperateState.ActivateProxy;
                }
            }

            // This is the second ActivateProxy case. The last record belongs to this user, and the
            // flow type read from the first row is not free. Its state is none of 未处理, 待处理, 修改挂起,
            // 挂起 or 废弃. No 会签 row may be 待处理 or 等待征询意见.
            if (!DataSetUtil.IsNullOrEmpty(dsAppRecord) && !DataSetUtil.IsEmptyRows(dsAppRecord))
            {

                  if ((lastAppRecItem.ApproverID == workFlowSign.UserId)
                    && (dsAppRecord.Tables[0].Rows[0]["流程类型"].ToString() != "自由工作流")
                    && (lastAppRecItem.FlowStepState != "未处理")
                    && (lastAppRecItem.FlowStepState != "待处理")
                    && (lastAppRecItem.FlowStepState != "修改挂起")
                      && (lastAppRecItem.FlowStepState != "挂起")
                      && (lastAppRecItem.FlowStepState != "废弃")
                    && ((dsAppRecord.Tables[0].Select("(流程步骤状态='待处理'OR 流程步骤状态='等待征询意见') AND 提交目的='会签'").Length) < 1)
                      )
                {
                    return WorkFlowOperateState.ActivateProxy;
                }
            }  //没有涉及对流程步骤情况以及授权代理状态进行判断

            //判断是否有换人操作状态
            if ((dsAppRecord.Tables[0].Select("流程步骤状态='换人'")).Length > 0)
            {
                // A row in state 换人 gives ActivateChgEmp ahead of the checks that follow.
                return WorkFlowOperateState.ActivateChgEmp;
            }

            DataRow[] res;

             // While a row is 等待征询意见, the user gets WaitExpertMind only if the consultation table
             // holds a '待处理' entry with them as 发表人. Otherwise checking continues.
             if ((dsAppRecord.Tables[0].Select("流程步骤状态='等待征询意见'")).Length > 0)
             {
                 DataSet dsMind = new ConsultMindDAO().GetDataSet(workFlowSign);
                 res = dsMind.Tables[0].Select("流程步骤状态='待处理' AND 发表人编号='" + workFlowSign.UserId + "'");
                 if (res.Length > 0)
                 {
                     return WorkFlowOperateState.WaitExpertMind;
                 }
             }



            

            // Looks for the user's own '待处理' row, as named or original approver. The first match
            // decides: BeExam for 提交目的 审批, Countersign for anything else. GetExecOperation runs
            // the same filter and relies on this match when it reads dataTaskRow[0].
            res = dsAppRecord.Tables[0].Select("(审批人编号='" + workFlowSign.UserId + "' OR 最初审批人编号='" + workFlowSign.UserId + "') AND 流程步骤状态='待处理'");
            if (res.Length > 0)
            {
                //代理还是审批还是会签
                if (res[0]["提交目的"].ToString() == "审批")
                {
                    return WorkFlowOperateState.BeExam;

                }
                else
                {
                    return WorkFlowOperateState.Countersign;

                }
            }

            //判断是否当前节点是审批过的并且工作流多条并行
            if ((dsAppRecord.Tables[0].Select("流程步骤状态='待处理' AND 提交目的='审批'")).Length > 0)
            {
                // A '待处理' 审批 row not matched above gives Another. Failing that, a 会签 row that is
                // 待处理 or 等待征询意见 gives OtherCounterSign.
                return WorkFlowOperateState.Another;

            }


             //判断是否当前节点是审批过的并且工作流多条并行
            if ((dsAppRecord.Tables[0].Select("(流程步骤状态='待处理'OR 流程步骤状态='等待征询意见') AND 提交目的='会签'")).Length > 0)
            {
                return WorkFlowOperateState.OtherCounterSign;

            }

            //判断当前人是否是责任人,而且不是在审批记录中审批过，searchSql可能要改
            //先找该人是否审批修改过,然后再看是否值已经被审批后修改过,否则就是挂起
            DataRow[] dataRowSN = dsAppRecord.Tables[0].Select("责任人='" + workFlowSign.UserId + "' AND 流程步骤状态='修改挂起'");
            // For a 责任人 with a 修改挂起 row, the business row's 修改日期 is compared with that row's 审批时间.
            // An edit at or before the approval time gives Modified; a later one gives
            // PostModified, for example approval at 10:00 and edit at 11:00. A null or empty date
            // becomes DateTime.MinValue and so gives Modified; a value that is not a DateTime
            // fails the cast.
            if (dataRowSN != null && dataRowSN.Length > 0)
            {
                DataSet ds = new ModuleListDAO().GetSysConfigForWF(workFlowSign.Gnid);
                DataSetStorage storage = new DataSetStorage();




                // Rows[0] of the module settings supplies the table and key field used to read
                // 修改日期.
                string tableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
                string keyField = ds.Tables[0].Rows[0]["关键字段名称"].ToString();
                object modifyTemp = storage.GetOneRowOneFieldFromTable(tableName, keyField, "修改日期", workFlowSign.KeyFieldValue);
                DateTime modifyDate = ((modifyTemp == null || string.IsNullOrEmpty(modifyTemp.ToString())) ? DateTime.MinValue : (DateTime)modifyTemp);

                DateTime examineDate = (DateTime)(dataRowSN[0]["审批时间"]);
                //判断修改日期和审批日期
                if (modifyDate.CompareTo(examineDate) <= 0)
                {
                    return WorkFlowOperateState.Modified;
                }
                else
                {
                    return WorkFlowOperateState.PostModified;
                }
            }

            // ActivatePost needs a non-free row in state 已处理, the user to be the principal, and no
            // proxy record from the context. Anything left after this check is NoNeed.
            if ((dsAppRecord.Tables[0].Select("流程类型<>'自由工作流' AND 流程步骤状态='已处理'").Length) > 0 && workFlowSign.UserId == workFlowSign.Principal && preAppRecItem == null)
            {
                return WorkFlowOperateState.ActivatePost;

            }

            return WorkFlowOperateState.NoNeed;
        }
        #endregion

        #region 仅针对终审情况，其他情况在GetWFOperateState中
        /// <summary>
        /// 仅针对终审情况，其他情况在GetWFOperateState中
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="dsAppRecord">审批记录数据集</param>
        /// <param name="workFlowType">工作流类型</param>
        /// <returns>终审标志</returns>
        private WorkFlowOperateState GetWFCloseState(WorkFlowSign workFlowSign, DataSet dsAppRecord, string workFlowType)
        {
            // Free flows return LastsExamine at once. Fixed flows first read the current step
            // number and the template's step count, then also return LastsExamine.
            if (workFlowType == "自由工作流")
            {
                //已经签了，可以设置为终审了
                return WorkFlowOperateState.LastsExamine;
            }

            int dsAppRecordRowCounts = dsAppRecord.Tables[0].Rows.Count;
            int wfCurStepNum = (int)dsAppRecord.Tables[0].Rows[dsAppRecordRowCounts - 1]["流程步骤编号"];
            string wfId = dsAppRecord.Tables[0].Rows[0]["流程编号"].ToString();
            int wfLastStepNum = new FlowStepDAO().GetCountFromFlowStep(wfId);



            return WorkFlowOperateState.LastsExamine;
        }
        #endregion

        #region 获得次状态下允许操作的按钮状态
        /// <summary>
        /// 获得次状态下允许操作的按钮状态
        /// </summary>
        /// <param name="workFlowSign">工作流参数实体类</param>
        /// <param name="dsApprRecord">审批记录数据集</param>
        /// <param name="workFlowOperateState">审批节点状态</param>
        /// <param name="workFlowType">工作流类型</param>
        /// <param name="execOperation">返回的按钮状态集合</param>
        /// <param name="_dsFlowStep">流程步骤表，已获取时传入，为空时重新查询。</param>
        private void GetExecOperation(WorkFlowSign workFlowSign, DataSet dsApprRecord,
                                        WorkFlowOperateState workFlowOperateState, string workFlowType,
                                        ref ExecOperation execOperation, DataSet _dsFlowStep)
        {
            //工作流授权表操作对象
            ModuleListDAO storage;
            //获取工作流授权表数据集
            DataSet dsWFWarrant;
            //审批记录数据行数组
            DataRow[] dataTaskRow;

            // The flags are set on two branches. The principal's buttons depend on flow type and
            // state; an approver's depend on the flow-step settings of their pending row. The
            // opinion-visibility check at the end applies to both branches.
            if (workFlowSign.UserId == workFlowSign.Principal)
            {
                #region 责任人审签

                //责任人用户查看
                storage = new ModuleListDAO();
                // Loads the button settings for this function and user. When the result is empty,
                // the settings-driven flags below default to true.
                dsWFWarrant = storage.GetWFAppBtnInfo(workFlowSign.Gnid, workFlowSign.UserId);

                // An empty workFlowType means there are no approval records, so the principal may
                // submit for approval or countersign.
                if (string.IsNullOrEmpty(workFlowType))
                {
                    execOperation.IsAbleSuBmitAppMoot = true;
                }
                else
                {
                    //责任人是发起人，各种流程都可以发起
                    if (workFlowType == "自由工作流")
                    {
                        switch (workFlowOperateState)
                        {
                            case WorkFlowOperateState.Modified: break;
                            case WorkFlowOperateState.WaitExpertMind: break;
                            case WorkFlowOperateState.NoNeed:
                                // In NoNeed, the last approval row decides whether finishing is
                                // offered: 提交目的 审批 with 审批结果 同意 enables IsAbleFinishFlow.
                                // Submitting for approval and for countersign is enabled in NoNeed
                                // either way.
                                if ((dsApprRecord.Tables[0].Rows[dsApprRecord.Tables[0].Rows.Count - 1]["提交目的"].ToString() == "审批")
                                     && ((dsApprRecord.Tables[0].Rows[dsApprRecord.Tables[0].Rows.Count - 1]["审批结果"].ToString() == "同意")))
                                {
                                    execOperation.IsAbleFinishFlow = true;
                                }

                                execOperation.IsAbleSuBmitApp = true;
                                execOperation.IsAbleSuBmitMoot = true;
                                break;
                            // When a pending 审批 or 会签 row belongs to someone else, the principal
                            // may delete it.
                            case WorkFlowOperateState.Another:
                                execOperation.IsAbleDeleteApp = true;
                                break;
                            case WorkFlowOperateState.OtherCounterSign:
                                execOperation.IsAbleDeleteMoot = true;
                                break;
                            case WorkFlowOperateState.PostModified:
                                bool temp = true;
                                // Takes IsContinueApprove from the settings row, or true when
                                // there is no row.
                                if (!DataSetUtil.IsEmptyRows(dsWFWarrant))
                                {
                                    temp = dsWFWarrant.Tables[0].Rows[0].EMGet<bool>("IsContinueApprove");
                                }
                                execOperation.IsAbleContinueFlow = temp;
                                break;
                            case WorkFlowOperateState.ActivatePost:
                                execOperation.IsAbleResumeFlow = true;
                                break;
                            default: break;
                        }
                    }
                    else  //固定流程
                    {
                        switch (workFlowOperateState)
                        {
                            case WorkFlowOperateState.ActivateChgEmp:
                                execOperation.IsAbleChangeAppEmp = true;
                                break;
                            case WorkFlowOperateState.ActivatePost:
                                execOperation.IsAbleResumeFlow = true;
                                break;
                            case WorkFlowOperateState.PostModified:
                                bool flag1 = true;
                                bool flag2 = true;
                                // Fixed flows read both IsContinueApprove and IsStartApprove; each
                                // defaults to true when there is no settings row.
                                if (!DataSetUtil.IsEmptyRows(dsWFWarrant))
                                {
                                    flag1 = dsWFWarrant.Tables[0].Rows[0].EMGet<bool>("IsContinueApprove");
                                    flag2 = dsWFWarrant.Tables[0].Rows[0].EMGet<bool>("IsStartApprove");
                                }
                                execOperation.IsAbleContinueFlow = flag1;
                                execOperation.IsAbleReSrartFlow = flag2;
                                break;

                            default: break;
                        }
                    }
                }

                #endregion
            }
            else
            {
                //尽量少用
                dataTaskRow = dsApprRecord.Tables[0].Select("(审批人编号='" + workFlowSign.UserId + "' OR 最初审批人编号='" + workFlowSign.UserId + "') AND 流程步骤状态='待处理'");
                #region 审批人

                // dataTaskRow uses the same filter as GetWFOperateState's BeExam/Countersign
                // check, so in those states it has at least one row. The first row's 说明 becomes
                // the submit explanation.
                if (dataTaskRow.Length > 0)
                {
                    execOperation.SubmintExpline = dataTaskRow[0]["说明"].ToString();
                }

                //审批人用户查看
                if (workFlowType != "自由工作流")
                {
                    switch (workFlowOperateState)
                    {
                        #region 审批

                        case WorkFlowOperateState.BeExam:

                            //获取删除说明、单独插入以及会签节点相关信息
                            string flowID = dataTaskRow[0]["流程编号"].ToString();
                            // Reuses the step table passed from GetNextNodeEmpInfo when present.
                            // GetWorkFlowOperateState passes null in this state, so the steps are
                            // loaded by the row's 流程编号.
                            DataSet dsFlowStep = null;
                            if (_dsFlowStep != null)
                            {
                                dsFlowStep = _dsFlowStep;
                            }
                            else
                            {
                                dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(flowID);
                            }

                            // The template row for the pending step drives the flags; [0] requires
                            // the template to contain that step.
                            int stepNum = Convert.ToInt32(dataTaskRow[0]["流程步骤编号"]);
                            DataRow[] sectionAppNodeFlag = dsFlowStep.Tables[0].Select("流程步骤编号=" + stepNum);
                            DataRow drStep = sectionAppNodeFlag[0];

                            DataRow[] drNextNode = dsFlowStep.Tables[0].Select("流程步骤编号=" + (stepNum + 1));

                            // If the following step allows its countersign posts to be changed,
                            // NextMootNode points at it; for example, pending step 4 gives 5.
                            if (drNextNode.Length > 0)
                            {
                                bool nextMootePermission = drNextNode[0].EMGet<bool>("是否可修改会签岗位");
                                if (nextMootePermission)
                                {
                                    execOperation.NextMootNode = stepNum + 1;    //下一步候选节点         
                                }
                            }

                            execOperation.IsAbleConsultMind = drStep.EMGet<bool>("是否可征询意见");
                            execOperation.IsInsertAppNode = drStep.EMGet<bool>("是否可插入审签节点"); ;
                            execOperation.IsMoveAppPerson = drStep.EMGet<bool>("是否可移交审批人");
                            // IsSpecialNode marks a 审批 step directly after a 会签 step, with 执行条件
                            // "1", when exactly one non-废弃 record exists for the previous round.
                            // For example, a row with 本次流程序号 5 checks round 4.
                            int index = dataTaskRow[0].EMGet<int>("本次流程序号") - 1;
                            if (drStep["审批方式"].ToString() == "审批" 
                                && dsFlowStep.Tables[0].Select("流程步骤编号=" + (stepNum - 1)).Length > 0 
                                && dsFlowStep.Tables[0].Select("流程步骤编号=" + (stepNum - 1))[0]["审批方式"].ToString() == "会签"
                                && drStep["执行条件"].ToString()=="1"
                                && dsApprRecord.Tables[0].Select("本次流程序号=" + index + " AND 流程步骤状态 <> '废弃'").Length == 1)
                            {
                                execOperation.IsSpecialNode = true;
                            }
                            execOperation.IsCanAgainst = drStep.EMGet<bool>("是否可以否决");
                            execOperation.IsCanChangeFlow = drStep.EMGet<bool>("是否可更换流程");
                            execOperation.SubmintExpline = dataTaskRow[0]["说明"].ToString();
                            execOperation.IsChangeFreeWF = drStep.EMGet<bool>("是否允许转换自由流");

                            break;

                        #endregion

                        #region 会签

                        // Takes the flags from the pending step's template row in the same way,
                        // with 是否并行审批 as IsCollateralApp, and skips the next-node and special-node
                        // checks.
                        case WorkFlowOperateState.Countersign:

                            string flowIDBe = dataTaskRow[0]["流程编号"].ToString();
                            DataSet dsMootFlowStep = null;
                            if (_dsFlowStep != null)
                            {
                                dsMootFlowStep = _dsFlowStep;
                            }
                            else
                            {
                                dsMootFlowStep = new FlowStepDAO().GetDataFromFlowStep(flowIDBe);
                            }
                            int stepBeNum = Convert.ToInt32(dataTaskRow[0]["流程步骤编号"]);
                            DataRow[] moopableCanApp = dsMootFlowStep.Tables[0].Select("流程步骤编号=" + stepBeNum);
                            DataRow drBeStep = moopableCanApp[0];
                            execOperation.IsCollateralApp = drBeStep.EMGet<bool>("是否并行审批");
                            execOperation.IsCanAgainst = drBeStep.EMGet<bool>("是否可以否决");
                            execOperation.IsCanChangeFlow = drBeStep.EMGet<bool>("是否可更换流程");
                            execOperation.IsAbleConsultMind = drBeStep.EMGet<bool>("是否可征询意见");
                            execOperation.IsMoveAppPerson = drBeStep.EMGet<bool>("是否可移交审批人");
                            break;

                        #endregion

                        #region 审批完成，提交下一步操作
                        // An approver in ActivateProxy may send the record on to the next node.
                        // Free flows skip these approver cases and set only the explanation above.
                        case WorkFlowOperateState.ActivateProxy:
                            execOperation.EnableSubmitToNextNode = true;
                            break;
                            #endregion
                    }
                }
                #endregion
            }

            //判断是否可见专家意见历史表
            DataSet dsMind = new ConsultMindDAO().GetDataSet(workFlowSign);

            // With no consultation records, IsAbleLookInnerFlow keeps the value ExecOperation was
            // created with.
            if (dsMind.Tables[0].Rows.Count == 0)
            {
                return;
            }
            // Admin and the principal may view the consultation flow whenever records exist. Other
            // users may view it only if a record names them as 征询人 or 发表人; this is found by
            // deleting the other rows and counting what AcceptChanges leaves.
            if (workFlowSign.UserId == "Admin" || workFlowSign.UserId == workFlowSign.Principal)
            {
                execOperation.IsAbleLookInnerFlow = true;
                return;
            }

            foreach (DataRow dr in dsMind.Tables[0].Rows)
            {
                if (dr["征询人编号"].ToString() != workFlowSign.UserId
                    && dr["发表人编号"].ToString() != workFlowSign.UserId)
                {
                    dr.Delete();
                }
            }

            dsMind.AcceptChanges();

            if (dsMind.Tables[0].Rows.Count == 0)
            {
                execOperation.IsAbleLookInnerFlow = false;
                return;
            }
            execOperation.IsAbleLookInnerFlow = true;
        }
        #endregion

        #region 获得下一节点员工信息
        /// <summary>
        /// 获得下一节点员工信息，审批和任意审批的时候调用，获取审批标志以及次审批或者会签节点的人员
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="dsApp"></param>
        /// <param name="dsFlowStep"></param>
        /// <returns></returns>
        private string GetNextNodeEmpInfo(WorkFlowSign workFlowSign, DataSet dsApp, out DataSet dsFlowStep, out WorkFlowNode nextFlowNode)
        {
            string resultNodeEmpInfo = string.Empty;



            // Takes the template id from the first approval row.
            string workFlowID = dsApp.Tables[0].Rows[0]["流程编号"].ToString();
            // The cast and [0] need a non-free row in state 已处理. An empty match throws, and the
            // caller's catch reports it.
            int preStepNodeEmpId = (int)dsApp.Tables[0].Select("流程类型<>'自由工作流' AND 流程步骤状态='已处理'")[0]["流程步骤编号"];

            // RuntimeWorkFlow works out the active node from the sign and the records. Its
            // flow-step DataSet is returned through dsFlowStep for GetExecOperation to reuse.
            RuntimeWorkFlow runWF = new RuntimeWorkFlow(workFlowSign, dsApp);


            dsFlowStep = runWF._DsFlowStep;    //这个dataset里面包含多条记录


            // The staff listed are those for the node that follows the active node.
            WorkFlowNode nextFlowNodeContainer = runWF.GetActiveNextNode(runWF.ActiveNode);

            nextFlowNode = nextFlowNodeContainer;


            int stepNum = nextFlowNodeContainer.WorkFlowNodeID;
            string postionID = nextFlowNodeContainer.ApprovePattern;



            // The active node's approver id is passed to the employee lookup as the previous-step
            // value.
            string preStepNodePosition = runWF.ActiveNode.ApproverID;
            //获得上一节点的岗位编号,这个从上一节点后面会传过来，删除就把申请人传过来，从申请人找岗位
            string preApprovePattern = runWF.ActiveNode.ApprovePattern;

            // Takes the template row for the next step; [0] requires the template to contain it.
            DataRow drNodePos = dsFlowStep.Tables[0].Select("流程步骤编号='" + stepNum + "'")[0];
            //获得当前节点的岗位编号
            string nextStepPosition = drNodePos["审批岗位编号"].ToString();
            string sameToNodeId = drNodePos["同步节点编号"].ToString();
            //对处理 修改挂起、已处理（是指当前审批步骤之后的步骤），即会签过的会签步骤的时候只需要处理 完成和当前节点就可以


            if (!string.IsNullOrEmpty(sameToNodeId))
            {
                // When 同步节点编号 is set, the approver of that step's first non-废弃 record and the next
                // step's posts go to GetSameToNodeEmpInfo.
                string temp = dsApp.Tables[0].Select("流程步骤编号=" + sameToNodeId + " AND 流程步骤状态 <> '废弃'")[0]["审批人编号"].ToString();
                new EmployeeInfo().GetSameToNodeEmpInfo(temp, nextStepPosition, out resultNodeEmpInfo);
            }
            else
            {
                // Otherwise 内部流程步骤 may hold XML that maps a post id to further posts. For each id
                // in the step's comma list, the child of the document's last child with that
                // element name is looked up, and its non-empty text is appended with a comma; the
                // trailing comma is then trimmed. For example, posts "P1,P2" with
                // "<R><P1>P7,P8</P1></R>" give "P1,P2,P7,P8". An id that is not a valid XPath name
                // makes SelectSingleNode throw.
                string structPost = drNodePos["内部流程步骤"].ToString();
                string innerPost = string.Empty;

                if (!string.IsNullOrEmpty(structPost))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(structPost);
                    foreach (string s in nextStepPosition.Split(','))
                    {
                        if (doc.LastChild.SelectSingleNode(s) != null)
                        {
                            if (!string.IsNullOrEmpty(doc.LastChild.SelectSingleNode(s).InnerText))
                            {
                                innerPost += doc.LastChild.SelectSingleNode(s).InnerText + ",";
                            }
                        }
                    }
                    innerPost = innerPost.TrimEnd(',');
                }



                // Places the step's own posts first, followed by the inner posts when there are
                // any.
                string posts = String.IsNullOrEmpty(innerPost) ? nextStepPosition : nextStepPosition + "," + innerPost;

                // Fills resultNodeEmpInfo with the staff XML for the merged posts. The caller then
                // adds the IsPositionApp tag by replacing "</Root>".
                new EmployeeInfo
                {
                    Gnid = workFlowSign.Gnid,
                    RefSourceField = drNodePos["参考来源字段"].ToString(),
                    RefSourceMode = drNodePos.EMGet<int>("参考数据模式"),
                    KeyFieldValue = workFlowSign.KeyFieldValue
                }.WFNodeEmployeeList(posts, preStepNodePosition, workFlowSign.Principal, "",
                                        drNodePos.EMGet<int>("审批人部门参考类型"),
                                        drNodePos.EMGet<int>("审批人部门范围"),
                                        nextFlowNode.ApprovePattern,
                                        workFlowSign.Gnid, out resultNodeEmpInfo);
            }

            return resultNodeEmpInfo;
        }
        #endregion

        #region 获取提醒信息
        /// <summary>
        /// 获取提醒信息
        /// </summary>
        /// <param name="userId">当前用户的UserId</param>
        /// <param name="remindInfo">提醒数据集</param>
        /// <param name="errorInfo">错误提示</param>
        /// <returns>返回标识</returns>
        public bool GetRemindInfo(string userId, out string remindInfo, out string errorInfo)
        {
            remindInfo = string.Empty;
            errorInfo = string.Empty;
            bool flag = false;
            try
            {
                // Requests the user's reminders with the type 审批会签提醒 and converts them to XML.
                remindInfo = DSXmlConvertor.GetXmlFromDS(new RemindViewDAO().GetDataSet(userId, "审批会签提醒"));
                flag = true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            // flag is true only when the reminder XML was loaded without an exception.
            return flag;
        }
        #endregion

        #region 根据传入的mindID返回意见内容
        /// <summary>
        /// 根据传入的mindID返回意见内容
        /// </summary>
        /// <param name="mindID">意见编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">意见内容</param>
        /// <returns>是否成功</returns>
        public bool GetDataSetByID(string mindID, out string errMsg, out string dataXml)
        {

            try
            {
                // Neither out value is set before the try, so both are assigned on each exit path.
                dataXml = new MindTemplate().GetDataSetByID(mindID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion


        # region 工作流URL防止跳转漏洞
        /// <summary>
        /// 工作流URL防止跳转漏洞
        /// </summary>
        /// <param name="strGUID">唯一标识</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool RecordWFUrlSign(string strGUID, out string errMsg)
        {
            errMsg = "";
            bool istrue = false;

            try
            {
                // A positive affected count means the GUID was recorded. Zero returns false with
                // an empty errMsg, while an exception returns false with the handler's text.
                if (new UrlValidateDAO().RecordWFUrlSign(strGUID) > 0)
                {
                    istrue = true;
                }

            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return istrue;
        }

        /// <summary>
        /// 判断Url标识是否可用
        /// </summary>
        /// <param name="strGUID">唯一标识</param>
        /// <param name="isUseable">是否可用</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool ValidateUrlIsUseAble(string strGUID, out bool isUseable, out string errMsg)
        {
            //数据访问类
            UrlValidateDAO ddr;

            //返回表
            DataSet ds;

            //调用方法是否成功的标识
            bool istrue = false;

            //初始化参数
            errMsg = "";

            //可用标志
            isUseable = false;

            try
            {
                ddr = new UrlValidateDAO();

                ds = ddr.GetWFUrlValidateInfo(strGUID);

                // A found GUID counts as usable and is then passed to LogoutWFSign. Not found
                // returns false with an empty errMsg. If LogoutWFSign throws, both flags are
                // already true, so the method returns true with errMsg filled.
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    isUseable = true;
                    istrue = true;
                    //如果是可用的，该标识注销
                    ddr.LogoutWFSign(strGUID);
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return istrue;
        }
        #endregion


        #region 6.0 获得审批人员和节点信息
        /// <summary>
        /// 获得审批人员和节点信息
        /// </summary>
        /// <param name="gnid">功能点ID</param>
        /// <param name="sourceID">当前数据ID</param>
        /// <param name="userID">当前用户ID</param>
        /// <param name="approveDataXml">参数 approveDataXml</param>
        /// <param name="approveStep">参数 approveStep</param>
        /// <param name="tempApprove">参数 tempApprove</param>
        /// <param name="tempRemind">参数 tempRemind</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool</returns>
        public bool GetExecuteRemindFlag(int gnid, string sourceID, string userID,
                                            out string approveDataXml, out string approveStep,
                                            out bool tempApprove, out bool tempRemind, out string errMsg)
        {
            //业务访问对象
            ConsultMindDAO consultMindDao;
            ApproveRecordDAO approveRecordDao;
            WorkFlowSign workFlowSign;

            //执行审批结果
            DataSet dsAppResult;

            try
            {
                // The flags are reset inside the try. The catch sets them again because out
                // parameters need values on that exit as well.
                tempApprove = false;
                tempRemind = false;
                approveRecordDao = new ApproveRecordDAO();


                // tempApprove turns on when GetWaitDisposalAppMoot returns rows for this user.
                DataSet dsAppMoot = approveRecordDao.GetWaitDisposalAppMoot(gnid, sourceID, userID);
                if (dsAppMoot.Tables[0].Rows.Count > 0)
                {
                    tempApprove = true;
                }//获得暂存提醒记录


                consultMindDao = new ConsultMindDAO();
                // Builds a WorkFlowSign with only the function id, row key and user for the
                // consultation and result queries; Principal is left unset.
                workFlowSign = new WorkFlowSign();
                workFlowSign.Gnid = gnid;
                workFlowSign.KeyFieldValue = sourceID;
                workFlowSign.UserId = userID;

                //专家意见数据集
                DataSet dsConsultMind = consultMindDao.GetExpertMindInfoForExpress(workFlowSign);
                // tempRemind turns on when the first expert-opinion row has no 发表意见时间 yet.
                if (dsConsultMind.Tables[0].Rows.Count > 0 
                    && dsConsultMind.Tables[0].Rows[0]["发表意见时间"] == DBNull.Value)
                {
                    tempRemind = true;
                }

                approveDataXml = "";
                approveStep = "";

                dsAppResult = approveRecordDao.GetAppResult(workFlowSign);

                //审批结果数据记录，获得当前数据所属的工作流类型和编号
                if (dsAppResult.Tables[0].Rows.Count > 0)
                {
                    // Despite their names, approveDataXml receives the last result row's 流程类型 text
                    // and approveStep its 流程编号. Both stay empty when there are no result rows.
                    approveDataXml = dsAppResult.Tables[0].Rows[dsAppResult.Tables[0].Rows.Count - 1]["流程类型"].ToString();
                    approveStep = dsAppResult.Tables[0].Rows[dsAppResult.Tables[0].Rows.Count - 1]["流程编号"].ToString();
                }

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                approveStep = "";
                approveDataXml = "";
                tempApprove = false;
                tempRemind = false;
                return false;
            }
        }
        #endregion

        #region 根据参数得到 类似的工作流
        /// <summary>
        /// 根据参数得到 类似的工作流
        /// </summary>
        /// <param name="gnid">功能点Id</param>
        /// <param name="sourceID">源数据ID</param>
        /// <param name="approverID">审批人Id</param>
        /// <param name="principalID">责任人ID</param>
        /// <param name="wfID">工作流ID</param>
        /// <param name="dataXml">返回的类似工作流数据集</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否成功</returns>
        public bool GetSimilarWF(int gnid, string sourceID, string approverID, string principalID, string wfID,
                                out string dataXml, out string errMsg)
        {

            try
            {
                // The query parameters are set as properties before GetSimilarWFDS reads them.
                SimilarWFBiz similarWFBiz = new SimilarWFBiz();

                similarWFBiz.Gnid = gnid;
                similarWFBiz.WfID = wfID;
                similarWFBiz.PrincipalID = principalID;
                similarWFBiz.SourceID = sourceID;
                similarWFBiz.ApproverID = approverID;

                dataXml = DSXmlConvertor.GetXmlFromDS(similarWFBiz.GetSimilarWFDS());
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                // Logs errors through NLog and returns the raw message.
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                errMsg = ex.Message;



                return false;
            }
        }
        #endregion

        #region 获取工作流办理 审批日志，审批流程图
        /// <summary>
        /// 获取工作流图片
        /// </summary>
        /// <param name="gnid">功能点信息</param>
        /// <param name="sourceID">源数据ID</param>
        /// <param name="WFName">工作流名称</param>
        /// <param name="dsAppXml">审批记录xml</param>
        /// <param name="dsWFStep">流程步骤xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetWFRunImage(int gnid, string sourceID, out string WFName, out string dsAppXml, out string dsWFStep, out string errMsg)
        {
            try
            {
                WorkFlowSign wfSign = new WorkFlowSign();

                wfSign.Gnid = gnid;
                wfSign.KeyFieldValue = sourceID;

                dsAppXml = "";
                dsWFStep = "";
                // Defaults used when no approval results exist: empty XML and the name "自由工作流".
                WFName = "自由工作流";

                DataSet ds = new ApproveRecordDAO().GetAppResult(wfSign);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dsAppXml = DSXmlConvertor.GetXmlFromDS(ds)
                        ;
                    // The template name is looked up only for a non-empty 流程编号 from the first
                    // result row, but the step list is loaded with that id in either case.
                    string wfID = ds.Tables[0].Rows[0]["流程编号"].ToString();
                    if (!string.IsNullOrEmpty(wfID))
                    {
                        WFName = (new WorkFlowDAO()).GetDataSetFromWorkFlowByID(wfID).Tables[0].Rows[0]["流程名称"].ToString();
                    }

                    DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(wfID);
                    dsWFStep = DSXmlConvertor.GetXmlFromDS(dsFlowStep);

                }

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dsAppXml = "";
                dsWFStep = "";
                WFName = "";
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获取该单据对应人不是当前用户的最后一个记录人
        /// <summary>
        /// 获取该单据对应人不是当前用户的最后一个记录人
        /// </summary>
        /// <param name="userID">当前用户ID</param>
        /// <param name="gnID">功能点ID</param>
        /// <param name="sourceID">源数据ID</param>
        /// <param name="errMsg">错误提示信息</param>
        /// <returns>是否查到</returns>
        public bool GetLastInstanceUser(string userID, int gnID, string sourceID, out string errMsg)
        {
            bool Flag = false;
            try
            {
                // Flag is true when the DAO finds at least one row. A caught exception returns
                // false with errMsg set.
                DataSet dsAppResult = new ApproveRecordDAO().GetLastInstanceUser(gnID, userID, sourceID);
                if (dsAppResult.Tables[0].Rows.Count > 0)
                {
                    Flag = true;
                }
                errMsg = "";
                return Flag;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return Flag;
            }
        }
        #endregion

        #region 判断是否可以直接修改主表数据，用于多用户同时审批
        /// <summary>
        /// 判断是否可以直接修改主表数据，用于多用户同时审批
        /// </summary>
        /// <param name="userID">当前用户ID</param>
        /// <param name="gnID">功能点ID</param>
        /// <param name="sourceID">源数据ID</param>
        /// <param name="openType">参数 openType</param>
        /// <param name="principalID">责任人</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否成功</returns>
        public bool CanEditApproveData(string userID, int gnID, string sourceID, string openType, string principalID, out string errMsg)
        {
            bool isCanEdit = false;
            errMsg = "";
            try
            {
                string runStatus = "";
                ApproveRecordDAO appr = new ApproveRecordDAO();
                // Loads the approval rows for the function and row. If there are none, isCanEdit
                // stays false with an empty errMsg.
                DataSet dsApprovalResult = appr.CanEditApproveData(gnID, sourceID);
                int Count = dsApprovalResult.Tables[0].Rows.Count;
                if (Count > 0)
                {
                    // When the stored principal differs from principalID, ModifyZeRenRen
                    // overwrites 责任人 on every row in memory, so the filter below matches against
                    // the passed principal.
                    if (dsApprovalResult.Tables[0].Rows[0]["责任人"].ToString() != principalID)
                    {
                        ModifyZeRenRen(dsApprovalResult, principalID);
                    }

                    // Selects the user's rows, as 审批人编号 or 责任人, newest 提交时间 first, and copies them
                    // into a DataSet with the same schema. Its first row is therefore the user's
                    // latest record.
                    DataRow[] dataTaskRow = dsApprovalResult.Tables[0].Select("审批人编号='" + userID + "' or 责任人='" + userID + "'", "提交时间 desc");
                    DataSet dsApprovalResultTmp = new DataSet();
                    // Clone copies the table schema without rows, and ItemArray copies the values,
                    // so the loop builds a detached copy of the selected rows.
                    dsApprovalResultTmp.Tables.Add(dsApprovalResult.Tables[0].Clone());
                    foreach (DataRow drow in dataTaskRow)
                    {
                        DataRow dr = dsApprovalResultTmp.Tables[0].NewRow();
                        dr.ItemArray = drow.ItemArray;
                        dsApprovalResultTmp.Tables[0].Rows.Add(dr);
                    }

                    int CountMe = dsApprovalResultTmp.Tables[0].Rows.Count;
                    if (CountMe > 0)
                    {
                        // The checks run in order. A set 终审标志 blocks editing, then a run status
                        // other than 启动 blocks it. After that, flow type, principal status, 提交目的
                        // and 审批结果 decide.
                        DataRow dr = dsApprovalResultTmp.Tables[0].Rows[0];
                        // zerenren is principalID itself, so the principal test compares the user
                        // with the passed id.
                        string zerenren = principalID;
                        if (dr["终审标志"] != DBNull.Value && Convert.ToBoolean(dr["终审标志"]))
                        {
                            errMsg = "流程已结束,不能对当前数据操作！";
                        }
                        else
                        {
                            runStatus = new WorkFlowInstanceDAO().GetFlowRunStatus(dr["流程实例编号"].ToString());
                            if (runStatus == "启动")
                            {
                                string wfType = dr["流程类型"].ToString();
                                //固定流程
                                if (wfType == "固定工作流")
                                {
                                    if (zerenren == userID)
                                    {
                                        // A principal's 审批 row allows editing when the result is
                                        // 修改. Otherwise GetAppAssistance must grant the openType
                                        // and the result must be 未处理. GetAppAssistance comes first
                                        // in that condition, so its queries run even when the
                                        // result check then fails.
                                        if (dr["提交目的"].ToString() == "审批")
                                        {
                                            if (dr["审批结果"].ToString() == "修改")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                            {
                                                if (GetAppAssistance(gnID, sourceID, userID, openType, appr) && dr["审批结果"].ToString() == "未处理")
                                                {
                                                    isCanEdit = true;
                                                }
                                                else
                                                    errMsg = "数据在执行审签中,不能对当前数据操作！";
                                            }
                                        }
                                        else
                                        {
                                            // For a row whose 提交目的 is not 审批, editing is allowed
                                            // when the user's rows contain a parallel row of the
                                            // same 会签组号 in state 修改挂起. Otherwise the same
                                            // assistance rule applies.
                                            DataRow[] m = dsApprovalResultTmp.Tables[0].Select("会签组号='" + dr["会签组号"].ToString() + "' AND 流程步骤状态='修改挂起' AND 是否并行审批=1");
                                            if (m.Length > 0)
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                            {
                                                if (GetAppAssistance(gnID, sourceID, userID, openType, appr) && dr["审批结果"].ToString() == "未处理")
                                                {
                                                    isCanEdit = true;
                                                }
                                                else
                                                    errMsg = "数据在执行审签中,不能对当前数据操作！";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An approver other than the principal needs 是否允许审批人修改 on
                                        // the step of their latest row. Then 未处理 allows editing,
                                        // and other results fall back to GetAppAssistance without
                                        // the 未处理 requirement.
                                        DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(dr["流程编号"].ToString(), Convert.ToInt32(dr["流程步骤编号"]));
                                        DataRow drFlowStep = dsFlowStep.Tables[0].Rows[0];
                                        if (drFlowStep["是否允许审批人修改"] != DBNull.Value && Convert.ToBoolean(drFlowStep["是否允许审批人修改"]))
                                        {
                                            if (dr["审批结果"].ToString() == "未处理")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                            {
                                                if (GetAppAssistance(gnID, sourceID, userID, openType, appr))
                                                {
                                                    isCanEdit = true;
                                                }
                                                else
                                                    errMsg = "数据在执行审签中,不能对当前数据操作！";
                                            }
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                }
                                else //自由工作流
                                {
                                    // In free flows, the principal may edit a 审批 row when the
                                    // result is 修改 or when the assistance rule is met; any other
                                    // 提交目的 is refused.
                                    if (zerenren == userID)
                                    {
                                        if (dr["提交目的"].ToString() == "审批")
                                        {
                                            if (dr["审批结果"].ToString() == "修改")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                            {
                                                if (GetAppAssistance(gnID, sourceID, userID, openType, appr) && dr["审批结果"].ToString() == "未处理")
                                                {
                                                    isCanEdit = true;
                                                }
                                                else
                                                    errMsg = "数据在执行审签中！";
                                            }
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                    else
                                    {
                                        //非责任人时 只有功能点开启了  允许审批人修改看可以修改
                                        DataSet dsConfig = new ModuleListDAO().GetSysConfigForWF(gnID);
                                        // Non-principals in free flows depend on the module-level
                                        // 允许审批人修改 setting. A 审批 row still 未处理 allows editing;
                                        // otherwise GetAppAssistance plus 未处理 is required.
                                        if (dsConfig.Tables[0].Rows[0]["允许审批人修改"] != DBNull.Value && Convert.ToBoolean(dsConfig.Tables[0].Rows[0]["允许审批人修改"]))
                                        {
                                            if (dr["审批结果"].ToString() == "未处理" && dr["提交目的"].ToString() == "审批")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                            {
                                                if (GetAppAssistance(gnID, sourceID, userID, openType, appr) && dr["审批结果"].ToString() == "未处理")
                                                {
                                                    isCanEdit = true;
                                                }
                                                else
                                                    errMsg = "数据在执行审签中,不能对当前数据操作！";
                                            }
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                errMsg = "流程处于暂停状态,不能对当前数据操作！";
                            }
                        }
                    }
                    else
                    {
                        // A user with none of the rows may still edit through assistance rights;
                        // otherwise the method reports 您无权修改！.
                        if (GetAppAssistance(gnID, sourceID, userID, openType, appr))
                        {
                            isCanEdit = true;
                        }
                        else
                            errMsg = "您无权修改！";
                    }
                }
                else
                {
                    isCanEdit = false;
                }
                // A false result with an empty errMsg here means that no approval rows were found.
                return isCanEdit;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }

        /// <summary>
        /// Changes only the DataSet in memory; nothing in this method saves them.
        /// </summary>
        private void ModifyZeRenRen(DataSet ShenPiDS, string principalID)
        {
            foreach (DataRow dataRoew in ShenPiDS.Tables[0].Rows)
            {
                dataRoew.BeginEdit();
                dataRoew["责任人"] = principalID;
                dataRoew.EndEdit();
            }
        }

        /// <summary>
        /// 获取协审权限
        /// </summary>
        /// <param name="gnID"></param>
        /// <param name="sourceID"></param>
        /// <param name="userID"></param>
        /// <param name="openType"></param>
        /// <returns></returns>
        private bool GetAppAssistance(int gnID, string sourceID, string userID, string openType, ApproveRecordDAO appr)
        {
            bool Flag = false;

            // Assistance rights exist only when GetAssistanceData returns rows. The permission
            // row's 修改 column then answers "Edit" and its 补充 column answers "Supply"; any other
            // openType gives false. bool.Parse needs "True" or "False", so a null cell throws into
            // the caller's catch.
            if (!DataSetUtil.IsEmptyRows(appr.GetAssistanceData(gnID, sourceID, userID)))
            {
                DataSet dsOpear = appr.GetAssistancePopedom(gnID, sourceID, userID);
                if (openType == "Edit")
                {
                    if (bool.Parse(dsOpear.Tables[0].Rows[0]["修改"].ToString()))
                    {
                        Flag = true;
                    }
                }
                else if (openType == "Supply" && bool.Parse(dsOpear.Tables[0].Rows[0]["补充"].ToString()))
                {
                    Flag = true;
                }
            }
            return Flag;
        }
        #endregion

        #region 判断是否可以直接修改主表数据
        /// <summary>
        /// 判断是否可以直接修改主表数据
        /// </summary>
        /// <param name="userID">当前用户ID</param>
        /// <param name="gnID">功能点ID</param>
        /// <param name="sourceID">源数据ID</param>
        /// <param name="principalID">责任人</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否运行成功</returns>
        public bool CanEditApproveData(string userID, int gnID, string sourceID, string principalID, out string errMsg)
        {
            bool isCanEdit = false;
            errMsg = "";
            try
            {
                string runStatus = "";
                ApproveRecordDAO appr = new ApproveRecordDAO();

                // This overload first requires records from GetSPRecord. It then rewrites 责任人 to
                // principalID unconditionally and judges by the first row of CanEditApproveData's
                // result, with no assistance fallback.
                DataSet dshr = appr.GetSPRecord(gnID, sourceID);
                int rowcount0 = dshr.Tables[0].Rows.Count;
                if (rowcount0 > 0)
                {
                    DataSet dsApprovalResult = appr.CanEditApproveData(gnID, sourceID);
                    ModifyZeRenRen(dsApprovalResult, principalID);
                    int Count = dsApprovalResult.Tables[0].Rows.Count;
                    if (Count > 0)
                    {
                        DataRow dr = dsApprovalResult.Tables[0].Rows[0];
                        // After ModifyZeRenRen, zerenren equals principalID.
                        string zerenren = dr["责任人"].ToString();
                        if (dr["终审标志"] != DBNull.Value && Convert.ToBoolean(dr["终审标志"]))
                        {
                            errMsg = "流程已结束,不能对当前数据操作！";
                        }
                        else
                        {
                            runStatus = new WorkFlowInstanceDAO().GetFlowRunStatus(dr["流程实例编号"].ToString());
                            if (runStatus == "启动")
                            {
                                string wfType = dr["流程类型"].ToString();

                                //固定流程
                                if (wfType == "固定工作流")
                                {
                                    if (zerenren == userID)
                                    {
                                        // For the principal, a 审批 row allows editing only with
                                        // result 修改. Any other 提交目的 needs a parallel 修改挂起 row of
                                        // the same 会签组号 somewhere in the full result.
                                        if (dr["提交目的"].ToString() == "审批")
                                        {
                                            if (dr["审批结果"].ToString() == "修改")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                                errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                        else
                                        {
                                            DataRow[] m = dsApprovalResult.Tables[0].Select("会签组号='" + dr["会签组号"].ToString() + "' AND 流程步骤状态='修改挂起' AND 是否并行审批=1");
                                            if (m.Length > 0)
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                                errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                    else
                                    {
                                        // Other approvers need 是否允许审批人修改 on that step and a result
                                        // of 未处理.
                                        DataSet dsFlowStep = new FlowStepDAO().GetDataFromFlowStep(dr["流程编号"].ToString(), Convert.ToInt32(dr["流程步骤编号"]));
                                        DataRow drFlowStep = dsFlowStep.Tables[0].Rows[0];
                                        if (drFlowStep["是否允许审批人修改"] != DBNull.Value && Convert.ToBoolean(drFlowStep["是否允许审批人修改"]))
                                        {
                                            if (dr["审批结果"].ToString() == "未处理")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                                errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                }
                                else //自由工作流
                                {
                                    if (zerenren == userID)
                                    {
                                        if (dr["提交目的"].ToString() == "审批")
                                        {
                                            if (dr["审批结果"].ToString() == "修改")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                                errMsg = "数据在执行审签中！";
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                    else
                                    {
                                        //非责任人时 只有功能点开启了  允许审批人修改看可以修改
                                        DataSet dsConfig = new ModuleListDAO().GetSysConfigForWF(gnID);
                                        // Free-flow non-principals need the module setting and a
                                        // 审批 row still 未处理.
                                        if (dsConfig.Tables[0].Rows[0]["允许审批人修改"] != DBNull.Value && Convert.ToBoolean(dsConfig.Tables[0].Rows[0]["允许审批人修改"]))
                                        {
                                            if (dr["审批结果"].ToString() == "未处理" && dr["提交目的"].ToString() == "审批")
                                            {
                                                isCanEdit = true;
                                            }
                                            else
                                                errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                        else
                                        {
                                            errMsg = "数据在执行审签中,不能对当前数据操作！";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                errMsg = "流程处于暂停状态,不能对当前数据操作！";
                            }
                        }
                    }
                    else
                    {
                        // Reached when GetSPRecord found records but CanEditApproveData returned
                        // none.
                        errMsg = "您无权修改！";
                    }
                }
                else
                {
                    isCanEdit = false;
                }
                return isCanEdit;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获得工作流第一个人
        /// <summary>
        /// 获得工作流第一个人
        /// </summary>
        /// <param name="gnid">功能点ID</param>
        /// <param name="userid">返回的用户ID</param>
        /// <param name="sourceid">源数据ID</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否运行成功</returns>
        public bool GetIsFirstAppUser(int gnid, out string userid, string sourceid, out string errMsg)
        {
            bool isSuccess = false;
            userid = "";
            try
            {
                // userid holds whatever GetIsFirstAppUser returns; it stays empty when the call
                // throws.
                userid = new ApproveRecordDAO().GetIsFirstAppUser(gnid, sourceid);
                errMsg = "";
                // The result is in userid.
                isSuccess = true;
                return isSuccess;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return isSuccess;
            }
        }
        #endregion


        #region 计算任务时限
        /// <summary>
        /// 计算任务时限
        /// </summary>
        /// <param name="startTime">任务开始时间</param>
        /// <param name="hours">小时</param>
        /// <returns>计算所得截至时限</returns>
        public DateTime CalculateTimeLimit(DateTime startTime, int hours)
        {
            // Plain clock addition with no working-hours rule: a start at midnight plus 30 hours
            // lands at 06:00 on the following day, and negative hours move backward. A result
            // outside DateTime's range throws ArgumentOutOfRangeException.
            DateTime endTime = startTime.AddHours(hours);
            return endTime;
        }
        #endregion


        #region 获得pdf图片

        public bool GetImageField(string guid, out byte[] imageField)
        {
            AnnexOperateDAO newPdfUrl = new AnnexOperateDAO();

            // There is no try/catch here; the DAO's bool and byte array pass straight through.
            return newPdfUrl.GetImageField(guid, out imageField);
        }

        #endregion


        #region 获取已结束的流程实例
        /// <summary>
        /// 获取已结束的流程实例
        /// </summary>
        /// <param name="Gnid">功能点ID</param>
        /// <param name="sourceID">当前数据ID</param>
        /// <param name="WFID">流程模板ID</param>
        /// <param name="dataXml">xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetWFInstanceInfo(int Gnid, string sourceID, string WFID, out string dataXml, out string errMsg)
        {

            try
            {

                // Returns the ended instances for this function, row and template id as XML.
                dataXml = DSXmlConvertor.GetXmlFromDS(new WorkFlowInstanceDAO().GetEndedWFInstanceInfo(Gnid, sourceID, WFID));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }

        #endregion

        #region 添加变更审批记录
        /// <summary>
        /// 添加变更审批记录
        /// </summary>
        /// <param name="strXml">变更审批数据集xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool InsertChangeApp(string strXml, out string errMsg)
        {
            try
            {
                // Hands the change-approval XML to the DAO as it is.
                new ChangeApproveDAO().InsertChangeApp(strXml);

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }

        #region 获得变更审批记录见审批日志
        /// <summary>
        /// 获得变更审批记录
        /// </summary>
        /// <param name="strXml">变更审批数据集xml</param>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetChangeAppData(string strXml, out string dataXml, out string errMsg)
        {
            //DataSet变量
            DataSet ds;

            try
            {
                ds = new ChangeApproveDAO().GetChangeAppData(strXml);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion

        #endregion

        #region 根据工作流模板编号查询流程当前状态
        /// <summary>
        /// 根据工作流模板编号查询流程当前状态
        /// </summary>
        /// <param name="WFInstanceID">流程模板编号ID</param>
        /// <param name="runStatus">工作流当前状态</param>
        /// <returns>是否成功</returns>
        public bool GetFlowRunStatus(string WFInstanceID, out string runStatus)
        {
            try
            {
                // On failure the exception is logged, its message is dropped, and runStatus is
                // empty.
                runStatus = new WorkFlowInstanceDAO().GetFlowRunStatus(WFInstanceID);

                return true;
            }
            catch (Exception ex)
            {
                runStatus = "";
                ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 创建审批历史记录pdf
        /// <summary>
        ///  创建审批历史记录pdf
        /// </summary>
        /// <param name="gnid">功能点ID</param>
        /// <param name="sourceid">当前数据ID</param>
        /// <param name="bytes">数据流</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool CreateWFAppHistoryPdf(int gnid, string sourceid, out byte[] bytes, out string ErrMsg)
        {
            try
            {
                // The PDF creator receives the function id, the row key and the approval records
                // from GetSPRecord.
                MinoLix.Biz.WFPDFCreator.WFPDFCreator creator = new MinoLix.Biz.WFPDFCreator.WFPDFCreator
                {
                    GNID = gnid,
                    SourceID = sourceid,
                    //审批记录
                    ApproveDS = new ApproveRecordDAO().GetSPRecord(gnid, sourceid)
                };

                // True means only that no exception escaped. The creator's own ErrMsg and bytes
                // are returned as it set them, so callers should also check ErrMsg.
                creator.CreatExamineAndApprovePDF(out bytes, out ErrMsg);

                return true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                bytes = null;
                return false;
            }
        }
        #endregion

        #region 判断是否可以发起工作流
        /// <summary>
        /// 判断是否可以发起工作流
        /// </summary>
        /// <param name="gnid">功能模块ID</param>
        /// <param name="sourceID">当前数据ID</param>
        /// <param name="currentUserID">当前用户ID</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool CanStartApp(int gnid, string sourceID, string currentUserID, out string ErrMsg)
        {
            try
            {
                // The checks run in order: the employee is found, has 是否允许发起流程=1, the row has no
                // approval records yet, a module settings row exists, and 工作流模式 is neither null
                // nor "none". An empty employee result returns false with an empty ErrMsg; each of
                // the other refusals sets its own message.
                ErrMsg = "";
                //能否发起的标志
                bool isTrue = false;
                int startWF;
                //获得当前员工信息员工信息表
                DataSet dsEmp = new EmployeeDAO().GetEmpInfoById(currentUserID);

                //如果员工信息存在
                if (!DataSetUtil.IsNullOrEmpty(dsEmp))
                {
                    
                        //首先判断是否允许发起工作流
                        if (dsEmp.Tables[0].Select("是否允许发起流程=1").Length > 0)
                        {
                            startWF = new ApproveRecordDAO().GetSPRecord(gnid, sourceID).Tables[0].Rows.Count;
                            //获得当前功能点是否已启动过工作流
                            if (startWF > 0)
                            {
                                ErrMsg = "当前数据已发起审签";
                            }
                            else
                            {

                                DataSet dsfunconfig = new ModuleListDAO().GetSysConfigForWF(gnid);
                                
                                //如果当前功能点允许发起工作流
                                if (!DataSetUtil.IsNullOrEmpty(dsfunconfig))
                                {
                                    //工作流模式字段为空或为none时表示未启用工作流
                                    if (dsfunconfig.Tables[0].Rows[0]["工作流模式"] == DBNull.Value ||
                                        dsfunconfig.Tables[0].Rows[0]["工作流模式"].ToString() == "none")
                                    {
                                        ErrMsg = "当前功能没有启用工作流！";
                                    }
                                    else
                                    {
                                        isTrue = true;
                                    }
                                }
                                else
                                {
                                    ErrMsg = "当前功能不允许发起流程！";
                                }
                            }
                        }
                        else
                        {
                            ErrMsg = "当前员工无权发起流程！";
                        }
                    
                }
                return isTrue;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }
        #endregion

        #region 根据工作流模板ID获取审批流程图
        /// <summary>
        /// 根据工作流模板ID获取审批流程图
        /// </summary>
        /// <param name="wfid">审批流程模板ID</param>
        /// <param name="htmlstr">审批流程图的html</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetWFChartHTMLByWFID(string wfid, out string htmlstr, out string errMsg)
        {
            try
            {
                DataSet ds = new FlowStepDAO().GetDataFromFlowStep(wfid);

                HtmlTable ht1 = new HtmlTable();

                //添加样式
                ht1.Attributes.Add("class", "StepTable");

                // Rows are rendered in the order Select returns them from the step table.
                DataRow[] drList = ds.Tables[0].Select();
                //创建第一行
                HtmlTableRow trfirst = new HtmlTableRow();
                // A 20px spacer row spanning the three columns opens the table, and a matching one
                // closes it.
                trfirst.Height = "20px";
                HtmlTableCell tdFirst = new HtmlTableCell();
                tdFirst.ColSpan = 3;
                trfirst.Controls.Add(tdFirst);

                ht1.Controls.Add(trfirst);

                for (int i = 0; i < drList.Length; i++)
                {
                    //为每个节点添加节点行
                    HtmlTableRow tr = new HtmlTableRow();
                    // Each step becomes a row of three cells: the node name, a narrow middle cell
                    // and the post name.
                    tr.Attributes.Add("class", "flowChartTr");

                    ht1.Controls.Add(tr);

                    HtmlTableCell td1 = new HtmlTableCell();
                    string NodeName = drList[i]["节点名称"].ToString();
                    string NodeType = drList[i]["审批方式"].ToString();
                    string PositionName = drList[i]["审批岗位名称"].ToString();

                    td1.InnerText = NodeName;
                    // The name cell's class depends on 审批方式: 审批 or Approval, 会签 or Countersign,
                    // and the start/end class for anything else.
                    if (NodeType.Equals("审批") || NodeType.Equals("Approval"))
                    {
                        td1.Attributes.Add("class", "flowChartTd_SP");
                    }
                    else if (NodeType.Equals("会签") || NodeType.Equals("Countersign"))
                    {
                        td1.Attributes.Add("class", "flowChartTd_HQ");
                    }
                    else
                    {
                        td1.Attributes.Add("class", "flowChartTd_StartOrEnd");
                    }

                    tr.Controls.Add(td1);

                    //添加中间的小td
                    HtmlTableCell td2 = new HtmlTableCell();
                    td2.Attributes.Add("class", "mid-Td");
                    tr.Controls.Add(td2);

                    HtmlTableCell td3 = new HtmlTableCell();
                    // Rows named 开始 or 结束 get a 50px height instead of the step class on the post
                    // cell.
                    if (!NodeName.Equals("开始") && !NodeName.Equals("结束"))
                    {
                        td3.Attributes.Add("class", "flowStepTd");
                    }
                    else
                    {
                        tr.Style.Add("height", "50px");
                        td1.Style.Add("height", "50px");
                    }
                    tr.Controls.Add(td3);
                    td3.InnerText = PositionName;

                    //超出长度截取
                    if (NodeName.Length > 12)
                    {
                        // Names longer than 12 characters show their first 10 characters plus
                        // "..." and carry the full name as title, so a 13-character name shows 10.
                        // Post names longer than 16 characters show their first 11 plus "...".
                        string a = NodeName.Substring(0, 10);
                        td1.InnerText = a + "...";
                        td1.Attributes.Add("title", NodeName);
                    }

                    if (PositionName.Length > 16)
                    {
                        td3.InnerText = PositionName.Substring(0, 11) + "...";
                        td3.Attributes.Add("title", PositionName);
                    }

                    // Between step rows, a connector row puts the line class in its first cell
                    // followed by two empty cells; no connector follows the last step.
                    if (i != drList.Length - 1)
                    {
                        //添加节点之间的连接线行
                        HtmlTableRow tr1 = new HtmlTableRow();
                        ht1.Controls.Add(tr1);

                        HtmlTableCell td4 = new HtmlTableCell();
                        td4.Attributes.Add("class", "flowChartLine");

                        tr1.Controls.Add(td4);
                        tr1.Controls.Add(new HtmlTableCell());
                        tr1.Controls.Add(new HtmlTableCell());
                    }
                }

                //创建最后一行
                HtmlTableRow trfirst2 = new HtmlTableRow();
                trfirst2.Height = "20px";
                HtmlTableCell tdFirst2 = new HtmlTableCell();
                tdFirst2.ColSpan = 3;
                trfirst2.Controls.Add(tdFirst2);

                ht1.Controls.Add(trfirst2);

                StringWriter strWriter = new StringWriter();
                Html32TextWriter htmlWriter = new Html32TextWriter(strWriter);

                // RenderControl writes the table through Html32TextWriter into the string that is
                // returned.
                ht1.RenderControl(htmlWriter);
                htmlstr = strWriter.ToString();
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                htmlstr = "";
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获得工作流涉及岗位及非岗位信息
        /// <summary>
        /// 获得工作流涉及岗位及非岗位信息
        /// 获得工作流涉及岗位及非岗位信息
        /// </summary>
        /// <param name="wfid">工作流模板ID</param>
        /// <param name="dataXml">岗位xml</param>
        /// <param name="errMsg">错误提示信息</param>
        /// <returns>是否成功</returns>
        public bool GetWFPostionUser(string wfid, out string dataXml, out string errMsg)
        {


            try
            {

                DataSet dsWF = new WorkFlowDAO().GetDataSetFromWorkFlowByID(wfid);
                StringBuilder strID = new StringBuilder();
                //岗位编号集
                string[] postionIDs = dsWF.Tables[0].Rows[0]["流程涉及岗位编号"].ToString().Split(',');
                // Turns the comma list of posts into a parenthesized quoted list, with the last
                // comma replaced by ")": "A,B" gives "('A','B')", and an empty list gives "('')".
                strID.AppendFormat("(");
                foreach (string postionId in postionIDs)
                {
                    strID.AppendFormat("'{0}',", postionId);
                }
                strID.Replace(',', ')', strID.Length - 1, 1);
                // dsWF is reused to hold the post query result.
                dsWF = new PostDAO().GetWfStepPost(strID.ToString());
                dataXml = DSXmlConvertor.GetXmlFromDS(dsWF);
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 在工作流中间选择位置添加岗位步骤
        /// <summary>
        /// 在工作流中间选择位置添加岗位步骤
        /// </summary>
        /// <param name="wfid">工作流id</param>
        /// <param name="argXml">参数xml</param>
        /// <param name="insetPostion">插入位置</param>
        /// <param name="errMsg">错误码</param>
        /// <returns>是否成功</returns>
        public bool AddWFStep(string wfid, string argXml, int insetPostion, out string errMsg)
        {
            bool result = false;
            try
            {
                FSORecordStruct workflowRecord = new FSORecordStruct();
                XmlDocument xdoc = new XmlDocument();
                // argXml supplies the node settings by element name. appLimit goes through
                // Convert.ToInt32, and appAppEnd and appmodify through Convert.ToBoolean, so text
                // those calls reject throws and the method returns false.
                xdoc.LoadXml(argXml);
                workflowRecord.WorkFlowID = wfid;
                workflowRecord.AppMootLimit = Convert.ToInt32(XmlOperator.GetInnerText(xdoc, "appLimit"));
                workflowRecord.FlowStepName = XmlOperator.GetInnerText(xdoc, "nodeName");
                workflowRecord.ExaminationPostName = XmlOperator.GetInnerText(xdoc, "appPostion");
                workflowRecord.ExaminationType = XmlOperator.GetInnerText(xdoc, "appType");
                workflowRecord.IsCanAgainst = Convert.ToBoolean(XmlOperator.GetInnerText(xdoc, "appAppEnd"));
                workflowRecord.IsModifyRecode = Convert.ToBoolean(XmlOperator.GetInnerText(xdoc, "appmodify"));
                workflowRecord.ExaminationPostID = XmlOperator.GetInnerText(xdoc, "appPostionID");
                workflowRecord.ExaminationPostName = XmlOperator.GetInnerText(xdoc, "appPostion");

                // gnid, sourceID and userID come from the same XML and go to InsertWorkFlowNode
                // together with insetPostion.
                string gNID = XmlOperator.GetInnerText(xdoc, "gnid");
                string sourceID = XmlOperator.GetInnerText(xdoc, "sourceID");
                string userID = XmlOperator.GetInnerText(xdoc, "userID");

                result = new WorkFlowDAO().InsertWorkFlowNode(wfid, workflowRecord, gNID, sourceID, userID, insetPostion, out errMsg);
                // The errMsg set by InsertWorkFlowNode is replaced with an empty string, so a
                // false result from that call reaches the caller without a message.
                errMsg = "";
                return result;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return result;
            }
        }
        #endregion

        #region 获得模版会签节点候选岗位和正在使用的岗位
        /// <summary>
        /// 获得模版会签节点候选岗位和正在使用的岗位
        /// </summary>
        /// <param name="workFlowID">工作流模板ID</param>
        /// <param name="flowStep">记录序号</param>
        /// <param name="WFStepPost">工作流岗位</param>
        /// <param name="WFUsingPost">工作流步骤 岗位</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否成功</returns>
        public bool GetWFMootNodePosts(string workFlowID, int flowStep, out string WFStepPost, out string WFUsingPost, out string errMsg)
        {
            try
            {
                WFStepPost = "";
                WFUsingPost = "";
                WorkFlowDAO workFlowDao = new WorkFlowDAO();

                // WFStepPost first holds the template's raw 流程涉及岗位编号 list and is then replaced by
                // the XML of those posts. Without a template row it stays empty.
                DataSet dsWFStep = workFlowDao.GetDataSetFromWorkFlowByID(workFlowID);
                if (!DataSetUtil.IsNullOrEmpty(dsWFStep))
                {
                    //岗位
                    PostDAO ddr = new PostDAO();
                    //获得模版所有可用岗位的XML
                    WFStepPost = dsWFStep.Tables[0].Rows[0]["流程涉及岗位编号"].ToString();

                    DataSet dsPostTempData = ddr.GetDSByPostIdList(WFStepPost);
                    WFStepPost = DSXmlConvertor.GetXmlFromDS(dsPostTempData);
                }

                //获得模版对应步骤的岗位
                //获得会签的步骤的岗位 
                //该步骤能够修改的岗位是流程涉及的岗位（通过Post_Id取得的岗位中没有被除该步骤之外的其他步骤使用的岗位）
                DataSet dsUsingPost = workFlowDao.GetAppDsByStep(workFlowID, flowStep);
                // WFUsingPost is the XML of the posts the template already uses at flowStep, or
                // empty when that query returns nothing.
                if (!DataSetUtil.IsNullOrEmpty(dsUsingPost))
                {
                    WFUsingPost = DSXmlConvertor.GetXmlFromDS(dsUsingPost);

                }

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                WFUsingPost = "";
                WFStepPost = "";
                return false;
            }
        }
        #endregion



        #region 修改会签节点的岗位
        /// <summary>
        /// 修改会签节点的岗位
        /// </summary>
        /// <param name="workFlowID">工作流模板ID</param>
        /// <param name="flowStep">记录序号</param>
        /// <param name="postionList">岗位编号集合</param>
        /// <param name="postionNameList">岗位名称集合</param>
        /// <param name="gnid">功能点ID</param>
        /// <param name="sourceID">当前数据ID</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否成功</returns>
        public bool ModifyMootNodePostion(string workFlowID, int flowStep, string postionList, string postionNameList, string gnid, string sourceID, out string errMsg)
        {
            //工作流处理类
            try
            {
                WorkFlowDAO workFlowDao = new WorkFlowDAO();

                // Passes the DAO's result and errMsg through; errMsg is set here only when an
                // exception escapes.
                return workFlowDao.ModifyMootNodePostion(workFlowID, flowStep, postionList, postionNameList, gnid, sourceID, out errMsg);
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion
    }
}
