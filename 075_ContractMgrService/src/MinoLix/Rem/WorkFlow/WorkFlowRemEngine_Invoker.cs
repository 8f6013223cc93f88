/*
 * Turns incoming RemObjects SDK messages into calls on IWorkFlowRemEngine and writes the answers
 * back. Each static Invoke_ method reads its parameters from the message by name and casts the
 * service instance to IWorkFlowRemEngine. It then calls the matching method, initializes a
 * response for library WorkFlowRem, service WorkFlowRemEngine and that method, writes Result
 * followed by the out values, and finalizes the message. When a method reads a RemWorkFlowSign, it
 * registers it with an ObjectDisposer, and the finally block disposes it even if the service call
 * throws. Most methods with only simple parameters use no disposer at all.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow
{
    /// <summary>
    /// The WorkFlowRemEngine service names this type as its InvokerClass. Each static Invoke_
    /// method pairs with the service method of the same name.
    /// </summary>
    [Invoker]
    public class WorkFlowRemEngine_Invoker : Invoker
    {
        /// <summary>
        /// No instance state exists. All the work happens in the static methods.
        /// </summary>
        public WorkFlowRemEngine_Invoker() : base()
        {
        }

        /// <summary>
        /// The sign is read as "workFlowSign" and the staff list as an ANSI string. The list
        /// reaches the service as one comma-separated string.
        /// </summary>
        public static void Invoke_ConsultMind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string consultedStaffIDList = __Message.ReadAnsiString("consultedStaffIDList");
                // Registered after all reads, so the finally block disposes the deserialized sign
                // once the call is done.
                disposer.Add(workFlowSign);
                string errorInfo;
                // The cast throws InvalidCastException if the activated instance does not
                // implement IWorkFlowRemEngine.
                bool result = ((IWorkFlowRemEngine)__Instance).ConsultMind(workFlowSign, consultedStaffIDList, out errorInfo);
                // The response is initialized only after the service call returns. If the call
                // throws, the message is never switched into response mode here.
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ConsultMind");
                // Result is written first and errorInfo second. Keep this order in step with the
                // client proxy.
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                // Set only on the success path. An exception skips it and propagates after the
                // finally block runs.
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                // Runs whether or not the call succeeded, releasing whatever was added to the
                // disposer.
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign is read under the name "___remWorkFlowSign", not "workFlowSign", so the client
        /// must send it under that exact name.
        /// </summary>
        public static void Invoke_CreateWorkFlowNode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                // ApproverIDList is read with its capital A, the same spelling as the service
                // parameter.
                string approverIDList = __Message.ReadAnsiString("ApproverIDList");
                string approvePostList = __Message.ReadAnsiString("approvePostList");
                disposer.Add(workFlowSign);
                string errorInfo;
                // Both lists are handed to the service as raw comma strings.
                bool result = ((IWorkFlowRemEngine)__Instance).CreateWorkFlowNode(workFlowSign, approverIDList, approvePostList, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "CreateWorkFlowNode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Six ANSI strings are read after the sign, including timeLimit as text. Any conversion of
        /// that limit happens behind the service interface.
        /// </summary>
        public static void Invoke_CreateFreeWorkFlowNode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string appType = __Message.ReadAnsiString("appType");
                string approverIDList = __Message.ReadAnsiString("approverIDList");
                string note = __Message.ReadAnsiString("note");
                // timeLimit stays a string on the wire. An unreadable value fails only when the
                // service parses it.
                string timeLimit = __Message.ReadAnsiString("timeLimit");
                string remindPersonList = __Message.ReadAnsiString("remindPersonList");
                string remindContext = __Message.ReadAnsiString("remindContext");
                disposer.Add(workFlowSign);
                string errorInfo;
                // The arguments go to the service in the same order they were read.
                bool result = ((IWorkFlowRemEngine)__Instance).CreateFreeWorkFlowNode(workFlowSign, appType, approverIDList, note, timeLimit, remindPersonList, remindContext, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "CreateFreeWorkFlowNode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The scalar inputs are read first and the sign last, matching the service signature.
        /// modifyLimit is read as Int32, stopWF as Boolean, and the rest as ANSI strings.
        /// </summary>
        public static void Invoke_ExecuteWorkFlowNode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                string approveResult = __Message.ReadAnsiString("approveResult");
                string mind = __Message.ReadAnsiString("mind");
                string appText = __Message.ReadAnsiString("appText");
                string annex = __Message.ReadAnsiString("annex");
                string annexName = __Message.ReadAnsiString("annexName");
                int modifyLimit = __Message.ReadInt32("modifyLimit");
                bool stopWF = __Message.ReadBoolean("stopWF");
                // This method reads the sign last, unlike most invokers, which read it first.
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                // The four out values are collected here, then written after Result as
                // flowNodeState, finalResult, xmlEmpInfo, errorInfo.
                string flowNodeState, finalResult, xmlEmpInfo, errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).ExecuteWorkFlowNode(approveResult, mind, appText, annex, annexName, modifyLimit, stopWF, workFlowSign, out flowNodeState, out finalResult, out xmlEmpInfo, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ExecuteWorkFlowNode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("flowNodeState", flowNodeState);
                __Message.WriteAnsiString("finalResult", finalResult);
                __Message.WriteAnsiString("xmlEmpInfo", xmlEmpInfo);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Same shape as ConsultMind, with the mind text as the only extra parameter.
        /// </summary>
        public static void Invoke_ExpressMind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                // Read under "workFlowSign", unlike FinishWorkFlow and HangWorkFlow, which use
                // "___remWorkFlowSign".
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string mind = __Message.ReadAnsiString("mind");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).ExpressMind(workFlowSign, mind, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ExpressMind");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Only the sign is read. The response carries Result and errorInfo.
        /// </summary>
        public static void Invoke_FinishWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).FinishWorkFlow(workFlowSign, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "FinishWorkFlow");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// No structured parameter is read, so there is nothing to dispose and no try block. Any
        /// exception from the read or the call goes straight to the caller.
        /// </summary>
        public static void Invoke_GetFlowStepByTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string workFlowTemplateID = __Message.ReadAnsiString("workFlowTemplateID");
            string resultXml, errorInfo;
            bool result = ((IWorkFlowRemEngine)__Instance).GetFlowStepByTemplate(workFlowTemplateID, out resultXml, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetFlowStepByTemplate");
            __Message.WriteBoolean("Result", result);
            // resultXml is written as ANSI text between Result and errorInfo.
            __Message.WriteAnsiString("resultXml", resultXml);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads the sign as "___remWorkFlowSign" and returns resultXml as an ANSI string.
        /// </summary>
        public static void Invoke_GetUsuableWFTempable(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string resultXml, errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).GetUsuableWFTempable(workFlowSign, out resultXml, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetUsuableWFTempable");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("resultXml", resultXml);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Five plain values and no sign. gnid is read as Int32 and the others as ANSI strings.
        /// </summary>
        public static void Invoke_GetWFfirstNodeEmpInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string workFlowTemplateID = __Message.ReadAnsiString("workFlowTemplateID");
            // The wire name is "UserID", with capital ID, while the local variable is userID.
            string userID = __Message.ReadAnsiString("UserID");
            string firstUserID = __Message.ReadAnsiString("firstUserID");
            int gnid = __Message.ReadInt32("gnid");
            string keyFieldValue = __Message.ReadAnsiString("keyFieldValue");
            bool bolChooseEmp;
            string xmlEmpInfo, errorInfo;
            bool result = ((IWorkFlowRemEngine)__Instance).GetWFfirstNodeEmpInfo(workFlowTemplateID, userID, firstUserID, gnid, keyFieldValue, out bolChooseEmp, out xmlEmpInfo, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetWFfirstNodeEmpInfo");
            __Message.WriteBoolean("Result", result);
            // Here bolChooseEmp is written before xmlEmpInfo, the reverse of the
            // GetWFNextNodeEmpInfo response.
            __Message.WriteBoolean("bolChooseEmp", bolChooseEmp);
            __Message.WriteAnsiString("xmlEmpInfo", xmlEmpInfo);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// The sign is the only input. The response returns employee XML, a choose flag and
        /// errorInfo.
        /// </summary>
        public static void Invoke_GetWFNextNodeEmpInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string xmlEmpInfo;
                bool bolNeedChooseEmp;
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).GetWFNextNodeEmpInfo(workFlowSign, out xmlEmpInfo, out bolNeedChooseEmp, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetWFNextNodeEmpInfo");
                __Message.WriteBoolean("Result", result);
                // xmlEmpInfo precedes the Boolean flag, following the service's out parameter
                // order.
                __Message.WriteAnsiString("xmlEmpInfo", xmlEmpInfo);
                __Message.WriteBoolean("bolNeedChooseEmp", bolNeedChooseEmp);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Only the sign is read, under "___remWorkFlowSign".
        /// </summary>
        public static void Invoke_HangWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).HangWorkFlow(workFlowSign, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "HangWorkFlow");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign is read first, then the node info text, then insertPosition with ReadBoolean.
        /// </summary>
        public static void Invoke_InsertNode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string insertNodeInfo = __Message.ReadAnsiString("insertNodeInfo");
                bool insertPosition = __Message.ReadBoolean("insertPosition");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).InsertNode(workFlowSign, insertNodeInfo, insertPosition, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "InsertNode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The AppExpline text is read under its capitalised name after the sign.
        /// </summary>
        public static void Invoke_ReApproveByActiveNode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string appExpline = __Message.ReadAnsiString("AppExpline");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).ReApproveByActiveNode(workFlowSign, appExpline, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ReApproveByActiveNode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Only the sign is read. The response carries Result and errorInfo.
        /// </summary>
        public static void Invoke_RefuseApprove(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).RefuseApprove(workFlowSign, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "RefuseApprove");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Unlike GetWFfirstNodeEmpInfo, this identifies the flow by a sign read as "workFlowSign"
        /// rather than by loose identifiers.
        /// </summary>
        public static void Invoke_ReGetWFfirstNodeEmpInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                bool bolChooseEmp;
                string xmlEmpInfo, errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).ReGetWFfirstNodeEmpInfo(workFlowSign, out bolChooseEmp, out xmlEmpInfo, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ReGetWFfirstNodeEmpInfo");
                __Message.WriteBoolean("Result", result);
                // Same response order as GetWFfirstNodeEmpInfo: Result, bolChooseEmp, xmlEmpInfo,
                // errorInfo.
                __Message.WriteBoolean("bolChooseEmp", bolChooseEmp);
                __Message.WriteAnsiString("xmlEmpInfo", xmlEmpInfo);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// GNID is read as Int32 and keyValue as text. There is no try block because no disposable
        /// object is involved.
        /// </summary>
        public static void Invoke_GetPrincipal(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int gnid = __Message.ReadInt32("GNID");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string principalId, errMsg;
            bool result = ((IWorkFlowRemEngine)__Instance).GetPrincipal(gnid, keyValue, out principalId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetPrincipal");
            __Message.WriteBoolean("Result", result);
            // The principal ID goes back under the name "PrincipalId".
            __Message.WriteAnsiString("PrincipalId", principalId);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as HangWorkFlow, calling RenewWorkFlow instead.
        /// </summary>
        public static void Invoke_RenewWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("___remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).RenewWorkFlow(workFlowSign, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "RenewWorkFlow");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign is read as "workFlowSign", then the employee and post ID lists as comma
        /// strings.
        /// </summary>
        public static void Invoke_ReStartUpWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string appEmpIdList = __Message.ReadAnsiString("appEmpIdList");
                string appPostIdList = __Message.ReadAnsiString("appPostIdList");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).ReStartUpWorkFlow(workFlowSign, appEmpIdList, appPostIdList, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ReStartUpWorkFlow");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign name here is "remWorkFlowSign", a third spelling next to "workFlowSign" and
        /// "___remWorkFlowSign". The client must use this one for this call.
        /// </summary>
        public static void Invoke_StartUpFixWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("remWorkFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string appEmpIdList = __Message.ReadAnsiString("appEmpIdList");
                string appPostIdList = __Message.ReadAnsiString("appPostIdList");
                // The template ID is read last, after both ID lists.
                string workFlowTemplateID = __Message.ReadAnsiString("workFlowTemplateID");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).StartUpFixWorkFlow(workFlowSign, appEmpIdList, appPostIdList, workFlowTemplateID, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "StartUpFixWorkFlow");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign and the record ID to delete are read. The response carries only Result and
        /// errorInfo.
        /// </summary>
        public static void Invoke_DeleteAppMoot(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string appRecordId = __Message.ReadAnsiString("appRecordId");
                disposer.Add(workFlowSign);
                string errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).DeleteAppMoot(workFlowSign, appRecordId, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "DeleteAppMoot");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The step is identified by GNID, KeyFieldValue and UserId alone. Any sign the service
        /// needs is built on its side.
        /// </summary>
        public static void Invoke_DeleteFlowStep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int gnid = __Message.ReadInt32("GNID");
            string keyFieldValue = __Message.ReadAnsiString("KeyFieldValue");
            string userId = __Message.ReadAnsiString("UserId");
            string errorInfo;
            bool result = ((IWorkFlowRemEngine)__Instance).DeleteFlowStep(gnid, keyFieldValue, userId, out errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "DeleteFlowStep");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// The sign is read as "workFlowSign". The mode returns as ANSI text in "workFlowMode".
        /// </summary>
        public static void Invoke_GetUseableWorkFlowMode(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string workFlowMode, errorInfo;
                bool result = ((IWorkFlowRemEngine)__Instance).GetUseableWorkFlowMode(workFlowSign, out workFlowMode, out errorInfo);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetUseableWorkFlowMode");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("workFlowMode", workFlowMode);
                __Message.WriteAnsiString("errorInfo", errorInfo);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Error text is written as "errMsg", the name the later invokers use, where the earlier
        /// ones use "errorInfo".
        /// </summary>
        public static void Invoke_AfterChangeAppEmp(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string empId = __Message.ReadAnsiString("empId");
                disposer.Add(workFlowSign);
                string errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).AfterChangeAppEmp(workFlowSign, empId, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "AfterChangeAppEmp");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Reads the sign plus seven values in service order. userIdList and userNameList stay
        /// comma strings.
        /// </summary>
        public static void Invoke_AddExpertMindRec(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string userIdList = __Message.ReadAnsiString("userIdList");
                string userNameList = __Message.ReadAnsiString("userNameList");
                string explain = __Message.ReadAnsiString("explain");
                // timeSpan is read with ReadDouble, so it travels as a number, not as text like
                // timeLimit in CreateFreeWorkFlowNode.
                double timeSpan = __Message.ReadDouble("timeSpan");
                string remindType = __Message.ReadAnsiString("remindType");
                string remindAnnexName = __Message.ReadAnsiString("remindAnnexName");
                string remindAnnexGuid = __Message.ReadAnsiString("remindAnnexGuid");
                disposer.Add(workFlowSign);
                string errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).AddExpertMindRec(workFlowSign, userIdList, userNameList, explain, timeSpan, remindType, remindAnnexName, remindAnnexGuid, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "AddExpertMindRec");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Reads the sign, then the record ID, mind content, attachment GUID and file name, all as
        /// ANSI strings.
        /// </summary>
        public static void Invoke_ExpressExpertMind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string recordId = __Message.ReadAnsiString("recordId");
                string mindContent = __Message.ReadAnsiString("mindContent");
                string annexGuid = __Message.ReadAnsiString("annexGuid");
                string fileName = __Message.ReadAnsiString("fileName");
                disposer.Add(workFlowSign);
                string errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).ExpressExpertMind(workFlowSign, recordId, mindContent, annexGuid, fileName, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ExpressExpertMind");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The sign is the only input. The mind data returns as ANSI text in "outXml".
        /// </summary>
        public static void Invoke_GetExpertMindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string outXml, errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).GetExpertMindInfo(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetExpertMindInfo");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Same shape as GetExpertMindInfo, calling GetSpecialExpertMindInfo.
        /// </summary>
        public static void Invoke_GetSpecialExpertMindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string outXml, errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).GetSpecialExpertMindInfo(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetSpecialExpertMindInfo");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Only a record ID is read, so there is no disposer and no try block.
        /// </summary>
        public static void Invoke_GetAnnexByRecordId(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string recordId = __Message.ReadAnsiString("recordId");
            string outXml, errMsg;
            bool result = ((IWorkFlowRemEngine)__Instance).GetAnnexByRecordId(recordId, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetAnnexByRecordId");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as GetExpertMindInfo, calling GetAllExpertMindInfoByUId.
        /// </summary>
        public static void Invoke_GetAllExpertMindInfoByUId(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string outXml, errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).GetAllExpertMindInfoByUId(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetAllExpertMindInfoByUId");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// This method has a disposer and try block even though no sign is read. What it registers
        /// is the returned dataXml.
        /// </summary>
        public static void Invoke_GetApproveAnnex(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                string approveID = __Message.ReadAnsiString("approveID");
                string dataXml, errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).GetApproveAnnex(approveID, out dataXml, out errMsg);
                disposer.Add(dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetApproveAnnex");
                __Message.WriteBoolean("Result", result);
                // dataXml is the only value in these invokers written with WriteUtf8String. Every
                // other string goes out as ANSI, so the client must read this field as UTF-8.
                __Message.WriteUtf8String("dataXml", dataXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// The response holds only Result, because the service method has no out parameters.
        /// </summary>
        public static void Invoke_SendRemind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string remindList = __Message.ReadAnsiString("remindList");
                string remindContent = __Message.ReadAnsiString("remindContent");
                disposer.Add(workFlowSign);
                // remindList reaches the service as one comma string.
                bool result = ((IWorkFlowRemEngine)__Instance).SendRemind(workFlowSign, remindList, remindContent);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "SendRemind");
                __Message.WriteBoolean("Result", result);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// gnid is read as Int32 and the three IDs as ANSI strings. With no sign involved, there is
        /// no try block.
        /// </summary>
        public static void Invoke_ChooseReviseWorkFlow(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int gnid = __Message.ReadInt32("gnid");
            string oldWFID = __Message.ReadAnsiString("oldWFID");
            string newWFID = __Message.ReadAnsiString("newWFID");
            string sourceID = __Message.ReadAnsiString("sourceID");
            string errMsg;
            bool result = ((IWorkFlowRemEngine)__Instance).ChooseReviseWorkFlow(gnid, oldWFID, newWFID, sourceID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ChooseReviseWorkFlow");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as GetExpertMindInfo, calling GetFinanceExpertMindInfo.
        /// </summary>
        public static void Invoke_GetFinanceExpertMindInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string outXml, errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).GetFinanceExpertMindInfo(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetFinanceExpertMindInfo");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Same shape as ExpressExpertMind, calling ExpressFinanceMind.
        /// </summary>
        public static void Invoke_ExpressFinanceMind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                string recordId = __Message.ReadAnsiString("recordId");
                string mindContent = __Message.ReadAnsiString("mindContent");
                string annexGuid = __Message.ReadAnsiString("annexGuid");
                string fileName = __Message.ReadAnsiString("fileName");
                disposer.Add(workFlowSign);
                string errMsg;
                bool result = ((IWorkFlowRemEngine)__Instance).ExpressFinanceMind(workFlowSign, recordId, mindContent, annexGuid, fileName, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "ExpressFinanceMind");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }

        /// <summary>
        /// Reads the sign as "workFlowSign" and calls GetAllFinanceMind on the service instance.
        /// </summary>
        public static void Invoke_GetAllFinanceMind(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            ObjectDisposer disposer = new ObjectDisposer(1);
            try
            {
                RemWorkFlowSign workFlowSign = (RemWorkFlowSign)__Message.Read("workFlowSign", typeof(RemWorkFlowSign), StreamingFormat.Default);
                disposer.Add(workFlowSign);
                string outXml, errMsg;
                // Whatever the implementation returns in outXml and errMsg is written back as ANSI
                // text after Result.
                bool result = ((IWorkFlowRemEngine)__Instance).GetAllFinanceMind(workFlowSign, out outXml, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "WorkFlowRemEngine", "GetAllFinanceMind");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("outXml", outXml);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.roDefault;
            }
            finally
            {
                disposer.Dispose();
            }
        }
    }
}
