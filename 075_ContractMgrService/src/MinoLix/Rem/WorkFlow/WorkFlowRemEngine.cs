/*
 * Hosts the workflow operations as a RemObjects SDK service. Requests arrive through the invoker
 * named in the Service attribute. Each public method converts the transport RemWorkFlowSign into
 * the data-model WorkFlowSign and then calls the IWorkFlowEngine that the constructor obtains.
 * Results, flags and out strings come back from that engine unchanged. Comma lists and time limits
 * are passed on as plain text, not parsed. The engine reference is the only state the methods
 * share, and it is set before any of them can run.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.Biz.WorkFlow;
using MinoLix.DataModel.WorkFlow;

namespace MinoLix.Rem.WorkFlow
{
    /// <summary>
    /// WorkFlowRemEngine_Invoker writes this service name into every response. That invoker casts
    /// the instance to IWorkFlowRemEngine, which this class implements.
    /// </summary>
    [Service(Name = "WorkFlowRemEngine", InvokerClass = typeof(WorkFlowRemEngine_Invoker), ActivatorClass = typeof(WorkFlowRemEngine_Activator))]
    [StandardClassFactory]
    public class WorkFlowRemEngine : RemObjects.SDK.Server.Service, IWorkFlowRemEngine
    {
        /// <summary>
        /// Disposed only when non-null and only on the managed dispose path.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The engine every service method delegates to. It is set once in the constructor and also
        /// read by GetWorkFlowSign.
        /// </summary>
        private IWorkFlowEngine workFlowEngine;
        
        #region Constructor

        /// <summary>
        /// Runs for each service instance, so each instance gets its own engine from the factory.
        /// </summary>
        public WorkFlowRemEngine()
            : base()
        {
            // The engine comes from WorkFlowEngineFactory, so the concrete engine type is decided
            // there.
            workFlowEngine = WorkFlowEngineFactory.CrearteWFServiceInstance();

            // Called after the engine is set. It has no body, so the order has no effect today.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Standard dispose pattern: components are released only when aDisposing is true, and the
        /// base service is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // Both checks are needed: a finalizer-driven call must not touch managed objects, and
            // components may be null.
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        #endregion

        #region Help Function

        /// <summary>
        /// Copies six routing fields into a new WorkFlowSign. RemWorkFlowSign.UserID maps to
        /// WorkFlowSign.UserId. A null argument throws NullReferenceException at the first read.
        /// </summary>
        private MinoLix.DataModel.WorkFlow.WorkFlowSign ConvertRemWFSignToWFSign(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign)
        {
            // A fresh object per call, so field assignments the engine makes to it do not alter
            // the caller's RemWorkFlowSign.
            MinoLix.DataModel.WorkFlow.WorkFlowSign tmpWFSign = new MinoLix.DataModel.WorkFlow.WorkFlowSign();
            tmpWFSign.Gnid = remWorkFlowSign.Gnid;
            tmpWFSign.KeyFieldValue = remWorkFlowSign.KeyFieldValue;
            tmpWFSign.UserId = remWorkFlowSign.UserID;
            tmpWFSign.PostId = remWorkFlowSign.PostId;
            tmpWFSign.Principal = remWorkFlowSign.Principal;
            // AheadFinishWF is copied along with the identity fields, so the engine sees the
            // caller's early-finish setting.
            tmpWFSign.AheadFinishWF = remWorkFlowSign.AheadFinishWF;
            return tmpWFSign;
        }

        /// <summary>
        /// Builds a sign from loose values for calls that receive no RemWorkFlowSign. PostId and
        /// AheadFinishWF keep their defaults.
        /// </summary>
        private MinoLix.DataModel.WorkFlow.WorkFlowSign GetWorkFlowSign(int GNID, string KeyFieldValue, string UserId)
        {
            MinoLix.DataModel.WorkFlow.WorkFlowSign tmpWFSign = new MinoLix.DataModel.WorkFlow.WorkFlowSign();

            tmpWFSign.Gnid = GNID;
            tmpWFSign.KeyFieldValue = KeyFieldValue;
            tmpWFSign.UserId = UserId;
            // Principal is looked up through the engine using the Gnid and KeyFieldValue set just
            // above, so those assignments must come first. This adds an engine call before the
            // main operation.
            tmpWFSign.Principal = workFlowEngine.GetPrincipal(tmpWFSign.Gnid, tmpWFSign.KeyFieldValue);
            return tmpWFSign;
        }
        #endregion

        #region WorkFlow Service

        /// <summary>
        /// Exposed as GetUsuableWFTempable, but calls the engine's GetUseableWorkFlowTemplate.
        /// </summary>
        public virtual bool GetUsuableWFTempable(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string resultXml, out string errorInfo)
        {
            return (workFlowEngine.GetUseableWorkFlowTemplate(ConvertRemWFSignToWFSign(remWorkFlowSign), out resultXml, out errorInfo));
        }

        /// <summary>
        /// Needs only the template ID, so no sign conversion takes place.
        /// </summary>
        public virtual bool GetFlowStepByTemplate(string workFlowTemplateID, out string resultXml, out string errorInfo)
        {
            return (workFlowEngine.GetFlowStepByTemplate(workFlowTemplateID, out resultXml, out errorInfo));
        }

        /// <summary>
        /// The approver and post lists reach the engine as comma strings.
        /// </summary>
        public virtual bool CreateWorkFlowNode(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, string ApproverIDList, string approvePostList, out string errorInfo)
        {
            return (workFlowEngine.CreateWorkFlowNode(ConvertRemWFSignToWFSign(remWorkFlowSign), ApproverIDList, approvePostList, out errorInfo));
        }

        /// <summary>
        /// Approver and reminder lists and the time limit stay as text and reach the engine
        /// unparsed.
        /// </summary>
        public virtual bool CreateFreeWorkFlowNode(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string appType, string approverIDList, string note, string timeLimit, string remindPersonList, string remindContext, out string errorInfo)
        {
            return (workFlowEngine.CreateFreeWorkFlowNode(ConvertRemWFSignToWFSign(workFlowSign), appType, approverIDList, note, timeLimit, remindPersonList, remindContext, out errorInfo));
        }

        /// <summary>
        /// The converted sign is passed with the template ID and both ID lists.
        /// </summary>
        public virtual bool StartUpFixWorkFlow(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, string appEmpIdList, string appPostIdList, string workFlowTemplateID, out string errorInfo)
        {
            return (workFlowEngine.StartUpFixWorkFlow(ConvertRemWFSignToWFSign(remWorkFlowSign), appEmpIdList, appPostIdList, workFlowTemplateID, out errorInfo));
        }

        /// <summary>
        /// Same as StartUpFixWorkFlow without a template ID.
        /// </summary>
        public virtual bool ReStartUpWorkFlow(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string appEmpIdList, string appPostIdList, out string errorInfo)
        {
            return (workFlowEngine.ReStartUpWorkFlow(ConvertRemWFSignToWFSign(workFlowSign), appEmpIdList, appPostIdList, out errorInfo));
        }

        /// <summary>
        /// The converted sign is the eighth argument, after the scalar approval inputs. All four
        /// outputs come straight from the engine.
        /// </summary>
        public virtual bool ExecuteWorkFlowNode(string approveResult, string mind, string appText, string annex, string annexName, int modifyLimit, bool stopWF, MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string flowNodeState, out string finalResult, out string xmlEmpInfo, out string errorInfo)
        {
            return (workFlowEngine.ExecuteWorkFlowNode(approveResult, mind, appText, annex, annexName, modifyLimit, stopWF, ConvertRemWFSignToWFSign(remWorkFlowSign), out flowNodeState, out finalResult, out xmlEmpInfo, out errorInfo));
        }

        /// <summary>
        /// Suspending takes only the converted sign.
        /// </summary>
        public virtual bool HangWorkFlow(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string errorInfo)
        {
            return (workFlowEngine.HangWorkFlow(ConvertRemWFSignToWFSign(remWorkFlowSign), out errorInfo));
        }

        public virtual bool RenewWorkFlow(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string errorInfo)
        {
            return (workFlowEngine.RenewWorkFlow(ConvertRemWFSignToWFSign(remWorkFlowSign), out errorInfo));
        }

        /// <summary>
        /// Finishing takes only the converted sign and returns errorInfo.
        /// </summary>
        public virtual bool FinishWorkFlow(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string errorInfo)
        {

            return (workFlowEngine.FinishWorkFlow(ConvertRemWFSignToWFSign(remWorkFlowSign), out errorInfo));
        }

        /// <summary>
        /// insertPosition is passed through as a Boolean, with no interpretation here.
        /// </summary>
        public virtual bool InsertNode(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, string insertNodeInfo, bool insertPosition, out string errorInfo)
        {
            return (workFlowEngine.InsertNode(ConvertRemWFSignToWFSign(remWorkFlowSign), insertNodeInfo, insertPosition, out errorInfo));
        }

        public virtual bool RefuseApprove(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string errorInfo)
        {
            return (workFlowEngine.RefuseApprove(ConvertRemWFSignToWFSign(remWorkFlowSign), out errorInfo));
        }

        public virtual bool ReApproveByActiveNode(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, string AppExpline, out string errorInfo)
        {
            return (workFlowEngine.ReApproveByActiveNode(ConvertRemWFSignToWFSign(remWorkFlowSign), AppExpline, out errorInfo));
        }

        /// <summary>
        /// The record is identified by GNID and keyFieldValue directly, so no sign conversion
        /// happens.
        /// </summary>
        public virtual bool GetWFfirstNodeEmpInfo(string workFlowTemplateID, string UserID, string firstUserID, int GNID, string keyFieldValue, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo)
        {
            return (workFlowEngine.GetWFfirstNodeEmpInfo(workFlowTemplateID, UserID, firstUserID, GNID, keyFieldValue, out bolChooseEmp, out xmlEmpInfo, out errorInfo));
        }

        /// <summary>
        /// Returns the same outputs as GetWFfirstNodeEmpInfo, but starts from a converted sign
        /// instead of loose identifiers.
        /// </summary>
        public virtual bool ReGetWFfirstNodeEmpInfo(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo)
        {
            return (workFlowEngine.ReGetWFfirstNodeEmpInfo(ConvertRemWFSignToWFSign(workFlowSign), out bolChooseEmp, out xmlEmpInfo, out errorInfo));
        }

        /// <summary>
        /// The out order here is xmlEmpInfo, then the Boolean, then errorInfo.
        /// </summary>
        public virtual bool GetWFNextNodeEmpInfo(MinoLix.Rem.WorkFlow.RemWorkFlowSign remWorkFlowSign, out string xmlEmpInfo, out bool bolNeedChooseEmp, out string errorInfo)
        {
            return (workFlowEngine.GetWFNextNodeEmpInfo(ConvertRemWFSignToWFSign(remWorkFlowSign), out xmlEmpInfo, out bolNeedChooseEmp, out errorInfo));
        }

        /// <summary>
        /// consultedEmpIDList is forwarded as one comma string.
        /// </summary>
        public virtual bool ConsultMind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string consultedEmpIDList, out string errorInfo)
        {
            return (workFlowEngine.ConsultMind(ConvertRemWFSignToWFSign(workFlowSign), consultedEmpIDList, out errorInfo));
        }

        public virtual bool ExpressMind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string mind, out string errorInfo)
        {
            return (workFlowEngine.ExpressMind(ConvertRemWFSignToWFSign(workFlowSign), mind, out errorInfo));
        }

        public virtual bool DeleteAppMoot(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string appRecordId, out string errorInfo)
        {
            return workFlowEngine.DeleteAppMoot(ConvertRemWFSignToWFSign(workFlowSign), appRecordId, out errorInfo);
        }

        /// <summary>
        /// The only method that builds its sign through GetWorkFlowSign, which adds the principal
        /// lookup before the delete.
        /// </summary>
        public virtual bool DeleteFlowStep(int GNID, string KeyFieldValue, string UserId, out string errorInfo)
        {
            MinoLix.DataModel.WorkFlow.WorkFlowSign tmpWFSign = GetWorkFlowSign(GNID, KeyFieldValue, UserId);
            return workFlowEngine.DeleteFlowStep(tmpWFSign, out errorInfo);
        }

        public virtual bool GetUseableWorkFlowMode(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string workFlowMode, out string errorInfo)
        {
            return workFlowEngine.GetUseableWorkFlowMode(ConvertRemWFSignToWFSign(workFlowSign), out workFlowMode, out errorInfo);
        }

        /// <summary>
        /// This overload has four arguments with out results. It is separate from the two-argument
        /// overload that GetWorkFlowSign uses.
        /// </summary>
        public virtual bool GetPrincipal(int GNID, string keyValue, out string PrincipalId, out string errMsg)
        {
            return workFlowEngine.GetPrincipal(GNID, keyValue, out PrincipalId, out errMsg);
        }

        /// <summary>
        /// The converted sign and the new employee ID are forwarded.
        /// </summary>
        public virtual bool AfterChangeAppEmp(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string empId, out string errMsg)
        {
            return workFlowEngine.AfterChangeAppEmp(ConvertRemWFSignToWFSign(workFlowSign), empId, out errMsg);
        }

        /// <summary>
        /// timeSpan arrives as a double and both user lists as comma strings. All of them pass
        /// through untouched.
        /// </summary>
        public virtual bool AddExpertMindRec(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string userIdList, string userNameList, string explain, double timeSpan, string remindType, string remindAnnexName, string remindAnnexGuid, out string errMsg)
        {
            return workFlowEngine.AddExpertMindRec(ConvertRemWFSignToWFSign(workFlowSign), userIdList, userNameList, explain, timeSpan, remindType, remindAnnexName, remindAnnexGuid, out errMsg);
        }

        /// <summary>
        /// The record ID, mind text and attachment GUID and file name are forwarded with the
        /// converted sign.
        /// </summary>
        public virtual bool ExpressExpertMind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg)
        {
            return workFlowEngine.ExpressExpertMind(ConvertRemWFSignToWFSign(workFlowSign), recordId, mindContent, annexGuid, fileName, out errMsg);
        }

        public virtual bool GetExpertMindInfo(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetExpertMindInfo(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        public virtual bool GetSpecialExpertMindInfo(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetSpecialExpertMindInfo(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        /// <summary>
        /// Takes a plain record ID, with no sign.
        /// </summary>
        public virtual bool GetAnnexByRecordId(string recordId, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetAnnexByRecordId(recordId,out outXml,out errMsg);
        }
        
       
        /// <summary>
        /// Uses the converted sign's fields, including UserId, for the lookup the engine performs.
        /// </summary>
        public virtual bool GetAllExpertMindInfoByUId(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetAllExpertMindInfoByUId(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        /// <summary>
        /// Takes a plain approval ID and returns dataXml from the engine.
        /// </summary>
        public virtual bool GetApproveAnnex(string approveID, out string dataXml, out string errMsg)
        {
            return workFlowEngine.GetApproveAnnex(approveID, out dataXml, out errMsg);
        }
        

        /// <summary>
        /// Returns only a Boolean, with no error text. A false result carries no reason.
        /// </summary>
        public virtual bool SendRemind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string remindList, string remindContent)
        {
            return workFlowEngine.SendRemind(ConvertRemWFSignToWFSign(workFlowSign), remindList, remindContent);
        }

        /// <summary>
        /// gnid and the three IDs are forwarded unchanged.
        /// </summary>
        public virtual bool ChooseReviseWorkFlow(int gnid, string oldWFID, string newWFID, string sourceID, out string errMsg)
        {
            return workFlowEngine.ChooseReviseWorkFlow(gnid, oldWFID, newWFID, sourceID, out errMsg);
        }

        /// <summary>
        /// The finance variant of GetSpecialExpertMindInfo.
        /// </summary>
        public virtual bool GetFinanceExpertMindInfo(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetFinanceExpertMindInfo(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }

        /// <summary>
        /// The finance variant of ExpressExpertMind.
        /// </summary>
        public virtual bool ExpressFinanceMind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg)
        {
            return workFlowEngine.ExpressFinanceMind(ConvertRemWFSignToWFSign(workFlowSign), recordId, mindContent, annexGuid, fileName, out errMsg);
        }

        /// <summary>
        /// Calls the engine's GetAllFinanceMind with the converted sign.
        /// </summary>
        public virtual bool GetAllFinanceMind(MinoLix.Rem.WorkFlow.RemWorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            return workFlowEngine.GetAllFinanceMind(ConvertRemWFSignToWFSign(workFlowSign), out outXml, out errMsg);
        }
        

        #endregion


    }
}
