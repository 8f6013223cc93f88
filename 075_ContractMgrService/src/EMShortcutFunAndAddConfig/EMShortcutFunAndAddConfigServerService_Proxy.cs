/*
 * Client proxy for the remote EMShortcutFunAndAddConfigServerService, built on the RemObjects SDK
 * Proxy base. Each call initializes the proxy's message with the "EMShortcutFunAndAddConfig"
 * service name, the active interface name and the method name, then writes the inputs as ANSI
 * strings. It finalizes the message and dispatches it over the client channel, then reads "Result"
 * and the output strings and clears the message. CoEMShortcutFunAndAddConfigServerService wraps
 * the constructors as factories typed as the service interface.
 */
namespace EMShortcutFunAndAddConfig
{
    using RemObjects.SDK;
    using RemObjects.SDK.Types;

    /// <summary>
    /// The four constructors mirror the base class: a message and channel pair or an
    /// IRemoteService, each optionally with an aOverrideInterfaceName passed on to the base.
    /// </summary>
    public class EMShortcutFunAndAddConfigServerService_Proxy : Proxy, IEMShortcutFunAndAddConfigServerService, IROService
    {
        public EMShortcutFunAndAddConfigServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        public EMShortcutFunAndAddConfigServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public EMShortcutFunAndAddConfigServerService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public EMShortcutFunAndAddConfigServerService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Interface name this proxy gives its Proxy base.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "EMShortcutFunAndAddConfigServerService";
        }

        public virtual bool GetPopedomList(string userId, out string dataXml, out string ErrMsg)
        {
            // The steps must run in this order: initialize, write parameters, finalize, dispatch,
            // read. Parameter and result names here must match the server's, because values are
            // written and read by name.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EMShortcutFunAndAddConfig", this.__GetActiveInterfaceName(), "GetPopedomList");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __outValue = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            // Out values are read before this clear, which leaves the message empty for the next
            // call on this proxy.
            this.__Message.Clear();
            return __outValue;
        }

        public virtual bool GetShortcutData(string userId, out string dataXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EMShortcutFunAndAddConfig", this.__GetActiveInterfaceName(), "GetShortcutData");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __outValue = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __outValue;
        }

        /// <summary>
        /// SaveShortcutData returns no dataXml; only Result and ErrMsg are read back.
        /// </summary>
        public virtual bool SaveShortcutData(string userId, string configXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EMShortcutFunAndAddConfig", this.__GetActiveInterfaceName(), "SaveShortcutData");
            this.__Message.WriteAnsiString("userId", userId);
            this.__Message.WriteAnsiString("configXml", configXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __outValue = this.__Message.ReadBoolean("Result");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __outValue;
        }

        /// <summary>
        /// No inputs are written, so the request carries only the service, interface and method
        /// names.
        /// </summary>
        public virtual bool GetSysModuleListDS(out string dataXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "EMShortcutFunAndAddConfig", this.__GetActiveInterfaceName(), "GetSysModuleListDS");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __outValue = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return __outValue;
        }
    }

    /// <summary>
    /// Factories that return the proxy typed as IEMShortcutFunAndAddConfigServerService, so callers
    /// hold the interface rather than the proxy class.
    /// </summary>
    public class CoEMShortcutFunAndAddConfigServerService
    {
        
        public static IEMShortcutFunAndAddConfigServerService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new EMShortcutFunAndAddConfigServerService_Proxy(aMessage, aClientChannel);
        }
        
        public static IEMShortcutFunAndAddConfigServerService Create(IRemoteService aRemoteService)
        {
            return new EMShortcutFunAndAddConfigServerService_Proxy(aRemoteService);
        }
    }
}
