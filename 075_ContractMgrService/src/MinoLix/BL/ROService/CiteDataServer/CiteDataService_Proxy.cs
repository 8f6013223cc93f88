/*
 * Client-side proxy for CiteDataService. Each method writes its inputs into the message under
 * named keys, finalizes the message and dispatches it over the client channel. It then reads
 * Result, dataXml and errMsg back from the same message and clears it. The key names and the
 * service name "CiteDataService" must match what the server's invoker reads. CoCiteDataService is
 * a small factory that returns the proxy typed as ICiteDataService, so callers depend only on the
 * interface. Each call reuses the proxy's single message object.
 */
using RemObjects.SDK;

namespace MinoLix.BL.ROService.CiteDataServer
{
    /// <summary>
    /// 跨模块引用数据服务客户端代理
    /// </summary>
    public class CiteDataService_Proxy : Proxy, ICiteDataService, IROService
    {
        public CiteDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The extra interface name is handed to the base Proxy and is not otherwise used in this
        /// class.
        /// </summary>
        public CiteDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public CiteDataService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public CiteDataService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// This is the default interface name for the proxy, and it must equal the name the server
        /// registers the service under.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "CiteDataService";
        }

        /// <summary>
        /// 获得单个初始模块的跨模块的引用数据
        /// </summary>
        public virtual bool GetSingleCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, string extFieldList, out string dataXml, out string errMsg)
        {
            // Starts a fresh request for GetSingleCiteData. Every write below must come after this
            // call and before FinalizeMessage.
            __Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetSingleCiteData");
            __Message.WriteInt32("citeSourceFunId", citeSourceFunId);
            __Message.WriteAnsiString("initiateField", initiateField);
            __Message.WriteInt32("initiateFunId", initiateFunId);
            __Message.WriteAnsiString("keyValueXml", keyValueXml);
            __Message.WriteAnsiString("extFieldList", extFieldList);
            __Message.FinalizeMessage();
            // When Dispatch returns, the same message holds the server's reply, which is why the
            // reads below use __Message again.
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the shared message empty for the next call on this
            // proxy.
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// 获得多个初始模块的跨模块的引用数据
        /// </summary>
        public virtual bool GetMoreCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetMoreCiteData");
            __Message.WriteInt32("citeSourceFunId", citeSourceFunId);
            __Message.WriteAnsiString("initiateField", initiateField);
            __Message.WriteInt32("initiateFunId", initiateFunId);
            __Message.WriteAnsiString("keyValueXml", keyValueXml);
            // Unlike GetSingleCiteData, no extFieldList is written. The server passes an empty
            // list for this call.
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// 获取部门数据
        /// </summary>
        public virtual bool GetDeptData(bool isOpen, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetDeptData");
            // isOpen is the only input sent for the department query.
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        /// <summary>
        /// 获取职位数据
        /// </summary>
        public virtual bool GetPositionData(bool isOpen, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetPositionData");
            __Message.WriteBoolean("isOpen", isOpen);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// 跨模块引用数据服务代理工厂
    /// </summary>
    public class CoCiteDataService
    {
        /// <summary>
        /// Both overloads return the proxy typed as ICiteDataService. The constructors that take an
        /// override interface name cannot be reached through this factory.
        /// </summary>
        public static ICiteDataService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new CiteDataService_Proxy(aMessage, aClientChannel);
        }

        public static ICiteDataService Create(IRemoteService aRemoteService)
        {
            return new CiteDataService_Proxy(aRemoteService);
        }
    }
}
