/*
 * Client-side proxy for a remote service that saves and reads the default field configuration of a
 * function, identified by an integer funId. Every method drives the one message object held by the
 * proxy through the same sequence. It initializes a request naming the service, the active
 * interface and the method, writes the inputs by name, finalizes the message and dispatches it
 * over the client channel. It then reads the boolean "Result" and any out strings by name, and
 * clears the message. CoFunModuleDefaultFieldConfigService builds the proxy and hands it back
 * typed as IFunModuleDefaultFieldConfigService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.FunModuleDefaultFieldConfigService
{
    public class FunModuleDefaultFieldConfigService_Proxy : RemObjects.SDK.Proxy, IFunModuleDefaultFieldConfigService, RemObjects.SDK.IROService
    {
        public FunModuleDefaultFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The extra name goes to the base proxy; each request below takes its interface name from
        /// __GetActiveInterfaceName rather than from the fixed name returned further down.
        /// </summary>
        public FunModuleDefaultFieldConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public FunModuleDefaultFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public FunModuleDefaultFieldConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// The same literal is passed as the service name in every InitializeRequestMessage call in
        /// this class, so a rename has to touch all of them.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "FunModuleDefaultFieldConfigService";
        }

        /// <summary>
        /// Sends funId as Int32 and searchFieldList as an ANSI string; the server's success flag is
        /// returned and its error text comes back through errMsg.
        /// </summary>
        public virtual bool Add(int funId, string searchFieldList, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "Add");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("searchFieldList", searchFieldList);
            // All Write calls must come before FinalizeMessage, and FinalizeMessage must come
            // before Dispatch, or the request goes out incomplete.
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // The response is read from the same message object that carried the request, by the
            // names the server writes: "Result" first, then the out values.
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing after the reads leaves the shared message empty for the next call on this
            // proxy.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// The wire shape is identical to Add; only the method name string tells the server which
        /// operation to run.
        /// </summary>
        public virtual bool Modify(int funId, string searchFieldList, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "Modify");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("searchFieldList", searchFieldList);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Only funId is sent; the configuration comes back as the XML string in dataXml.
        /// </summary>
        public virtual bool Load(int funId, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "Load");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Takes no inputs, so the request goes straight from initialization to FinalizeMessage.
        /// </summary>
        public virtual bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "GetSysModuleList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Same shape as GetSysModuleList; only the method name differs.
        /// </summary>
        public virtual bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "GetSysMenuList");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        public virtual bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "GetViewFieldsByFunID");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Returns a single field name in keyField rather than an XML document.
        /// </summary>
        public virtual bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "FunModuleDefaultFieldConfigService", this.__GetActiveInterfaceName(), "GetKeyFieldByFunId");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            keyField = this.__Message.ReadAnsiString("keyField");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return result;
        }
    }

    public class CoFunModuleDefaultFieldConfigService
    {
        public static IFunModuleDefaultFieldConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new FunModuleDefaultFieldConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IFunModuleDefaultFieldConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new FunModuleDefaultFieldConfigService_Proxy(aRemoteService);
        }
    }
}
