/*
 * Client-side proxy for the WorkFlowService remote interface on RemObjects SDK, with a factory
 * class that creates it. Each method sends its inputs, mostly a single XML string, as a request
 * that names the service string BussinessCooperateServer and takes the interface from
 * __GetActiveInterfaceName. It then dispatches the request, reads one Result and clears the
 * message. Results come back as an int, a bool, a string or a variant object, and two methods also
 * send a ContinueOrAfresh enum value. Every call reuses the base Proxy's single message, so calls
 * on one instance must not overlap.
 */
namespace MinoLix.BussinessCooperation.Server {
    using RemObjects.SDK;

    /// <summary>
    /// Implements IWorkFlowService; apart from the base Proxy's message and channel, it holds no
    /// state.
    /// </summary>
    public class WorkFlowService_Proxy : RemObjects.SDK.Proxy, IWorkFlowService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// Forwards to the base Proxy with a message and client channel. The other three
        /// constructors instead take an IRemoteService source, an aOverrideInterfaceName, or both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "WorkFlowService";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int CanSubmitNext(string receivedXml) {
            // Unlike in CooperationService_Proxy, the client channel is passed here without a cast
            // to IChannel.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "CanSubmitNext");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            // Finalize follows the last write and comes before Dispatch sends the request.
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // The Int32 Result is returned as received; this proxy gives no meaning to its values.
            int __result = base.__Message.ReadInt32("Result");
            // Clearing resets the shared message so the next call starts from an empty request.
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Terminate(string receivedXml) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "Terminate");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // A bool Result is read here; if Dispatch throws instead, neither this read nor the
            // Clear below runs.
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainWorkFlowID(string receivedXml) {
            // Sends only the XML input and reads a string back; DrawFixedFlowGraphic, later in
            // this class, sends a workFlowID string as its sole input.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainWorkFlowID");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainFixedFlow(string receivedXml) {
            // The request carries just the XML input, and the string Result is handed back without
            // parsing.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainFixedFlow");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GenerateHistoryPanel(string receivedXml) {
            // Same single-input, string-result shape as the methods around it; only the method
            // name string changes.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "GenerateHistoryPanel");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainFlowState(string received) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainFlowState");
            // The input is written under the name received, matching this method's parameter, not
            // receivedXml as in the others.
            base.__Message.WriteAnsiString("received", received);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GenerateEmployeePage(string receivedXml) {
            // Another single XML input with a string Result; the method name sent must match the
            // remote operation exactly.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "GenerateEmployeePage");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainInitialOrLastEmployee(string receivedXml, ContinueOrAfresh initialOrLast) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainInitialOrLastEmployee");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            // initialOrLast is an enum, so it goes through the general Write with its type and the
            // default streaming format instead of a typed Write call.
            base.__Message.Write("initialOrLast", initialOrLast, typeof(ContinueOrAfresh), RemObjects.SDK.StreamingFormat.Default);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainInitialOrLastExamType(string receviedXml, ContinueOrAfresh initialOrLast) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainInitialOrLastExamType");
            // The name receviedXml is written as spelled in the parameter; changing the string
            // changes what the request carries.
            base.__Message.WriteAnsiString("receviedXml", receviedXml);
            // Same enum write as in ObtainInitialOrLastEmployee; the two methods differ only in
            // method name and the input's name.
            base.__Message.Write("initialOrLast", initialOrLast, typeof(ContinueOrAfresh), RemObjects.SDK.StreamingFormat.Default);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainFlowType(string receivedXml) {
            // Reads a string Result under the name Result, like every other method in this class.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainFlowType");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GenerateButton(string receivedXml, string execMode) {
            // Matches GenerateButton on CooperationService_Proxy in inputs, service string and
            // method name; only the interface name separates the two requests.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "GenerateButton");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool IfHasSubmited(string receivedXml) {
            // Returns the bool Result read from the reply, with no other output.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "IfHasSubmited");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object DrawFixedFlowGraphic(string workFlowID) {
            // workFlowID is the only input and is written as an ANSI string, like the XML inputs
            // elsewhere.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "DrawFixedFlowGraphic");
            base.__Message.WriteAnsiString("workFlowID", workFlowID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // ReadVariant yields an object whose runtime type depends on the reply, so callers
            // have to check or cast it before use.
            object __result = base.__Message.ReadVariant("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainHistoryToDelete(string receivedXml) {
            // Sends the XML input and returns the string Result, which is read before the message
            // is cleared.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainHistoryToDelete");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory whose two static Create methods return the proxy typed as IWorkFlowService, so
    /// callers need not name WorkFlowService_Proxy.
    /// </summary>
    public class CoWorkFlowService {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IWorkFlowService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            // Built from an explicit message and client channel; the override-name constructors
            // have no Create counterpart here.
            return new WorkFlowService_Proxy(aMessage, aClientChannel);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IWorkFlowService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            // Built from an IRemoteService that provides the transport.
            return new WorkFlowService_Proxy(aRemoteService);
        }
        
        /// <summary>
        /// Public empty constructor; it sets nothing, since both Create methods are static.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoWorkFlowService() {
        }
    }
}
