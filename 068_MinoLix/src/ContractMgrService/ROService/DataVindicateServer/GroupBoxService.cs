/*
 * Client-side remoting stubs for a group-box data service: the interface lists five calls that
 * pass records as XML strings, the proxy turns each call into one request on a RemObjects message,
 * and the Co class hands out proxies typed as the interface. Every proxy method follows the same
 * order: initialize the request with the service, interface and method names, write the inputs,
 * finalize, dispatch over the client channel, read Result and the out strings by name, then clear
 * the message. The message and channel held by the proxy are reused on every call.
 */
using System;
using RemObjects.SDK;
using EntityClass;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.DataVindicateServer 
{
    public partial interface IGroupBoxService
    {
        /// <summary>
        /// Each operation returns a success flag and puts any error text in errMsg; the two reads
        /// also carry their records back in dataXml.
        /// </summary>
        bool GetData(int funID, out String dataXml, out String errMsg);
        bool GetDataByKeyValue(String keyValue, out String dataXml, out String errMsg);
        bool Add(String dataXml, out String errMsg);
        bool Modify(String ID, String dataXml, out String errMsg);
        bool Delete(String ID, out String errMsg);
    
    }

    public class GroupBoxService_Proxy : Proxy, IGroupBoxService, IROService
    {
        public GroupBoxService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public GroupBoxService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public GroupBoxService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public GroupBoxService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Interface name used when no override name was given to a constructor;
        /// __GetActiveInterfaceName sends whichever one applies.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GroupBoxService";
        }

        public virtual bool GetData(int funID, out String dataXml, out String errMsg)
        {
            // The service name stays fixed here, while the interface name may differ if the proxy
            // was built with an override.
            __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "GetData");
            __Message.WriteInt32("funID", funID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Values are read by name after the call returns, so these names must match the ones
            // the server writes in its response.
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing leaves the shared message empty for the next call; it is skipped if
            // dispatch or a read throws, since no finally block surrounds these steps.
            __Message.Clear();
            return result;
        }

        public virtual bool GetDataByKeyValue(String keyValue, out String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "GetDataByKeyValue");
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool Add(String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Add");
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// The record key and the new XML travel as two separate strings.
        /// </summary>
        public virtual bool Modify(String ID, String dataXml, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Modify");
            __Message.WriteAnsiString("ID", ID);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool Delete(String ID, out String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Delete");
            __Message.WriteAnsiString("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Factory that returns a proxy through the interface, so callers depend only on
    /// IGroupBoxService.
    /// </summary>
    public class CoGroupBoxService
    {
        public static IGroupBoxService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GroupBoxService_Proxy(aMessage, aClientChannel);
        }

        public static IGroupBoxService Create(IRemoteService aRemoteService)
        {
            return new GroupBoxService_Proxy(aRemoteService);
        }
    }
}
