/*
 * Client-side proxy that turns each IAssistanceManagerService call into a RemObjects request and
 * reads the reply. Every method follows the same sequence on the shared message. It initializes
 * the message with the channel, the "BussinessCooperation" library name, the active interface name
 * and the method name, then writes the inputs and finalizes. It dispatches over the client
 * channel, reads Result and then the out values by name, and clears the message for the next call.
 * CoAssistanceManagerService is a small factory that hides the proxy type behind the interface.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.BussinessCooperation;
namespace ContractMgrService.ROService.BussinessCooperation
{
    /// <summary>
    /// The four constructors mirror the base Proxy ones. The two that take aOverrideInterfaceName
    /// let a caller send requests under another interface name than the one __GetInterfaceName
    /// returns.
    /// </summary>
    public class AssistanceManagerService_Proxy : RemObjects.SDK.Proxy, IAssistanceManagerService, RemObjects.SDK.IROService
    {
        public AssistanceManagerService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }

        public AssistanceManagerService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                 base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public AssistanceManagerService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }
        
        public AssistanceManagerService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// Default interface name for every request unless an override was given at construction.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "AssistanceManagerService";
        }
        public virtual bool HasCooperated(string num, out bool isCooperated, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"HasCooperated");
            // Values are looked up by name on the server, so these parameter names must match the
            // ones the server invoker reads.
            __Message.WriteAnsiString("num", num);
            __Message.FinalizeMessage();
            // After dispatch the same message object holds the server's response, which the reads
            // below take apart.
            __ClientChannel.Dispatch(__Message);
            // Result is read before the out parameters, in the order the server writes them.
            bool __localResult = __Message.ReadBoolean("Result");
            isCooperated = __Message.ReadBoolean("isCooperated");
            errMsg = __Message.ReadAnsiString("errMsg");

            // Clearing lets the next call reuse the same message object, so one proxy should not
            // run two calls at once.
            __Message.Clear();
            return __localResult;
        }

        public virtual bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"ModifyPopedom");
            __Message.WriteAnsiString("sourceID", sourceID);
            // funId goes out as a 32-bit integer here but as a string in GetAssistancePopedomData,
            // matching each interface signature.
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("shareManID", shareManID);
            __Message.WriteAnsiString("popedom", popedom);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual bool GetAssistanceManList(string num, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"GetAssistanceManList");
            __Message.WriteAnsiString("num", num);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"GetAssistancePopedomData");
            __Message.WriteAnsiString("sourceID", sourceID);
            // Written as a string to match the string funId this method declares.
            __Message.WriteAnsiString("funId", funId);
            __Message.WriteAnsiString("shareManID", shareManID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual bool HasChecked(string num, out bool isChecked, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"HasChecked");
            __Message.WriteAnsiString("num", num);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            // isChecked carries the answer, while the returned flag only says whether the server
            // call itself succeeded.
            isChecked = __Message.ReadBoolean("isChecked");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual bool HasReaded(string num, out bool isReaded, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperation", __GetActiveInterfaceName(),"HasReaded");
            __Message.WriteAnsiString("num", num);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            isReaded = __Message.ReadBoolean("isReaded");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

    }
    /// <summary>
    /// Factory that returns the interface so callers do not depend on the proxy class. One overload
    /// takes a message and channel pair, the other a remote service component.
    /// </summary>
    public class CoAssistanceManagerService
    {
        public static IAssistanceManagerService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new AssistanceManagerService_Proxy(aMessage, aClientChannel);
        }
        public static IAssistanceManagerService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new AssistanceManagerService_Proxy(aRemoteService);
        }
    }
}
