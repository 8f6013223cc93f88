/*
 * Client-side proxy for the CooperationService remote interface on RemObjects SDK, with a factory
 * class that builds it. Each method writes one or two ANSI string inputs, usually an XML text plus
 * a mode or type string. It then dispatches the request and reads back a single Result, which is a
 * bool, a string or an int; there are no out parameters. Requests name the fixed string
 * BussinessCooperateServer as their service and take the interface name from
 * __GetActiveInterfaceName. Calls reuse the base Proxy's one message object and must run one at a
 * time on a given instance.
 */
namespace MinoLix.BussinessCooperation.Server {
    using RemObjects.SDK;
    
    
    /// <summary>
    /// Implements ICooperationService with no fields of its own; the message and channel come from
    /// the base Proxy.
    /// </summary>
    public class CooperationService_Proxy : RemObjects.SDK.Proxy, ICooperationService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// These constructors just forward to the base Proxy. They take either a message and client
        /// channel or an IRemoteService, each optionally with an aOverrideInterfaceName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CooperationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CooperationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CooperationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CooperationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "CooperationService";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ApplyForCooperation(string receivedXML, string cooperationType) {
            // The client channel is cast to IChannel for the request setup, while Dispatch below
            // uses it uncast.
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ApplyForCooperation");
            // The input is written under the name receivedXML, with this casing, while the later
            // methods write receivedXml.
            base.__Message.WriteAnsiString("receivedXML", receivedXML);
            base.__Message.WriteAnsiString("cooperationType", cooperationType);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // Only the bool Result is read back, after which Clear resets the message for the next
            // call.
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ResponseCooperation(string receivedXML, string cooperationType) {
            // Same inputs and result type as ApplyForCooperation; only the method name string sent
            // tells the server which operation runs.
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ResponseCooperation");
            base.__Message.WriteAnsiString("receivedXML", receivedXML);
            base.__Message.WriteAnsiString("cooperationType", cooperationType);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GenerateButton(string receivedXml, string execMode) {
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "GenerateButton");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // The result is a string read as ANSI. WorkFlowService_Proxy sends a GenerateButton
            // request with the same inputs and service string, differing only in interface name.
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteCooperationHistroy(string receivedXml, string execMode) {
            // The method name string must stay exactly as written, spelling included, even if the
            // C# method is renamed, since it names the remote operation.
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "DeleteCooperationHistroy");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string GetPrincipal(string receivedXml, string execMode) {
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "GetPrincipal");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // Returns the Result string as read; nothing here parses or checks it.
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int PeopdomToClick(string receivedXml, string execMode) {
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "PeopdomToClick");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // This is the one method here whose Result is an Int32, read with ReadInt32; the proxy
            // passes the number through without interpreting it.
            int __result = base.__Message.ReadInt32("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ValidicateHastenQualification(string receivedXml) {
            // Takes only the XML input; no execMode is written, so the request carries a single
            // parameter.
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ValidicateHastenQualification");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // A Dispatch failure propagates out of this method before Result is read, so Clear is
            // never reached.
            bool __result = base.__Message.ReadBoolean("Result");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string ObtainCooperationHistory(string receivedXml, string execMode) {
            base.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(base.__ClientChannel)), "BussinessCooperateServer", this.__GetActiveInterfaceName(), "ObtainCooperationHistory");
            base.__Message.WriteAnsiString("receivedXml", receivedXml);
            base.__Message.WriteAnsiString("execMode", execMode);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // Result is read into a local string before the message is cleared, so the returned
            // value is unaffected when the next call reuses the message.
            string __result = base.__Message.ReadAnsiString("Result");
            base.__Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory with two static Create overloads that return the proxy as ICooperationService; its
    /// public constructor sets nothing.
    /// </summary>
    public class CoCooperationService {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ICooperationService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            // Builds from an explicit message and client channel; the override-name constructors
            // have no Create counterpart.
            return new CooperationService_Proxy(aMessage, aClientChannel);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ICooperationService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            // Builds from an IRemoteService instead.
            return new CooperationService_Proxy(aRemoteService);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoCooperationService() {
        }
    }
}
