/*
 * Adapts remote workflow calls to a WorkFlowEngine. Each override creates a new WorkFlowEngine,
 * wraps the incoming RemWorkFlowSign in a RemWorkFlowSigns where the target method takes one, and
 * returns that engine's Boolean along with its out values. Some overrides first reshape their
 * arguments: they split comma-separated ID or name lists into List<string>, or parse a time limit
 * with TimeSpan.Parse. Malformed or null text therefore throws here, before the engine runs. No
 * engine instance is kept, so nothing carries over between calls. Only ConsultMind and
 * GetUsuableWFTempable write a log line before delegating.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace MinoLix.Rem.WorkFlow
{
#pragma warning disable 109, 114, 219, 429, 168, 162

    /// <summary>
    /// Generate new implementation
    /// </summary>
    sealed class WorkFlowRemEngine : WorkFlowRemEngine_Invokable, IWorkFlowRemEngine
    {
        /// <summary>
        /// 职权征求(针对已通过的流程)
        /// </summary>
        public override System.Boolean ConsultMind(RemWorkFlowSign workFlowSign, System.String consultedStaffIDList, out System.String errorInfo)
        {
            // The request is logged before any argument handling, so the entry is written even if
            // the split below throws.
            DoLog.WriteLogEx("收到请求：开始 ConsultMind");
            // The engine's ConsultMind takes the RemWorkFlowSigns wrapper, not the raw transport
            // sign.
            RemWorkFlowSigns __SetRemWorkFlowSigns = new RemWorkFlowSigns(workFlowSign);
            // Split(',') keeps empty entries. For example, "A,,B" gives three items with an empty
            // middle one, and an empty string gives one empty item. A null list throws
            // NullReferenceException at this point.
            List<string> __SetConsultedStaffIDList = new List<string>(consultedStaffIDList.Split(','));
            // A new engine is built for this call alone. The engine fills errorInfo, and it is
            // passed back unchanged.
            return (new WorkFlowEngine()).ConsultMind(__SetRemWorkFlowSigns, __SetConsultedStaffIDList, out errorInfo);
        }

        /// <summary>
        /// 创建一个足迹节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean CreateWorkFlowNode(RemWorkFlowSign __RemWorkFlowSign, System.String ApproverIDList, System.String approvePostList, out System.String errorInfo)
        {
            // Approver and post lists stay as raw comma strings here, unlike the split lists in
            // neighbouring methods.
            return (new WorkFlowEngine()).CreateWorkFlowNode(new RemWorkFlowSigns(__RemWorkFlowSign), ApproverIDList, approvePostList, out errorInfo);
        }

        /// <summary>
        /// 创建自由流程
        /// </summary>
        public override System.Boolean CreateFreeWorkFlowNode(RemWorkFlowSign __RemWorkFlowSign, System.String appType, System.String approverIDList, System.String note, System.String timeLimit, System.String remindPersonList, System.String remindContext, out System.String errorInfo)
        {
            // The wrapper is built first, so a null sign fails the same way regardless of the text
            // arguments.
            RemWorkFlowSigns __SetRemWorkFlowSigns = new RemWorkFlowSigns(__RemWorkFlowSign);
            // Each comma separates one approver, so "E1,E2" becomes two entries in that order.
            // Spaces around IDs are kept as they are.
            List<string> __ApproverIDList = new List<string>(approverIDList.Split(','));
            // Reminder recipients are split the same way. A value with no comma yields a single
            // entry.
            List<string> __RemindPersonList = new List<string>(remindPersonList.Split(','));
            WorkFlowEngine workFlowEngine = new WorkFlowEngine();
            // TimeSpan.Parse runs before the engine call. A limit such as "2.00:00:00" becomes two
            // days. Text it cannot read throws FormatException, and the engine is never reached.
            return workFlowEngine.CreateFreeWorkFlowNode(__SetRemWorkFlowSigns, appType, __ApproverIDList, note, TimeSpan.Parse(timeLimit), __RemindPersonList, remindContext, out errorInfo);
        }

        /// <summary>
        /// 执行工作流节点审批事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean ExecuteWorkFlowNode(System.String approveResult, System.String mind, System.String appText, System.String annex, System.String annexName, System.Int32 modifyLimit, System.Boolean stopWF, RemWorkFlowSign __RemWorkFlowSign, out System.String flowNodeState, out System.String finalResult, out System.String xmlEmpInfo, out System.String errorInfo)
        {
            // These locals receive the engine's four outputs. They are copied to the out
            // parameters only after the engine call returns.
            System.String nodeState, result, empInfo, error;
            System.Boolean succeeded;
            // Arguments reach the engine in the order received. Only the sign is changed, by
            // wrapping it.
            succeeded = (new WorkFlowEngine()).ExecuteWorkFlowNode(approveResult, mind, appText, annex, annexName, modifyLimit, stopWF, new RemWorkFlowSigns(__RemWorkFlowSign), out nodeState, out result, out empInfo, out error);
            // Each local is copied to the like-named out parameter, so the pairing follows the
            // engine's out order: node state, final result, employee XML, error.
            flowNodeState = nodeState;
            finalResult = result;
            xmlEmpInfo = empInfo;
            errorInfo = error;
            return succeeded;
        }

        /// <summary>
        ///  意见表达
        /// </summary>
        public override System.Boolean ExpressMind(RemWorkFlowSign __RemWorkFlowSign, System.String mind, out System.String errorInfo)
        {
            // The mind text is forwarded untouched. Any checks on it are up to the engine.
            return (new WorkFlowEngine()).ExpressMind(new RemWorkFlowSigns(__RemWorkFlowSign), mind, out errorInfo);
        }

        /// <summary>
        /// 完成流程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean FinishWorkFlow(RemWorkFlowSign __RemWorkFlowSign, out System.String errorInfo)
        {
            // Finishing needs only the wrapped sign. errorInfo comes back from the engine.
            return (new WorkFlowEngine()).FinishWorkFlow(new RemWorkFlowSigns(__RemWorkFlowSign),out errorInfo);
        }

        /// <summary>
        /// 通过模板取得流程步骤
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean GetFlowStepByTemplate(System.String workFlowTemplateID, out System.String resultXml, out System.String errorInfo)
        {
            // Only a template ID is involved, so no sign is wrapped.
            return (new WorkFlowEngine()).GetFlowStepByTemplate(workFlowTemplateID, out resultXml, out errorInfo);
        }

        /// <summary>
        /// 获取可用流程模板
        /// </summary>
        public override System.Boolean GetUsuableWFTempable(RemWorkFlowSign __RemWorkFlowSign, out System.String resultXml, out System.String errorInfo)
        {
            // Logged before delegating, as ConsultMind also does.
            DoLog.WriteLogEx("收到请求：开始 GetUsuableWFTempable");
             
                // The engine builds resultXml from the wrapped sign.
                return (new WorkFlowEngine()).GetUsuableWFTempable(new RemWorkFlowSigns(__RemWorkFlowSign), out resultXml, out errorInfo);
             
        }

        /// <summary>
        /// 启动流程(智能推算人员）
        /// </summary>
        public override System.Boolean GetWFfirstNodeEmpInfo(System.String workFlowTemplateID, System.String UserID, System.String firstUserID, System.Int32 gnid, System.String keyFieldValue, out System.Boolean bolChooseEmp, out System.String xmlEmpInfo, out System.String errorInfo)
        {
            // Template, user and record identifiers arrive as separate values and are forwarded as
            // they are. The engine sets bolChooseEmp and xmlEmpInfo.
            return (new WorkFlowEngine()).GetWFfirstNodeEmpInfo(workFlowTemplateID, UserID, firstUserID, gnid, keyFieldValue, out bolChooseEmp, out xmlEmpInfo, out errorInfo);
        }

        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it stays a separate frame in
        /// stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean GetWFNextNodeEmpInfo(RemWorkFlowSign __RemWorkFlowSign, out System.String xmlEmpInfo, out System.Boolean bolNeedChooseEmp, out System.String errorInfo)
        {
            // Here xmlEmpInfo comes before the Boolean flag, which is the reverse of the out order
            // in GetWFfirstNodeEmpInfo.
            return (new WorkFlowEngine()).GetWFNextNodeEmpInfo(new RemWorkFlowSigns(__RemWorkFlowSign), out xmlEmpInfo, out bolNeedChooseEmp, out errorInfo);
        }

        /// <summary>
        /// 挂起流程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean HangWorkFlow(RemWorkFlowSign __RemWorkFlowSign, out System.String errorInfo)
        {
            // The engine's HangWorkFlow receives the wrapped sign.
            return (new WorkFlowEngine()).HangWorkFlow(new RemWorkFlowSigns(__RemWorkFlowSign), out errorInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean InsertNode(RemWorkFlowSign workFlowSign, System.String insertNodeInfo, System.Boolean insertPosition, out System.String errorInfo)
        {
            // insertPosition is a Boolean passed through unchanged. How true and false are treated
            // is decided by the engine.
            return (new WorkFlowEngine()).InsertNode(new RemWorkFlowSigns(workFlowSign), insertNodeInfo, insertPosition, out errorInfo);
        }

        /// <summary>
        /// Activenode从流程再签 用于检验
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean ReApproveByActiveNode(RemWorkFlowSign __RemWorkFlowSign, System.String AppExpline, out System.String errorInfo)
        {
            // AppExpline is forwarded together with the wrapped sign.
            return (new WorkFlowEngine()).ReApproveByActiveNode(new RemWorkFlowSigns(__RemWorkFlowSign), AppExpline, out errorInfo);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean RefuseApprove(RemWorkFlowSign __RemWorkFlowSign, out System.String errorInfo)
        {
            // Refusal needs only the wrapped sign.
            return (new WorkFlowEngine()).RefuseApprove(new RemWorkFlowSigns(__RemWorkFlowSign), out errorInfo);
        }

        /// <summary>
        /// 返批重新取步骤人员信息 无条件返回
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean ReGetWFfirstNodeEmpInfo(RemWorkFlowSign workFlowSign, out System.Boolean bolChooseEmp, out System.String xmlEmpInfo, out System.String errorInfo)
        {
            // Unlike most methods here, this one hands the sign to the engine as received, without
            // a RemWorkFlowSigns wrapper.
            return (new WorkFlowEngine()).ReGetWFfirstNodeEmpInfo(workFlowSign, out bolChooseEmp, out xmlEmpInfo, out errorInfo);
        }

        /// <summary>
        /// 获取时效负责人
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean GetPrincipal(System.Int32 GNID, System.String keyValue, out System.String PrincipalId, out System.String errMsg)
        {
            // The record is identified by GNID and key value directly, with no sign object.
            return (new WorkFlowEngine()).GetPrincipal(GNID, keyValue, out PrincipalId, out errMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean RenewWorkFlow(RemWorkFlowSign __RemWorkFlowSign, out System.String errorInfo)
        {
            // Renewal takes the wrapped sign and returns only errorInfo.
            return (new WorkFlowEngine()).RenewWorkFlow(new RemWorkFlowSigns(__RemWorkFlowSign), out errorInfo);
        }


        /// <summary>
        /// 启动流程(人员指定），先填如AppEmpList表 Tag为5 待用
        /// </summary>
        public override System.Boolean ReStartUpWorkFlow(RemWorkFlowSign workFlowSign, System.String appEmpIdList, System.String appPostIdList, out System.String errorInfo)
        {
            // The raw sign goes to the engine unwrapped. The employee and post ID lists stay as
            // comma strings.
            return (new WorkFlowEngine()).ReStartUpWorkFlow(workFlowSign, appEmpIdList, appPostIdList, out errorInfo);
        }

        public override System.Boolean StartUpFixWorkFlow(RemWorkFlowSign remWorkFlowSign, System.String appEmpIdList, System.String appPostIdList, System.String workFlowTemplateID, out System.String errorInfo)
        {
            // The template ID travels with the raw, unwrapped sign.
            return (new WorkFlowEngine()).StartUpFixWorkFlow(remWorkFlowSign, appEmpIdList, appPostIdList, workFlowTemplateID, out errorInfo);
        }

        /// <summary>
        /// 删除一条操作记录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean DeleteAppMoot(RemWorkFlowSign workFlowSign, System.String appRecordId, out System.String errorInfo)
        {
            // The raw sign and the record ID are forwarded without wrapping.
            return (new WorkFlowEngine()).DeleteAppMoot(workFlowSign, appRecordId, out errorInfo);
        }

        /// <summary>
        /// 删除一条流程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean DeleteFlowStep(System.Int32 GNID, System.String KeyFieldValue, System.String UserId, out System.String errorInfo)
        {
            // No sign is built here. GNID, key value and user ID reach the engine as separate
            // values.
            return (new WorkFlowEngine()).DeleteFlowStep(GNID, KeyFieldValue, UserId, out errorInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean GetUseableWorkFlowMode(RemWorkFlowSign __RemWorkFlowSign, out System.String workFlowMode, out System.String errorInfo)
        {
            // The mode text comes back through workFlowMode from the engine.
            return (new WorkFlowEngine()).GetUseableWorkFlowMode(new RemWorkFlowSigns(__RemWorkFlowSign), out workFlowMode, out errorInfo);
        }

        /// <summary>
        /// 更换审批人事件
        /// </summary>
        public override System.Boolean AfterChangeAppEmp(RemWorkFlowSign workFlowSign, System.String empId, out System.String errMsg)
        {
            // The raw sign and the new employee ID go straight to the engine.
            return (new WorkFlowEngine()).AfterChangeAppEmp(workFlowSign, empId, out errMsg);
        }

        /// <summary>
        /// 新增技术专家组意见
        /// </summary>
        public override System.Boolean AddExpertMindRec(RemWorkFlowSign workFlowSign, System.String userIdList, System.String userNameList, System.String explain, System.Double timeSpan, System.String remindType, System.String remindAnnexName, System.String remindAnnexGuid, out System.String errMsg)
        {
            // User IDs and names are split independently. For example, "U1,U2" with "N1,N2" gives
            // two lists that line up by position only because both strings contain the same number
            // of commas.
            List<string> __UserIdList = new List<string>(userIdList.Split(','));
            List<string> __UserNameList = new List<string>(userNameList.Split(','));
            // timeSpan stays a double here, unlike the text limit that CreateFreeWorkFlowNode
            // parses into a TimeSpan.
            return (new WorkFlowEngine().AddExpertMindRec(new RemWorkFlowSigns(workFlowSign), __UserIdList, __UserNameList, explain, timeSpan, remindType, remindAnnexName, remindAnnexGuid, out errMsg));
        }

        /// <summary>
        /// 技术专家组意见表达
        /// </summary>
        public override System.Boolean ExpressExpertMind(RemWorkFlowSign workFlowSign, System.String recordId, System.String mindContent, System.String annexGuid, System.String fileName, out System.String errMsg)
        {
            // The record ID, mind text and annex details are forwarded with the wrapped sign.
            return (new WorkFlowEngine()).ExpressExpertMind(new RemWorkFlowSigns(workFlowSign), recordId, mindContent, annexGuid, fileName, out errMsg);

        }

        /// <summary>
        /// 取技术专家组意见
        /// </summary>
        public override System.Boolean GetExpertMindInfo(RemWorkFlowSign workFlowSign, out System.String outXml, out System.String errMsg)
        {
            // outXml and errMsg are filled by the engine from the wrapped sign.
            return (new WorkFlowEngine()).GetExpertMindInfo(new RemWorkFlowSigns(workFlowSign), out outXml, out errMsg);
        }

        /// <summary>
        /// 取特殊合同的技术专家组意见
        /// </summary>
        public override System.Boolean GetSpecialExpertMindInfo(RemWorkFlowSign workFlowSign, out System.String outXml, out System.String errMsg)
        {
            // Same shape as GetExpertMindInfo, but calls the engine's special-contract variant.
            return (new WorkFlowEngine()).GetSpecialExpertMindInfo(new RemWorkFlowSigns(workFlowSign), out outXml, out errMsg);
        }

        public override System.Boolean GetAnnexByRecordId(System.String recordId, out System.String outXml, out System.String errMsg)
        {
            // Attachments are looked up by record ID alone, without a sign.
            return (new WorkFlowEngine()).GetAnnexByRecordId(recordId, out outXml, out errMsg); ;
        }

        public override System.Boolean GetAllExpertMindInfoByUId(RemWorkFlowSign workFlowSign, out System.String outXml, out System.String errMsg)
        {
            // The wrapped sign is forwarded, and outXml comes back from the engine.
            return (new WorkFlowEngine().GetAllExpertMindInfoByUId(new RemWorkFlowSigns(workFlowSign), out outXml, out errMsg));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean GetApproveAnnex(System.String approveID, out System.String dataXml, out System.String errMsg)
        {
            // Only the approval ID is passed. The attachment data returns in dataXml.
            return (new WorkFlowEngine()).GetApproveAnnex(approveID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 发送提醒
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean SendRemind(RemWorkFlowSign workFlowSign, System.String remindList, System.String remindContent)
        {
            // Recipients are split on commas. This method returns only a Boolean and has no error
            // text to report.
            List<string> __RemindList = new List<string>(remindList.Split(','));

            // The raw sign, not the wrapper, goes to the engine together with the split list.
            return (new WorkFlowEngine()).SendRemind(workFlowSign, __RemindList, remindContent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Boolean ChooseReviseWorkFlow(System.Int32 gnid, System.String oldWFID, System.String newWFID, System.String sourceID, out System.String errMsg)
        {
            // gnid and the old, new and source IDs are passed through as received.
            return (new WorkFlowEngine()).ChooseReviseWorkFlow(gnid, oldWFID, newWFID, sourceID, out errMsg);
        }

        /// <summary>
        /// 取特殊合同的财务专家组意见
        /// </summary>
        public override System.Boolean GetFinanceExpertMindInfo(RemWorkFlowSign workFlowSign, out System.String outXml, out System.String errMsg)
        {
            // The engine's finance variant receives the wrapped sign.
            return (new WorkFlowEngine()).GetFinanceExpertMindInfo(new RemWorkFlowSigns(workFlowSign), out outXml, out errMsg);
        }

        /// <summary>
        /// 财务专家组意见表达
        /// </summary>
        public override System.Boolean ExpressFinanceMind(RemWorkFlowSign workFlowSign, System.String recordId, System.String mindContent, System.String annexGuid, System.String fileName, out System.String errMsg)
        {
            // Same shape as ExpressExpertMind, routed to the engine's ExpressFinanceMind.
            return (new WorkFlowEngine()).ExpressFinanceMind(new RemWorkFlowSigns(workFlowSign), recordId, mindContent, annexGuid, fileName, out errMsg);

        }

        /// <summary>
        /// 取所有财务专家组意见
        /// </summary>
        public override System.Boolean GetAllFinanceMind(RemWorkFlowSign workFlowSign, out System.String outXml, out System.String errMsg)
        {
            // Delegates to the engine's GetAllLeaderMind and returns its outXml and errMsg.
            return (new WorkFlowEngine()).GetAllLeaderMind(new RemWorkFlowSigns(workFlowSign), out outXml, out errMsg);
        }
    }
}
