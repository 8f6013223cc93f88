/*
 * Client-side proxy for the remote ClientUIControlsService interface, built on the RemObjects SDK
 * Proxy base class. Each method runs the same steps on the proxy's __Message: start a request that
 * names the service and method, write each input by name, finalize, dispatch over __ClientChannel,
 * read the boolean Result and the out strings, then clear the message. All methods reuse that one
 * message object, so a call must finish before another starts on the same instance. Each method
 * returns Result and hands back error text in errMsg instead of throwing it.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.ClientUIServer
{
    public class ClientUIControlsService_Proxy : Proxy, IClientUIControlsService, IROService
    {
       
        /// <summary>
        /// The four constructors only forward to Proxy; the two overloads that take
        /// aOverrideInterfaceName also pass that name on to the base class.
        /// </summary>
        public ClientUIControlsService_Proxy(IMessage aMessage,IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }
       
        public ClientUIControlsService_Proxy(IMessage aMessage,IClientChannel aClientChannel,string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        
        public ClientUIControlsService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }
       
        public ClientUIControlsService_Proxy(IRemoteService aRemoteService,string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }
       
       /// <summary>
       /// Default interface name; the requests below take the name they send from
       /// __GetActiveInterfaceName, which the base class resolves.
       /// </summary>
       protected override string __GetInterfaceName()
        {
            return "ClientUIControlsService";
        }
        
        /// <summary>
        /// Sends the form settings and dataVindicateXml and gets the built controls back as one
        /// serialized string in serializedFormControls; inputs are written in the order shown and
        /// outputs are read back by name after dispatch.
        /// </summary>
        public virtual bool CreateFormControls(int emgnid, string postId, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
          this.__Message.InitializeRequestMessage(this.__ClientChannel, "ClientUIControlsService", this.__GetActiveInterfaceName(), "CreateFormControls");
          this.__Message.WriteInt32("emgnid",emgnid);
          this.__Message.WriteAnsiString("postId",postId);
          this.__Message.WriteAnsiString("language",language);
          this.__Message.WriteAnsiString("ieVersion",ieVersion);
          this.__Message.WriteAnsiString("createType",createType);
          this.__Message.WriteAnsiString("dataVindicateXml",dataVindicateXml);
          this.__Message.WriteBoolean("controlState",controlState);
          this.__Message.FinalizeMessage();
          this.__ClientChannel.Dispatch(this.__Message);
          // Result is read before the out values, and all reads happen before Clear empties the
          // message for the next call.
          var __result = this.__Message.ReadBoolean("Result");
          serializedFormControls = this.__Message.ReadAnsiString("serializedFormControls");
          errMsg = this.__Message.ReadAnsiString("errMsg");
          this.__Message.Clear();
          return __result;
        }
        
        /// <summary>
        /// Only the integer id is sent; the reply carries the control positions as one XML string.
        /// </summary>
        public virtual bool GetControlsPos(int EMGNID, out string controlPosXml, out string errMsg)
        {
          this.__Message.InitializeRequestMessage(this.__ClientChannel, "ClientUIControlsService", this.__GetActiveInterfaceName(), "GetControlsPos");
          this.__Message.WriteInt32("EMGNID",EMGNID);
          this.__Message.FinalizeMessage();
          this.__ClientChannel.Dispatch(this.__Message);
          var __result = this.__Message.ReadBoolean("Result");
          controlPosXml = this.__Message.ReadAnsiString("controlPosXml");
          errMsg = this.__Message.ReadAnsiString("errMsg");
          this.__Message.Clear();
          return __result;
        }
    
        /// <summary>
        /// keyFieldValue is written as a variant, so the key is not limited to a string; the reply
        /// returns master and detail record sets as two separate XML strings.
        /// </summary>
        public virtual bool GetMasterAndDetailRecordSetXML(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg)
        {
          this.__Message.InitializeRequestMessage(this.__ClientChannel, "ClientUIControlsService", this.__GetActiveInterfaceName(), "GetMasterAndDetailRecordSetXML");
          this.__Message.WriteInt32("EMGNID",EMGNID);
          this.__Message.WriteVariant("keyFieldValue",keyFieldValue);
          this.__Message.WriteAnsiString("operState",operState);
          this.__Message.WriteAnsiString("userId",userId);
          this.__Message.FinalizeMessage();
          this.__ClientChannel.Dispatch(this.__Message);
          var __result = this.__Message.ReadBoolean("Result");
          masterRecordSetXml = this.__Message.ReadAnsiString("masterRecordSetXml");
          detailRecordSetXml = this.__Message.ReadAnsiString("detailRecordSetXml");
          errMsg = this.__Message.ReadAnsiString("errMsg");
          this.__Message.Clear();
          return __result;
        }

        /// <summary>
        /// Same request as CreateFormControls, but under the remote method name
        /// CreateFormControlXml and with openType written between postId and language; field names
        /// and order have to match what the server reads.
        /// </summary>
        public virtual bool CreateFormControlXml(int emgnid, string postId, string openType, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "ClientUIControlsService", this.__GetActiveInterfaceName(), "CreateFormControlXml");
            this.__Message.WriteInt32("emgnid", emgnid);
            this.__Message.WriteAnsiString("postId", postId);
            this.__Message.WriteAnsiString("openType", openType);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteAnsiString("ieVersion", ieVersion);
            this.__Message.WriteAnsiString("createType", createType);
            this.__Message.WriteAnsiString("dataVindicateXml", dataVindicateXml);
            this.__Message.WriteBoolean("controlState", controlState);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            var __result = this.__Message.ReadBoolean("Result");
            serializedFormControls = this.__Message.ReadAnsiString("serializedFormControls");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
    }
}
