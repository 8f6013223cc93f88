/*
 * Remote workflow service that forwards almost every call to an IWorkFlowAssistant obtained from
 * WorkFlowAssistantFactory in the constructor. Calls that carry a RemWorkFlowSign first convert it
 * to a data-model WorkFlowSign, and the principal is looked up from the assistant when the caller
 * left it empty. Results come back as a boolean success flag plus out parameters for XML strings,
 * error text and other values. Byte arrays are wrapped in RemObjects Binary, and operate-state
 * data is copied field by field into Rem types. Any state the calls share lives in the assistant;
 * this class only holds the reference.
 */
using System.ComponentModel;
using MinoLix.Biz.WorkFlow;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(Name = "WorkFlowRemAssistant", InvokerClass = typeof(WorkFlowRemAssistant_Invoker), ActivatorClass = typeof(WorkFlowRemAssistant_Activator))]
    public class WorkFlowRemAssistant : RemObjects.SDK.Server.Service, IWorkFlowRemAssistant, RemObjects.SDK.IROService
    {
        /// <summary>
        /// Disposed in Dispose when set; InitializeComponent leaves it unassigned.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Assigned once in the constructor; every public method dereferences it, so it must be
        /// non-null before any remote call arrives.
        /// </summary>
        private IWorkFlowAssistant workFlowAssistant;//工作流助手

        public WorkFlowRemAssistant()
            : base()
        {
            InitializeComponent();
            // If the factory returns null, each later call fails with NullReferenceException
            // rather than returning false.
            this.workFlowAssistant = MinoLix.Biz.WorkFlow.WorkFlowAssistantFactory.CrearteWFAssistantInstance();
        }


        private void InitializeComponent()
        {
        }


        /// <summary>
        /// Only the component container is released here; the workflow assistant is not disposed by
        /// this class.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #region private

        /// <summary>
        /// Copies the identifying fields from the remote sign to the model sign. A null
        /// remWorkFlowSign throws at the first property read, and nothing here catches it.
        /// </summary>
        private MinoLix.DataModel.WorkFlow.WorkFlowSign ConvertRemWFSignToWFSign(RemWorkFlowSign remWorkFlowSign)
        {
            MinoLix.DataModel.WorkFlow.WorkFlowSign sign = new MinoLix.DataModel.WorkFlow.WorkFlowSign();
            sign.Gnid = remWorkFlowSign.Gnid;
            sign.KeyFieldValue = remWorkFlowSign.KeyFieldValue;
            sign.UserId = remWorkFlowSign.UserID;
            sign.PostId = remWorkFlowSign.PostId;
            // Null and empty principals are treated alike, and both trigger the lookup below; for
            // example, Principal "" with Gnid 5 calls GetPrincipal(5, KeyFieldValue).
            if (!string.IsNullOrEmpty(remWorkFlowSign.Principal))
            {
                sign.Principal = remWorkFlowSign.Principal;
            }
            else
            {
                // The lookup reads Gnid and KeyFieldValue from the model sign, so those
                // assignments must come before this line.
                sign.Principal = this.workFlowAssistant.GetPrincipal(sign.Gnid, sign.KeyFieldValue);
            }

            return sign;
        }
        #endregion

        /// <summary>
        /// 获取审批结果
        /// </summary>
        /// <param name="workFlowSign">审批标识</param>
        /// <param name="appResultXml">审批结果</param>
        /// <returns>执行结果</returns>
        public virtual bool GetApproveResult(RemWorkFlowSign workFlowSign, out string appResultXml, out string errorInfo)
        {
            // Conversion runs before the assistant call, and any exception it raises reaches the
            // remote caller instead of appearing in errorInfo.
            return this.workFlowAssistant.GetApproveResult(ConvertRemWFSignToWFSign(workFlowSign), out appResultXml, out errorInfo);
        }

        /// <summary>
        /// 获取图片的二进制数据字符串
        /// </summary>
        /// <param name="workFlowTemplateID">工作流模板ID</param>
        /// <returns>执行结果结果</returns>
        public virtual bool GetWorkFLowImage(string workFlowTemplateID, out RemObjects.SDK.Types.Binary WFImage, out string errorInfo)
        {
            // Assigned up front so the out parameter has a value when the assistant reports
            // failure.
            WFImage = null;
            byte[] bytes;
            if (this.workFlowAssistant.GetWorkFLowImage(workFlowTemplateID, out bytes, out errorInfo))
            {
                // The assistant's byte array is wrapped for transport only on success; on failure
                // the client gets null with the assistant's errorInfo.
                WFImage = new RemObjects.SDK.Types.Binary(bytes);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取审批结果报告
        /// </summary>
        /// <param name="workFlowSign">审批标识</param>
        /// <param name="resultXml">审批结果报告</param>
        /// <returns>执行结果</returns>
        public virtual bool GetApprovedResultReport(RemWorkFlowSign workFlowSign, out string resultXml, out string errorInfo)
        {
            return this.workFlowAssistant.GetApprovedResultReport(ConvertRemWFSignToWFSign(workFlowSign), out  resultXml, out errorInfo);
        }

        /// <summary>
        /// 获取审批日志
        /// </summary>
        public virtual bool GetApproveLog(RemWorkFlowSign workFlowSign, out string resultXml, out string errorInfo)
        {
            return this.workFlowAssistant.GetApproveLog(ConvertRemWFSignToWFSign(workFlowSign), out resultXml, out errorInfo);
        }

        /// <summary>
        /// 增加审批思路模型
        /// </summary>
        public virtual bool AddMindTemplateData(string userID, string mindType, string mind, out string errorInfo)
        {
            // The four mind-template methods pass their arguments straight through. Add and get
            // are keyed by user ID, while modify and delete take the integer mind ID.
            return this.workFlowAssistant.AddMindTemplateData(userID, mindType, mind, out errorInfo);
        }

        public virtual bool GetMindTemplateData(string userID, out string mindTemplateData, out string errorInfo)
        {
            return this.workFlowAssistant.GetMindTemplateData(userID, out mindTemplateData, out errorInfo);
        }

        public virtual bool ModifyMindTemplateData(int mindId, string mindType, string mind, out string errorInfo)
        {
            return this.workFlowAssistant.ModifyMindTemplateData(mindId, mindType, mind, out errorInfo);
        }

        public virtual bool DeleteMindTemplateData(int mindId, out string errorInfo)
        {
            return this.workFlowAssistant.DeleteMindTemplateData(mindId, out errorInfo);
        }

        public virtual bool GetWorkFlowOperateState(RemWorkFlowSign workFlowSign, out RemWorkFlowOperateState remWorkFlowOperateStatue,
            out RemExecOperation remExecOperation, out string workFlowType, out string NextNodeEmpInfo, out string wfTempId, out string errorInfo)
        {
            MinoLix.DataModel.WorkFlow.WorkFlowOperateState workFlowOperateStatue;
            MinoLix.DataModel.WorkFlow.ExecOperation execOperation = new MinoLix.DataModel.WorkFlow.ExecOperation();
            remExecOperation = new RemExecOperation();

            // The assistant fills every out value. The copying below runs whether the result is
            // true or false, and the result is returned unchanged.
            bool result = this.workFlowAssistant.GetWorkFlowOperateState(ConvertRemWFSignToWFSign(workFlowSign), out workFlowOperateStatue,
                out execOperation, out workFlowType, out NextNodeEmpInfo, out wfTempId, out errorInfo);

            // The enum conversion is a numeric cast, so the model and Rem enums must keep the same
            // underlying values; model value 2 becomes whichever Rem member has value 2.
            remWorkFlowOperateStatue = (RemWorkFlowOperateState)workFlowOperateStatue;
            // The insert-before and insert-after enums are converted by the same numeric cast and
            // share the same rule.
            remExecOperation.IsAbleInsertPre = (RemEnumIsAbleInsertPre)execOperation.IsAbleInsertPre;
            remExecOperation.IsAbleInsertAft = (RemEnumIsAbleInsertAft)execOperation.IsAbleInsertAft;
            // Each flag is copied explicitly, so a new ExecOperation field only reaches the client
            // once a line is added here.
            remExecOperation.IsAbleConsultMind = execOperation.IsAbleConsultMind;
            remExecOperation.IsSpecialNode = execOperation.IsSpecialNode;
            remExecOperation.IsAbleLookInnerFlow = execOperation.IsAbleLookInnerFlow;
            remExecOperation.IsAbleSuBmitAppMoot = execOperation.IsAbleSuBmitAppMoot;
            remExecOperation.IsAbleSuBmitApp = execOperation.IsAbleSuBmitApp;
            remExecOperation.IsAbleSuBmitMoot = execOperation.IsAbleSuBmitMoot;
            remExecOperation.IsAbleResumeFlow = execOperation.IsAbleResumeFlow;
            remExecOperation.IsAbleReSrartFlow = execOperation.IsAbleReSrartFlow;
            remExecOperation.IsAbleContinueFlow = execOperation.IsAbleContinueFlow;
            remExecOperation.IsAbleDeleteApp = execOperation.IsAbleDeleteApp;
            remExecOperation.IsAbleDeleteMoot = execOperation.IsAbleDeleteMoot;
            remExecOperation.IsAbleFinishFlow = execOperation.IsAbleFinishFlow;
            remExecOperation.IsAbleChangeAppEmp = execOperation.IsAbleChangeAppEmp;
            remExecOperation.IsShowExpMindHistory = execOperation.IsShowExpMindHistory;
            remExecOperation.IsCollateralApp = execOperation.IsCollateralApp;
            remExecOperation.IsCanAgainst = execOperation.IsCanAgainst;
            remExecOperation.IsCanChangeFlow = execOperation.IsCanChangeFlow;
            // Source and target names differ on this line and on isChangeFreeWF below, so a rename
            // on either side must be mirrored here.
            remExecOperation.SubmitExpline = execOperation.SubmintExpline;
            remExecOperation.IsInsertAppNode = execOperation.IsInsertAppNode;
            remExecOperation.IsMoveAppPerson = execOperation.IsMoveAppPerson;
            remExecOperation.NextMootNode = execOperation.NextMootNode;
            remExecOperation.isChangeFreeWF = execOperation.IsChangeFreeWF;
            remExecOperation.EnableSubmitToNextNode = execOperation.EnableSubmitToNextNode;

            return result;
        }

        public virtual bool GetAllUseAblePostInfo(out string postInfo, out string errorInfo)
        {
            return this.workFlowAssistant.GetAllUseAblePostInfo(out postInfo, out errorInfo);
        }

        /// <summary>
        /// Unlike its neighbours, this method returns the assistant's string directly, with no
        /// success flag or error out, so exceptions propagate to the caller.
        /// </summary>
        public virtual string GetSPRecord(int GNID, string SourceID)
        {
            return workFlowAssistant.GetSPRecord(GNID, SourceID);
        }

        /// <summary>
        /// 获取审批意见
        /// </summary>
        public virtual bool GetMindHistory(RemWorkFlowSign workFlowSign, out string xmlMindHistory, out string errorInfo)
        {
            return this.workFlowAssistant.GetMindHistory(ConvertRemWFSignToWFSign(workFlowSign), out xmlMindHistory, out errorInfo);
        }


        public virtual bool GetRemindInfo(string userId, out string remindInfo, out string errorInfo)
        {
            return workFlowAssistant.GetRemindInfo(userId, out remindInfo, out errorInfo);
        }


        public virtual bool GetNotDelExpSPHQ(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return this.workFlowAssistant.GetNotDelExpSPHQ(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        public virtual bool GetAllExpSPHQApplay(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return this.workFlowAssistant.GetAllExpSPHQApplay(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        public virtual bool AddDeleteFlowStep(RemWorkFlowSign workFlowSign, string deleteType, string flowStepID, string note, out string errMsg)
        {
            return this.workFlowAssistant.AddDeleteFlowStep(ConvertRemWFSignToWFSign(workFlowSign), deleteType, flowStepID, note, out errMsg);
        }

        /// <summary>
        /// The step ID is an int here, while AddDeleteFlowStep takes it as a string.
        /// </summary>
        public virtual bool GetSPHQNodeType(RemWorkFlowSign workFlowSign, int flowStepID, out bool isHQ, out string errMsg)
        {
            return this.workFlowAssistant.GetSPHQNodeType(ConvertRemWFSignToWFSign(workFlowSign), flowStepID, out isHQ, out errMsg);
        }

        /// <summary>
        /// 保存工作流URL的唯一标识 
        /// </summary>
        public virtual bool RecordWFUrlSign(string strGUID, out string errMsg)
        {
            return this.workFlowAssistant.RecordWFUrlSign(strGUID, out errMsg);
        }

        /// <summary>
        /// 验证URL地址的唯一标记是否可用
        /// </summary>
        /// <param name="strGUID">唯一标记</param>
        /// <param name="isUseable">可用标记</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否可用的状态</returns>
        public virtual bool ValidateUrlIsUseAble(string strGUID, out bool isUseable, out string errMsg)
        {
            // The return value and isUseable are separate outputs, both passed through unchanged
            // from the assistant.
            return this.workFlowAssistant.ValidateUrlIsUseAble(strGUID, out isUseable, out errMsg);
        }

        /// <summary>
        /// 依据PostId获取审批的工作日数
        /// </summary>
        public virtual bool GetTimeSpanByPostId(string postId, out double span, out string errMsg)
        {
            return this.workFlowAssistant.GetTimeSpanByPostId(postId, out span, out errMsg);
        }

        /// <summary>
        /// 获取自由流程中是否显示结束流程按钮
        /// </summary>
        public virtual bool GetAbleEndFlowInFree(int GNID, out bool IsShowEndBtn, out string errMsg)
        {
            return this.workFlowAssistant.GetAbleEndFlowInFree(GNID, out IsShowEndBtn, out errMsg);
        }

        /// <summary>
        /// 根据ID获取订阅信息
        /// </summary>
        public virtual bool GetDataSetByID(string remindID, out string errMsg, out string dataXml)
        {
            // Out parameter order is errMsg before dataXml, the reverse of most methods here, so
            // positional bindings must follow this order.
            return this.workFlowAssistant.GetDataSetByID(remindID, out errMsg, out dataXml);
        }

        public virtual bool GetExecuteRemindFlag(int gnid, string sourceID, string userID, out string approveDataXml, out string approveStep, out bool tempApprove, out bool tempRemind, out string errMsg)
        {
            return this.workFlowAssistant.GetExecuteRemindFlag(gnid, sourceID, userID, out approveDataXml, out approveStep, out tempApprove, out tempRemind, out errMsg);
        }

        public virtual bool GetChangeWF(int gnid, string sourceID, string approverID, string principalID, string wfID, out string dataXml, out string errMsg)
        {
            // The call goes to the assistant's GetSimilarWF, with the arguments passed in the same
            // order.
            return this.workFlowAssistant.GetSimilarWF(gnid, sourceID, approverID, principalID, wfID, out dataXml, out errMsg);
        }

        #region RemoteCall
        /// <summary>
        /// 获取已选工作流的工作流程图、审批人、审批状态、审批意见
        /// </summary>
        public virtual bool GetWFRunImage(int gnid, string sourceID, out string WFName, out string dsAppXml, out string dsWFStep, out string errMsg)
        {
            return this.workFlowAssistant.GetWFRunImage(gnid, sourceID, out WFName, out dsAppXml, out dsWFStep, out errMsg);
        }

        /// <summary>
        /// 判断是否分身过，如果从未分身过，则返回true，如果分身过，则GetUserGuid会返回userid。
        /// </summary>
        public virtual bool GetLastInstanceUser(string userID, int gnID, string sourceID, out string errMsg)
        {
            // Only a flag and errMsg are returned here; no user ID is passed back through this
            // method.
            return this.workFlowAssistant.GetLastInstanceUser(userID, gnID, sourceID, out errMsg);
        }
        #endregion

        /// <summary>
        /// 获取是否资源审批流程第一步
        /// </summary>
        /// <param name="gnid">功能ID</param>
        /// <param name="userid">发起人员ID</param>
        /// <param name="sourceid">业务ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true or false</returns>
        public virtual bool GetIsFirstAppUser(int gnid, out string userid, string sourceid, out string errMsg)
        {
            // userid is an out parameter placed between the two inputs, so the call order is gnid,
            // userid, sourceid.
            return this.workFlowAssistant.GetIsFirstAppUser(gnid, out userid, sourceid, out errMsg);
        }

        /// <summary>
        /// 获取工作流实例信息
        /// </summary>
        /// <param name="Gnid">模块ID</param>
        /// <param name="sourceID">单据ID</param>
        /// <param name="WFID">工作流ID</param>
        /// <param name="dataXml">DataSet转成的XML值</param>
        /// <param name="errMsg">返回错误信息值</param>
        /// <returns>操作结果，true或false</returns>
        public virtual bool GetWFInstanceInfo(int Gnid, string sourceID, string WFID, out string dataXml, out string errMsg)
        {
            return this.workFlowAssistant.GetWFInstanceInfo(Gnid, sourceID, WFID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 新增变更申请
        /// </summary>
        /// <param name="strXml">变更申请DataSet转成的XML字符串</param>
        /// <param name="errMsg">返回错误信息值</param>
        /// <returns>操作结果，true或false</returns>
        public virtual bool InsertChangeApp(string strXml, out string errMsg)
        {
            return this.workFlowAssistant.InsertChangeApp(strXml, out errMsg);
        }

        /// <summary>
        /// 获取变更申请DataSet
        /// </summary>
        public virtual bool GetChangeAppData(string strXml, out string dataXml, out string errMsg)
        {
            return this.workFlowAssistant.GetChangeAppData(strXml, out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据流程ID判断是否该流程已经启动
        /// </summary>
        /// <param name="WFInstanceID">流程ID</param>
        /// <param name="runStatus">运行状态</param>
        /// <returns>操作成功：true,失败:false</returns>
        public virtual bool GetFlowRunStatus(string WFInstanceID, out string runStatus)
        {
            // No error message is returned; the boolean and runStatus are the only outputs.
            return this.workFlowAssistant.GetFlowRunStatus(WFInstanceID, out runStatus);
        }

        /// <summary>
        /// 生成工作流审批历史信息Pdf字节流
        /// </summary>
        public virtual bool CreateWFAppHistoryPdf(int gnid, string sourceid, out RemObjects.SDK.Types.Binary bytes, out string ErrMsg)
        {
            byte[] Pdfbytes;
            // Same wrapping pattern as GetWorkFLowImage: PDF bytes become a Binary on success, and
            // bytes is set to null on failure so the out parameter is always assigned.
            if (this.workFlowAssistant.CreateWFAppHistoryPdf(gnid, sourceid, out Pdfbytes, out ErrMsg))
            {
                bytes = new RemObjects.SDK.Types.Binary(Pdfbytes);
                return true;
            }
            else
            {
                bytes = null;
                return false;
            }
        }

        /// <summary>
        /// 检查是否可以启动流程
        /// </summary>
        public virtual bool CanStartApp(int gnid, string sourceID, string currentUserID, out string ErrMsg)
        {
            return this.workFlowAssistant.CanStartApp(gnid, sourceID, currentUserID, out ErrMsg);
        }

        /// <summary>
        /// 通过申请删除节点
        /// </summary>
        public virtual bool rejectDeleteStep(int gnid, string sourceID, string principalID, string regectid, string rejectRemind, out string errMsg)
        {
            // All identifiers, including regectid, pass to the assistant unchanged; no validation
            // happens here.
            return this.workFlowAssistant.rejectDeleteStep(gnid, sourceID, principalID, regectid, rejectRemind, out errMsg);
        }
        public virtual bool GetWFChartHTMLByWFID(string wfid, out string htmlstr, out string errmsg)
        {
            return this.workFlowAssistant.GetWFChartHTMLByWFID(wfid, out htmlstr, out errmsg);
        }

        public virtual bool GetWFPostionUser(string wfid, out string dataXml, out string errMsg)
        {
            return this.workFlowAssistant.GetWFPostionUser(wfid, out dataXml, out errMsg);
        }
        public virtual bool AddWFStep(string wfid, string argXml, int insetPostion, out string errMsg)
        {
            // insetPostion is forwarded unchanged to tell the assistant where argXml's step goes
            // in the workflow.
            return this.workFlowAssistant.AddWFStep(wfid, argXml, insetPostion, out errMsg);
        }

        public virtual bool GetWFMootNodePosts(string workFlowID, int flowStep, out string WFStepPost, out string WFUsingPost, out string errMsg)
        {
            return this.workFlowAssistant.GetWFMootNodePosts(workFlowID, flowStep, out WFStepPost, out WFUsingPost, out errMsg);
        }

        public virtual bool ModifyMootNodePostion(string workFlowID, int flowStep, string postionList, string postionNameList, string gnid,string sourceID, out string errMsg)
        {
            // gnid arrives as a string in this method, unlike the int gnid used by most other
            // calls.
            return this.workFlowAssistant.ModifyMootNodePostion(workFlowID, flowStep, postionList, postionNameList, gnid, sourceID, out errMsg);
        }
    }
}
