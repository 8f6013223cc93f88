/*
 * Client-side proxy for a remote service with two calls, GetSchema and Update, plus a factory that
 * builds it. Each call follows the same fixed sequence on the shared __Message. It initializes the
 * request with the service, interface and method names, writes the inputs by name, finalizes and
 * dispatches over __ClientChannel. It then reads Result and the out parameters and clears the
 * message for the next call.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    /* Client proxy for the MainPageConfigService service */
    public class MainPageConfigService_Proxy : Proxy, IMainPageConfigService
    {
        public MainPageConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Variant that passes an interface name override to the base Proxy in place of the name
        /// from __GetInterfaceName.
        /// </summary>
        public MainPageConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public MainPageConfigService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public MainPageConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            return "MainPageConfigService";
        }

        /// <summary>
        /// Sends tableName, then reads back Result, dataXml and errMsg by name. These field names
        /// must match the ones the server writes.
        /// </summary>
        public virtual bool GetSchema(string tableName, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "MainPageConfigService", __GetActiveInterfaceName(), "GetSchema");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the message empty before the proxy's next call
            // initializes it again.
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends funId, language and dataXml; only the boolean Result and errMsg come back.
        /// </summary>
        public virtual bool Update(int funId, string language, string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "MainPageConfigService", __GetActiveInterfaceName(), "Update");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /* Factory methods that create a MainPageConfigService proxy, either from
       a message and a channel or from a remote service */
    public class CoMainPageConfigService
    {
        /// <summary>
        /// Both factories return the proxy typed as the service interface, so callers depend only
        /// on IMainPageConfigService.
        /// </summary>
        public static IMainPageConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new MainPageConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IMainPageConfigService Create(IRemoteService aRemoteService)
        {
            return new MainPageConfigService_Proxy(aRemoteService);
        }
    }
}
