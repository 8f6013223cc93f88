/*
 * Client-side proxy for the remote PreWarningFieldConfigService over RemObjects SDK, plus a small
 * factory that returns it as IPreWarningFieldConfigService. Every call method follows the same
 * order on the proxy's one message object. It initialises the request with the service name, the
 * active interface name and the method name, then writes the arguments in order and finalises the
 * message. It then dispatches through the client channel, reads the Result flag and any out
 * strings by name, and clears the message before returning.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
	public class PreWarningFieldConfigService_Proxy : RemObjects.SDK.Proxy, IPreWarningFieldConfigService, RemObjects.SDK.IROService
	{
		
		/// <summary>
		/// There are four constructors, built from the message/channel pair or from an
		/// IRemoteService. Each pair has a version that also takes an interface name, which
		/// replaces the default one returned by __GetInterfaceName.
		/// </summary>
		public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel)
		{
		}
		
		public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}
		
		public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}

        protected override string __GetInterfaceName()
        {
            return "PreWarningFieldConfigService";
        }

        /// <summary>
        /// Sends funID and userID and returns the server's Result flag. The configuration comes
        /// back in dataXml and any error text in errMsg. If Dispatch throws, the reads and Clear
        /// are not reached.
        /// </summary>
        public virtual bool GetConfig(int funID, string userID, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "PreWarningFieldConfigService", this.__GetActiveInterfaceName(), "GetConfig");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the shared message empty for the next call made on
            // this proxy.
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// UpdateConfig and InsertConfig send the same three arguments and read back the same
        /// Result and errMsg. Only the remote method name differs.
        /// </summary>
        public virtual bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "PreWarningFieldConfigService", this.__GetActiveInterfaceName(), "UpdateConfig");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.WriteAnsiString("fieldList", fieldList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        public virtual bool InsertConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "PreWarningFieldConfigService", this.__GetActiveInterfaceName(), "InsertConfig");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.WriteAnsiString("userID", userID);
            this.__Message.WriteAnsiString("fieldList", fieldList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends only funID. The view's field list comes back as dataXml, alongside Result and
        /// errMsg.
        /// </summary>
        public virtual bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "PreWarningFieldConfigService", this.__GetActiveInterfaceName(), "GetViewFieldsByFunID");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends only funID. The key field name comes back in keyField.
        /// </summary>
        public virtual bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "PreWarningFieldConfigService", this.__GetActiveInterfaceName(), "GetKeyFieldByFunId");
            this.__Message.WriteInt32("funID", funID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            keyField = this.__Message.ReadAnsiString("keyField");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        }
    }

    public class CoPreWarningFieldConfigService
    {
        /// <summary>
        /// Both factory overloads return a new proxy typed as the interface, so callers never
        /// depend on the proxy class.
        /// </summary>
        public static IPreWarningFieldConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new PreWarningFieldConfigService_Proxy(aMessage, aClientChannel);
        }
        public static IPreWarningFieldConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new PreWarningFieldConfigService_Proxy(aRemoteService);
        }
    }
}
