/*
 * Client-side remoting stubs for reading and saving a module's advanced-search configuration,
 * keyed by an integer module id. Each proxy method builds a request message, writes the id and any
 * field list, dispatches it over the client channel, reads Result and the out strings by name, and
 * clears the message. The Co class creates proxies typed as the interface.
 */
using System;
using RemObjects.SDK;
using EntityClass;

namespace ContractMgrService.ROService.FunModuleMulSearchDefField
{
    public partial interface IFunModuleMulSearchDefFieldService
    {
        /// <summary>
        /// 根据模块ID获取高级检索配置
        /// </summary>
        bool GetConfig(Int32 funId, out String dataXml, out String errMsg);
        /// <summary>
        /// 更新高级检索配置
        /// </summary>
        bool UpdateConfig(Int32 funId, String searchFields, out String errMsg);
    }

    public class FunModuleMulSearchDefFieldService_Proxy : Proxy, IFunModuleMulSearchDefFieldService, IROService
    {
        public FunModuleMulSearchDefFieldService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public FunModuleMulSearchDefFieldService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public FunModuleMulSearchDefFieldService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public FunModuleMulSearchDefFieldService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name, used unless a constructor received an override.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "FunModuleMulSearchDefFieldService";
        }

        public virtual bool GetConfig(Int32 funId, out String dataXml, out String errMsg)
        {
            // The service name sent here is FunModuleMulSearchDefField, without the Service suffix
            // that __GetInterfaceName returns, so the two names can differ on the wire.
            __Message.InitializeRequestMessage(__ClientChannel, "FunModuleMulSearchDefField", __GetActiveInterfaceName(), "GetConfig");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // The message is cleared only when every read succeeds, since no finally block
            // surrounds these steps.
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// searchFields is sent as a single string next to the module id; the call reports only
        /// success and errMsg.
        /// </summary>
        public virtual bool UpdateConfig(Int32 funId, String searchFields, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunModuleMulSearchDefField", __GetActiveInterfaceName(), "UpdateConfig");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("searchFields", searchFields);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Factory returning proxies through the interface type.
    /// </summary>
    public class CoFunModuleMulSearchDefFieldService
    {
        public static IFunModuleMulSearchDefFieldService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new FunModuleMulSearchDefFieldService_Proxy(aMessage, aClientChannel);
        }

        public static IFunModuleMulSearchDefFieldService Create(IRemoteService aRemoteService)
        {
            return new FunModuleMulSearchDefFieldService_Proxy(aRemoteService);
        }
    }
}
