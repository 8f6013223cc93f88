/*
 * Client side of TempDataStoreService: each method initializes the proxy's message as a request,
 * writes the inputs by name and finalizes it. It then dispatches the message over the client
 * channel, reads the reply fields back from that same message and clears it.
 * CoTempDataStoreService only wraps construction and returns the proxy typed as
 * ITempDataStoreService.
 */
using System;
using RemObjects.SDK;
using MinoLix.Util.Str;
namespace ContractMgrService.ROService.TempDataStore
{
    public class TempDataStoreService_Proxy : Proxy, ITempDataStoreService
    {
        public TempDataStoreService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {

        }
        /// <summary>
        /// Forwards aOverrideInterfaceName to the base Proxy; the request methods send
        /// __GetActiveInterfaceName rather than a fixed interface name.
        /// </summary>
        public TempDataStoreService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {

        }
        public TempDataStoreService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {

        }
        public TempDataStoreService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {

        }

        protected override string __GetInterfaceName()
        {
            return ("TempDataStoreService");
        } // __GetInterfaceName
        public virtual Boolean LoadDataSet(String key, out String dataXml, out String errorMsg)
        {
            IChannel channel = __ClientChannel;
            __Message.InitializeRequestMessage(channel, ("TempDataStoreService"), (this.__GetActiveInterfaceName()), "LoadDataSet");
            __Message.WriteAnsiString("key", key);
            __Message.FinalizeMessage();
            // The reads that follow take the reply from __Message, so they must stay after
            // Dispatch.
            __ClientChannel.Dispatch(__Message);
            // The field names read here (result, dataXml, errorMsg) must match the names the
            // server writes.
            Boolean result = __Message.ReadBoolean("result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errorMsg = __Message.ReadAnsiString("errorMsg");
            // Clears the message so that the next call on this proxy starts from an empty message.
            __Message.Clear();
            return result;
        }  // Function LoadDataSet

        /// <summary>
        /// Sends key and dataXml, and gets back only the Boolean and errorMsg.
        /// </summary>
        public virtual Boolean SaveDataSet(String key, String dataXml, out String errorMsg)
        {
            IChannel channel = __ClientChannel;
            __Message.InitializeRequestMessage(channel, ("TempDataStoreService"), (this.__GetActiveInterfaceName()), "SaveDataSet");
            __Message.WriteAnsiString("key", key);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean result = __Message.ReadBoolean("result");
            errorMsg = __Message.ReadAnsiString("errorMsg");
            __Message.Clear();
            return result;
        }  // Function SaveDataSet
    }

    public class CoTempDataStoreService
    {
        public static ITempDataStoreService Create(IMessage aMessage, IClientChannel aClientChannel)
        {

            return new TempDataStoreService_Proxy(aMessage, aClientChannel);
        } // Function Create

        public static ITempDataStoreService Create(IRemoteService aRemoteService)
        {

            return new TempDataStoreService_Proxy(aRemoteService);
        } // Function Create

    }
}
