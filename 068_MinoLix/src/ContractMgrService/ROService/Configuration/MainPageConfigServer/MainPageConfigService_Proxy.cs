/*
 * Client-side stub for the remote MainPageConfigService. Each method packs its arguments into the
 * proxy's single request message and sends it synchronously over the client channel. It then reads
 * the boolean Result and any out parameters back from that same message by name. Calls on one
 * proxy instance therefore reuse one message object, which is cleared after each reply.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    public class MainPageConfigService_Proxy : Proxy, IMainPageConfigService, IROService
    {
        public MainPageConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) :
          base(aMessage, aClientChannel)
        { }

        public MainPageConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) :
          base(aMessage, aClientChannel, aOverrideInterfaceName)
        { }

        public MainPageConfigService_Proxy(IRemoteService aRemoteService) :
          base(aRemoteService)
        { }

        public MainPageConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) :
          base(aRemoteService, aOverrideInterfaceName)
        { }

        protected override string __GetInterfaceName()
        {
            return "MainPageConfigService";
        }

        /// <summary>
        /// Sends tableName as an ANSI string and returns the server's Result. dataXml and errMsg
        /// are read from the reply by name, so those names must match what the server writes.
        /// </summary>
        public virtual bool GetSchema(string tableName, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage((RemObjects.SDK.IChannel)__ClientChannel, "MainPageConfigService", __GetActiveInterfaceName(), "GetSchema");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = (bool)__Message.ReadBoolean("Result");
            dataXml = (string)__Message.ReadAnsiString("dataXml");
            errMsg = (string)__Message.ReadAnsiString("errMsg");
            // Clearing after the reads lets the next call on this proxy start from an empty
            // message.
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Writes funID, language and dataXml, then returns Result together with errMsg from the
        /// reply.
        /// </summary>
        public virtual bool Update(int funID, string language, string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage((RemObjects.SDK.IChannel)__ClientChannel, "MainPageConfigService", __GetActiveInterfaceName(), "Update");
            __Message.WriteInt32("funID", funID);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = (bool)__Message.ReadBoolean("Result");
            errMsg = (string)__Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

    }
}
