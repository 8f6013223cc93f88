/*
 * Client-side proxy for the PreWarningFieldConfigService remote service, plus a factory that
 * returns it as the interface. Every method follows the same sequence on the shared message. It
 * initializes a request naming the service, the active interface and the method, writes the
 * inputs, finalizes, and dispatches through the client channel. It then reads Result and the out
 * values by name and clears the message. The parameter names written and read here have to match
 * the service method's parameters.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    public class PreWarningFieldConfigService_Proxy : RemObjects.SDK.Proxy, IPreWarningFieldConfigService
    {
        /// <summary>
        /// The four constructors only pass the message and channel, or a remote service, to the
        /// RemObjects base proxy. Two of them also take an interface name that replaces the default
        /// one.
        /// </summary>
        public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)

            : base(aMessage, aClientChannel)
        { }
        public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)

            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        { }

        public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)

            : base(aRemoteService)
        { }
        public PreWarningFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)

            : base(aRemoteService, aOverrideInterfaceName)
        { }

        protected override string __GetInterfaceName()
        {
            // The default interface name reported to the base proxy.
            return "PreWarningFieldConfigService";
        }

		public virtual bool GetConfig(int funID, string userID, out string dataXml, out string errMsg)
		{
           
            __Message.InitializeRequestMessage(__ClientChannel, "PreWarningFieldConfigService", __GetActiveInterfaceName(), "GetConfig");
            __Message.WriteInt32("funID", funID);
            __Message.WriteAnsiString("userID", userID);
            __Message.FinalizeMessage();
            // Dispatch sends the request; afterwards the same message object holds the response,
            // which is read in place.
            __ClientChannel.Dispatch(__Message);
            // Result is read first, then the out values, each by its wire name.
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing the message leaves it empty for the proxy's next call.
            __Message.Clear();
            return result;
		}

		public virtual bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg)
		{
           
            __Message.InitializeRequestMessage(__ClientChannel, "PreWarningFieldConfigService", __GetActiveInterfaceName(), "UpdateConfig");
            __Message.WriteInt32("funID", funID);
            __Message.WriteAnsiString("userID", userID);
            __Message.WriteAnsiString("fieldList", fieldList);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
		}

		public virtual bool InsertConfig(int funID, string userID, string fieldList, out string errMsg)
		{
            // InsertConfig sends the same inputs as UpdateConfig under its own method name.
            __Message.InitializeRequestMessage(__ClientChannel, "PreWarningFieldConfigService", __GetActiveInterfaceName(), "InsertConfig");
            __Message.WriteInt32("funID", funID);
            __Message.WriteAnsiString("userID", userID);
            __Message.WriteAnsiString("fieldList", fieldList);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
		}
        public virtual bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PreWarningFieldConfigService", __GetActiveInterfaceName(), "GetViewFieldsByFunID");
            // Only funID is sent for this call.
            __Message.WriteInt32("funID", funID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
        public virtual bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PreWarningFieldConfigService", __GetActiveInterfaceName(), "GetKeyFieldByFunId");
            __Message.WriteInt32("funID", funID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            // The key field name comes back in keyField.
            keyField = __Message.ReadAnsiString("keyField");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
}
	
	/// <summary>
	/// A factory for callers that want the interface without naming the proxy class; each call
	/// builds a new proxy.
	/// </summary>
	public class CoPreWarningFieldConfigService
	{
		public static ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {

            return new ContractMgrService.ROService.PreWarningFieldConfigService.PreWarningFieldConfigService_Proxy(aMessage, aClientChannel);
        }
		public static ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new ContractMgrService.ROService.PreWarningFieldConfigService.PreWarningFieldConfigService_Proxy(aRemoteService);
        }
	}
}
