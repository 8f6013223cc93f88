/*
 * Client-side proxy that turns each workflow operation into one remote call over a RemObjects SDK
 * message and client channel. Every method runs the same sequence on the message held by the base
 * class. It initializes a request with the library name "WorkFlowRem", the active interface name
 * and the operation name, then writes the inputs by name, finalizes, and dispatches through the
 * channel. It then reads "Result" followed by any output values, and clears the message. Data
 * comes back only as booleans and strings. A call reports failure through its boolean result, and
 * all but one method also return an error string. Every call reuses that one message object, so
 * each call must finish before the next one starts on the same proxy instance.
 */
using System;
using RemObjects.SDK;

namespace MinoLix.Rem.WorkFlow {
    /// <summary>
    /// Implements IWorkFlowRemEngine and IROService by delegating to the Proxy base, which owns
    /// __Message and __ClientChannel. Every operation is virtual, so a subclass can replace a
    /// single call and leave the others untouched.
    /// </summary>
    public class WorkFlowRemEngine_Proxy : Proxy, IWorkFlowRemEngine, IROService {
        /// <summary>
        /// The message and channel passed here are the objects that every method fills, dispatches
        /// and clears, so they belong to this proxy for its whole lifetime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowRemEngine_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
        }

        /// <summary>
        /// Same as the two-argument form, but the base class also keeps aOverrideInterfaceName.
        /// Each request then carries that name in place of the one from __GetInterfaceName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowRemEngine_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage,aClientChannel, aOverrideInterfaceName) {
        }

        /// <summary>
        /// Lets the base class take the message and channel from an IRemoteService instead of
        /// receiving them separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowRemEngine_Proxy(IRemoteService aRemoteService) :base(aRemoteService) {
        }

        /// <summary>
        /// IRemoteService form combined with an interface-name override. The override changes only
        /// the interface part of each request, not the "WorkFlowRem" library name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowRemEngine_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
        }

        /// <summary>
        /// Default interface name "WorkFlowRemEngine". The methods never call this directly: they
        /// call __GetActiveInterfaceName at call time, so an override set by a constructor wins.
        /// The name must match the interface the server publishes, or every dispatch below is
        /// addressed to the wrong target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "WorkFlowRemEngine";
        }



        /// <summary>
        /// Sends the workflow sign and a staff ID list as one string. The result is true or false,
        /// and errorInfo holds the server's text. The steps below are the pattern that every other
        /// method in this class repeats with different names and types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ConsultMind(RemWorkFlowSign workFlowSign, String consultedStaffIDList, out String errorInfo) {
            // Starts a fresh request on the shared message. The four arguments are the channel,
            // the library name, the interface name resolved now (which may be an override), and
            // the operation name the server dispatches on.
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ConsultMind");
            // Complex values go through the generic Write with their declared type and the default
            // streaming format. The parameter name written here ("workFlowSign") must match the
            // server's declaration. Other methods use "___remWorkFlowSign" or "remWorkFlowSign"
            // for the same type.
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            // Strings are written as ANSI strings. The server reads them by the same name, so
            // renaming the C# parameter is harmless as long as this literal stays the same.
            __Message.WriteAnsiString("consultedStaffIDList", consultedStaffIDList);
            // Closes the request body. Dispatch must come after this, and no Write call may follow
            // it.
            __Message.FinalizeMessage();
            // Sends the request and waits for the reply. If the channel or server raises an error,
            // the exception leaves the method here, so the reads and the Clear below do not run.
            __ClientChannel.Dispatch(__Message);

            // Result is read first and the out values after it, in the order the operation
            // declares them.
            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            // Resets the shared message so the next method starts from an empty request. This only
            // runs when every earlier step succeeded.
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Writes the sign, then an approver ID list and an approval post list as two separate
        /// strings. Only the success flag and errorInfo come back. On the wire the sign is named
        /// "___remWorkFlowSign", unlike ConsultMind's "workFlowSign".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CreateWorkFlowNode(RemWorkFlowSign ___remWorkFlowSign, String ApproverIDList, String approvePostList, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "CreateWorkFlowNode");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("ApproverIDList", ApproverIDList);
            __Message.WriteAnsiString("approvePostList", approvePostList);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the widest request in the class: the sign plus seven ANSI strings written in the
        /// order shown. The time limit is sent as a string rather than a number, so any parsing
        /// happens on the server. The reply carries only the flag and errorInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CreateFreeWorkFlowNode(RemWorkFlowSign workFlowSign, String appType, String approverIDList, String note, String timeLimit, String remindPersonList, String remindContext, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "CreateFreeWorkFlowNode");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("appType", appType);
            __Message.WriteAnsiString("approverIDList", approverIDList);
            __Message.WriteAnsiString("note", note);
            __Message.WriteAnsiString("timeLimit", timeLimit);
            __Message.WriteAnsiString("remindPersonList", remindPersonList);
            __Message.WriteAnsiString("remindContext", remindContext);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The only method that writes the sign last, after the scalar inputs. The inputs are five
        /// strings, modifyLimit as Int32 and stopWF as Boolean. The reply is read as the flag
        /// followed by flowNodeState, finalResult, xmlEmpInfo and errorInfo, in that order. All
        /// four outputs are strings, so callers interpret node state and final result text
        /// themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ExecuteWorkFlowNode(String approveResult, String mind, String appText, String annex, String annexName, Int32 modifyLimit, Boolean stopWF, RemWorkFlowSign ___remWorkFlowSign, out String flowNodeState, out String finalResult, out String xmlEmpInfo, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ExecuteWorkFlowNode");
            __Message.WriteAnsiString("approveResult", approveResult);
            __Message.WriteAnsiString("mind", mind);
            __Message.WriteAnsiString("appText", appText);
            __Message.WriteAnsiString("annex", annex);
            __Message.WriteAnsiString("annexName", annexName);
            __Message.WriteInt32("modifyLimit", modifyLimit);
            __Message.WriteBoolean("stopWF", stopWF);
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            flowNodeState = __Message.ReadAnsiString("flowNodeState");
            finalResult = __Message.ReadAnsiString("finalResult");
            xmlEmpInfo = __Message.ReadAnsiString("xmlEmpInfo");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and a single mind string, and returns the flag with errorInfo. The
        /// message shape matches ConsultMind except for the second parameter name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ExpressMind(RemWorkFlowSign workFlowSign, String mind, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ExpressMind");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("mind", mind);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends nothing but the sign under "___remWorkFlowSign". HangWorkFlow, RefuseApprove and
        /// RenewWorkFlow send an identical payload and differ only in the operation name passed to
        /// InitializeRequestMessage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool FinishWorkFlow(RemWorkFlowSign ___remWorkFlowSign, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "FinishWorkFlow");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Keyed by a template ID string rather than a sign. resultXml is read before errorInfo,
        /// and both are ANSI strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetFlowStepByTemplate(String workFlowTemplateID, out String resultXml, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetFlowStepByTemplate");
            __Message.WriteAnsiString("workFlowTemplateID", workFlowTemplateID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            resultXml = __Message.ReadAnsiString("resultXml");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and reads resultXml then errorInfo. The operation name
        /// "GetUsuableWFTempable" is sent as spelled, so it must not be corrected here unless the
        /// server changes too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetUsuableWFTempable(RemWorkFlowSign ___remWorkFlowSign, out String resultXml, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetUsuableWFTempable");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            resultXml = __Message.ReadAnsiString("resultXml");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Writes three string IDs, gnid as Int32 and a key field value. The reply is read as the
        /// flag, then bolChooseEmp as a Boolean, then xmlEmpInfo and errorInfo. This output order
        /// differs from GetWFNextNodeEmpInfo, so the two should not be merged without checking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetWFfirstNodeEmpInfo(String workFlowTemplateID, String UserID, String firstUserID, Int32 gnid, String keyFieldValue, out Boolean bolChooseEmp, out String xmlEmpInfo, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFfirstNodeEmpInfo");
            __Message.WriteAnsiString("workFlowTemplateID", workFlowTemplateID);
            __Message.WriteAnsiString("UserID", UserID);
            __Message.WriteAnsiString("firstUserID", firstUserID);
            __Message.WriteInt32("gnid", gnid);
            __Message.WriteAnsiString("keyFieldValue", keyFieldValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            bolChooseEmp = __Message.ReadBoolean("bolChooseEmp");
            xmlEmpInfo = __Message.ReadAnsiString("xmlEmpInfo");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and reads xmlEmpInfo before bolNeedChooseEmp, the reverse of the
        /// first-node methods. It then reads errorInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetWFNextNodeEmpInfo(RemWorkFlowSign ___remWorkFlowSign, out String xmlEmpInfo, out Boolean bolNeedChooseEmp, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFNextNodeEmpInfo");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            xmlEmpInfo = __Message.ReadAnsiString("xmlEmpInfo");
            bolNeedChooseEmp = __Message.ReadBoolean("bolNeedChooseEmp");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Payload is the sign alone. Only the success flag and errorInfo come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool HangWorkFlow(RemWorkFlowSign ___remWorkFlowSign, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "HangWorkFlow");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign, insertNodeInfo as an ANSI string and insertPosition as a Boolean. With
        /// only two positions expressible, a caller cannot ask for anything finer than true or
        /// false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool InsertNode(RemWorkFlowSign ___remWorkFlowSign, String insertNodeInfo, Boolean insertPosition, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "InsertNode");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("insertNodeInfo", insertNodeInfo);
            __Message.WriteBoolean("insertPosition", insertPosition);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and an explanation string written under the name "AppExpline". The reply
        /// holds the flag and errorInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ReApproveByActiveNode(RemWorkFlowSign ___remWorkFlowSign, String AppExpline, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ReApproveByActiveNode");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("AppExpline", AppExpline);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request. It carries no reason text, unlike ReApproveByActiveNode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool RefuseApprove(RemWorkFlowSign ___remWorkFlowSign, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "RefuseApprove");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-based counterpart of GetWFfirstNodeEmpInfo. It sends the sign only and reads
        /// bolChooseEmp, xmlEmpInfo and errorInfo in the same order as that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ReGetWFfirstNodeEmpInfo(RemWorkFlowSign workFlowSign, out Boolean bolChooseEmp, out String xmlEmpInfo, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ReGetWFfirstNodeEmpInfo");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            bolChooseEmp = __Message.ReadBoolean("bolChooseEmp");
            xmlEmpInfo = __Message.ReadAnsiString("xmlEmpInfo");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Takes GNID as Int32 and keyValue as a string. It returns PrincipalId and errMsg, with
        /// the error string named "errMsg" here rather than "errorInfo".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetPrincipal(Int32 GNID, String keyValue, out String PrincipalId, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetPrincipal");
            __Message.WriteInt32("GNID", GNID);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            PrincipalId = __Message.ReadAnsiString("PrincipalId");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request with the same reply shape as FinishWorkFlow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool RenewWorkFlow(RemWorkFlowSign ___remWorkFlowSign, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "RenewWorkFlow");
            __Message.Write("___remWorkFlowSign", ___remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign plus employee and post ID lists, each flattened to one ANSI string. The
        /// list format inside the strings is set by the server, not by this proxy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ReStartUpWorkFlow(RemWorkFlowSign workFlowSign, String appEmpIdList, String appPostIdList, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ReStartUpWorkFlow");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("appEmpIdList", appEmpIdList);
            __Message.WriteAnsiString("appPostIdList", appPostIdList);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Like ReStartUpWorkFlow, with an added template ID written after the two lists. The sign
        /// goes on the wire as "remWorkFlowSign", a third spelling of the sign parameter in this
        /// class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool StartUpFixWorkFlow(RemWorkFlowSign remWorkFlowSign, String appEmpIdList, String appPostIdList, String workFlowTemplateID, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "StartUpFixWorkFlow");
            __Message.Write("remWorkFlowSign", remWorkFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("appEmpIdList", appEmpIdList);
            __Message.WriteAnsiString("appPostIdList", appPostIdList);
            __Message.WriteAnsiString("workFlowTemplateID", workFlowTemplateID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and a record ID string. The reply holds only the flag and errorInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteAppMoot(RemWorkFlowSign workFlowSign, String appRecordId, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "DeleteAppMoot");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("appRecordId", appRecordId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Identifies the target by GNID, a key field value and a user ID instead of a sign. The
        /// two string inputs are named "KeyFieldValue" and "UserId" on the wire, with that
        /// capitalization.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteFlowStep(Int32 GNID, String KeyFieldValue, String UserId, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "DeleteFlowStep");
            __Message.WriteInt32("GNID", GNID);
            __Message.WriteAnsiString("KeyFieldValue", KeyFieldValue);
            __Message.WriteAnsiString("UserId", UserId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign and reads workFlowMode as a string before errorInfo. Any mode values are
        /// defined by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetUseableWorkFlowMode(RemWorkFlowSign workFlowSign, out String workFlowMode, out String errorInfo) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetUseableWorkFlowMode");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            workFlowMode = __Message.ReadAnsiString("workFlowMode");
            errorInfo = __Message.ReadAnsiString("errorInfo");
            __Message.Clear();
            return __result;
        }


        /// <summary>
        /// Sends the sign and one employee ID. Its error output is read as "errMsg", the name the
        /// later methods in the class use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool AfterChangeAppEmp(RemWorkFlowSign workFlowSign, String empId, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "AfterChangeAppEmp");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("empId", empId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The only method that writes a Double. timeSpan is sent as a floating-point number
        /// between the explain and remindType strings. The user ID and user name lists are sent as
        /// two separate strings, so their entries pair up only if the caller keeps both lists in
        /// the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool AddExpertMindRec(RemWorkFlowSign workFlowSign, String userIdList, String userNameList, String explain, Double timeSpan, String remindType, String remindAnnexName, String remindAnnexGuid, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "AddExpertMindRec");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("userIdList", userIdList);
            __Message.WriteAnsiString("userNameList", userNameList);
            __Message.WriteAnsiString("explain", explain);
            __Message.WriteDouble("timeSpan", timeSpan);
            __Message.WriteAnsiString("remindType", remindType);
            __Message.WriteAnsiString("remindAnnexName", remindAnnexName);
            __Message.WriteAnsiString("remindAnnexGuid", remindAnnexGuid);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the sign, a record ID, the mind text, and an annex GUID and file name as strings.
        /// Any file content travels by other means, since this message carries only identifiers and
        /// text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ExpressExpertMind(RemWorkFlowSign workFlowSign, String recordId, String mindContent, String annexGuid, String fileName, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ExpressExpertMind");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("recordId", recordId);
            __Message.WriteAnsiString("mindContent", mindContent);
            __Message.WriteAnsiString("annexGuid", annexGuid);
            __Message.WriteAnsiString("fileName", fileName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request whose reply is read as outXml then errMsg. The next three "Get"
        /// methods share this exact shape except GetAnnexByRecordId, which takes a record ID
        /// instead of the sign.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetExpertMindInfo(RemWorkFlowSign workFlowSign, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetExpertMindInfo");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same request and reply layout as GetExpertMindInfo. Only the operation name sent to the
        /// server differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetSpecialExpertMindInfo(RemWorkFlowSign workFlowSign, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetSpecialExpertMindInfo");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Keyed by a record ID string alone, with outXml and errMsg read back in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetAnnexByRecordId(String recordId, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAnnexByRecordId");
            __Message.WriteAnsiString("recordId", recordId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request, with outXml and errMsg as outputs. Any filtering by user happens on
        /// the server from data inside the sign.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetAllExpertMindInfoByUId(RemWorkFlowSign workFlowSign, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAllExpertMindInfoByUId");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The one reply field read with ReadUtf8String. dataXml is decoded as UTF-8 while errMsg,
        /// like every other string in this class, is read as ANSI, so this read must keep matching
        /// the type the server writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetApproveAnnex(String approveID, out String dataXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetApproveAnnex");
            __Message.WriteAnsiString("approveID", approveID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadUtf8String("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// The only operation with no error output. The caller gets just the boolean Result, so a
        /// failure carries no server text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SendRemind(RemWorkFlowSign workFlowSign, String remindList, String remindContent) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "SendRemind");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("remindList", remindList);
            __Message.WriteAnsiString("remindContent", remindContent);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends gnid as Int32 followed by old and new workflow IDs and a source ID as strings. The
        /// reply holds the flag and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ChooseReviseWorkFlow(Int32 gnid, String oldWFID, String newWFID, String sourceID, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ChooseReviseWorkFlow");
            __Message.WriteInt32("gnid", gnid);
            __Message.WriteAnsiString("oldWFID", oldWFID);
            __Message.WriteAnsiString("newWFID", newWFID);
            __Message.WriteAnsiString("sourceID", sourceID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request reading outXml then errMsg, the same layout as the expert-mind
        /// getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetFinanceExpertMindInfo(RemWorkFlowSign workFlowSign, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetFinanceExpertMindInfo");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Same parameter list and write order as ExpressExpertMind. It differs only in the
        /// operation name "ExpressFinanceMind", so the server keeps the two kinds of mind apart by
        /// operation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ExpressFinanceMind(RemWorkFlowSign workFlowSign, String recordId, String mindContent, String annexGuid, String fileName, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ExpressFinanceMind");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.WriteAnsiString("recordId", recordId);
            __Message.WriteAnsiString("mindContent", mindContent);
            __Message.WriteAnsiString("annexGuid", annexGuid);
            __Message.WriteAnsiString("fileName", fileName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sign-only request returning outXml then errMsg. The message then returns to a cleared
        /// state, ready for the next call on this proxy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetAllFinanceMind(RemWorkFlowSign workFlowSign, out String outXml, out String errMsg) {
            __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAllFinanceMind");
            __Message.Write("workFlowSign", workFlowSign, typeof(RemWorkFlowSign), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);

            Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }
}
