/*
 * Client-side proxy for the remote ControlPosService. Each call writes its arguments into the
 * shared message by name and sends it over the client channel. It then reads the boolean Result
 * and any out strings back from the same message and clears it. The four constructors only forward
 * to the base Proxy: they take either a message plus channel pair or a remote service, and can
 * also take an interface-name override.
 */
namespace ContractMgrService.ROService.ControlPosServer {
    using RemObjects.SDK;
    using ContractMgrService.ROService.ControlPosServer;

    public class ControlPosService_Proxy : Proxy, IControlPosService, IROService {
        
        public ControlPosService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        public ControlPosService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        public ControlPosService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        public ControlPosService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// The service name is fixed, and each call below passes this same literal as the service
        /// name when it starts a request.
        /// </summary>
        protected override string __GetInterfaceName() {
            return "ControlPosService";
        }
        
        public virtual bool DeleteControlPos(int funId, out string errMsg) {
            // The message must be initialized before any Write, because the writes that follow go
            // into this request.
            this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "ControlPosService", this.__GetActiveInterfaceName(), "DeleteControlPos");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.FinalizeMessage();
            // Dispatch sends the finalized request and leaves the reply in the same message, which
            // is why the reads below use __Message again.
            this.__ClientChannel.Dispatch(this.__Message);
            // Reply fields are read by name, Result first and then errMsg. Both must be read
            // before Clear empties the message for the next call.
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        public virtual bool SaveControlPos(int funId, string controlPosXml, out string errMsg) {
            this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "ControlPosService", this.__GetActiveInterfaceName(), "SaveControlPos");
            this.__Message.WriteInt32("funId", funId);
            // The XML is sent as an ANSI string, so it travels as plain text rather than as a
            // structured value.
            this.__Message.WriteAnsiString("controlPosXml", controlPosXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
        
        /// <summary>
        /// This call follows the same request pattern with six inputs. The reply carries two out
        /// strings, serializedFormControls and errMsg, which are read after Result.
        /// </summary>
        public virtual bool CreateDesignController(int emgnid, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg) {
            this.__Message.InitializeRequestMessage(((RemObjects.SDK.IChannel)(this.__ClientChannel)), "ControlPosService", this.__GetActiveInterfaceName(), "CreateDesignController");
            this.__Message.WriteInt32("emgnid", emgnid);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteAnsiString("ieVersion", ieVersion);
            this.__Message.WriteAnsiString("createType", createType);
            this.__Message.WriteAnsiString("dataVindicateXml", dataVindicateXml);
            this.__Message.WriteBoolean("controlState", controlState);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            serializedFormControls = this.__Message.ReadAnsiString("serializedFormControls");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }
}
