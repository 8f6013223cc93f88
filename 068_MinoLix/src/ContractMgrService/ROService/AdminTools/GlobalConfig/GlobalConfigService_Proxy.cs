/*
 * Client-side proxy for a remote global-configuration service built on RemObjects SDK. Each call
 * fills the proxy's message object with the service, interface and method names and any
 * parameters, dispatches it over the client channel, then reads the reply fields back from that
 * same message. The message and channel come from the constructors and are reused by every call on
 * the instance, so each method clears the message after reading its reply. CoGlobalConfigService
 * is a factory that returns the proxy typed as the interface, so callers depend only on
 * IGlobalConfigService.
 */
namespace ContractMgrService.ROService.AdminTools.GlobalConfig
{
    public class GlobalConfigService_Proxy : RemObjects.SDK.Proxy, IGlobalConfigService, RemObjects.SDK.IROService
    {
        public GlobalConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public GlobalConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public GlobalConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public GlobalConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// The returned name must match the name the server registers the service under; the
        /// optional override passed to the constructors is what __GetActiveInterfaceName reports
        /// instead.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GlobalConfigService";
        }

        public virtual bool GetConfig(out string dataXml, out string errMsg)
        {
            // No parameters are written for this request, so finalizing right after initialization
            // sends a call that carries only the service and method names.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GlobalConfigService", this.__GetActiveInterfaceName(), "GetConfig");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // Reply values are read by field name after Dispatch returns, so the names "Result",
            // "dataXml" and "errMsg" must match what the server writes.
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        public virtual bool UpdateConfig(string autoEditDutyPerson, string PageAccLog, string forceEdition, int forceRemindPeriod, int decimalDigit, string printPost, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GlobalConfigService", this.__GetActiveInterfaceName(), "UpdateConfig");
            // Parameters are written under the names the server expects; the four strings go as
            // ANSI strings and forceRemindPeriod and decimalDigit as 32-bit integers.
            this.__Message.WriteAnsiString("autoEditDutyPerson", autoEditDutyPerson);
            this.__Message.WriteAnsiString("PageAccLog", PageAccLog);
            this.__Message.WriteAnsiString("forceEdition", forceEdition);
            this.__Message.WriteInt32("forceRemindPeriod", forceRemindPeriod);
            this.__Message.WriteInt32("decimalDigit", decimalDigit);
            this.__Message.WriteAnsiString("printPost", printPost);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // The boolean result and errMsg come back in the same message; errMsg is assigned
            // whatever the reply holds, whichever way the result turns out.
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }

    public class CoGlobalConfigService
    {
        /// <summary>
        /// Both overloads build a new proxy on each call, so callers that want to reuse one message
        /// and channel pair should keep the returned instance.
        /// </summary>
        public static IGlobalConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new GlobalConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IGlobalConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new GlobalConfigService_Proxy(aRemoteService);
        }
    }
}
