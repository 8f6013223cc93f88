/*
 * Client-side proxy for the remote FunIDQueryService. Each interface method packs its inputs into
 * a request, sends it over the client channel, and unpacks the Boolean Result and any out strings
 * from the reply. Every call runs the same fixed sequence on the __Message held by the base Proxy:
 * initialize a request, write the inputs, finalize, dispatch, read the outputs, then clear.
 * CoFunIDQueryService is a small factory that builds the proxy and returns it typed as
 * IFunIDQueryService, so callers depend on the interface rather than on this class.
 */
namespace ContractMgrService.ROService.Common
{
    #region Proxy

    /// <summary>
    /// Implements IFunIDQueryService by turning each call into a remote request. It declares no
    /// fields of its own and reaches the wire only through the message and channel kept by the base
    /// Proxy. Every method is virtual, so a subclass can intercept a single call without redoing
    /// the marshalling of the others.
    /// </summary>
    public class FunIDQueryService_Proxy : RemObjects.SDK.Proxy, IFunIDQueryService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// NoInlining on this and every other member stops the runtime from inlining it, so each
        /// member stays a separate frame in stack traces and profiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FunIDQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The aOverrideInterfaceName overloads pass the name to the base Proxy unchanged. The
        /// requests below take their interface name from __GetActiveInterfaceName, while the
        /// service name stays the literal FunIDQueryService.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FunIDQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Builds the proxy from an IRemoteService instead of an explicit message and channel. The
        /// methods below still use only __Message and __ClientChannel, so both must be available
        /// from the base class after this constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FunIDQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FunIDQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Base-class hook that reports the default interface name, the same literal each request
        /// below passes as its service name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            return "FunIDQueryService";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTableSchemaXml(int funId, out string dataXml, out string errMsg)
        {
            // The steps must stay in this order. The request is first initialized with the
            // service, the active interface and the remote method name. The inputs are then
            // written, and FinalizeMessage closes the request. Only after that does Dispatch send
            // it and leave the reply in the same __Message.
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetTableSchemaXml");
            // funId goes out as a 32-bit integer named funId. Field names and order here must stay
            // in step with what the server-side invoker reads.
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            // The reads right after Dispatch expect the reply to be in __Message already. If
            // Dispatch throws, the reads and Clear are skipped, and the exception reaches the
            // caller with no out values assigned.
            this.__ClientChannel.Dispatch(__Message);
            // Result is read first, then the out strings in parameter order. dataXml and errMsg
            // are filled from the reply whatever Result is, so their meaning depends on the Result
            // value.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear resets the message this proxy reuses, so the next call starts from an empty
            // request.
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetExcelTempleXml(int funcode, out string dataXml, out string errMsg)
        {
            // Follows the same pattern as GetTableSchemaXml, but the integer goes out under the
            // name funcode rather than funId, so the server must read that name.
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetExcelTempleXml");
            __Message.WriteInt32("funcode", funcode);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTableDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetTableDataXml");
            __Message.WriteInt32("funId", funId);
            // keyValue is written as an AnsiString after funId. A null keyValue is passed straight
            // to WriteAnsiString, with no check here.
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetViewSchemaXml(int funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetViewSchemaXml");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetViewDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetViewDataXml");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetKeyDataXml(int funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetKeyDataXml");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SavePageUrl(string sUrl)
        {
            // The three page-URL calls send only sUrl and read back only Result. They have no
            // errMsg out value, so a false Result reaches the caller without a reason.
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "SavePageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeletePageUrl(string sUrl)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "DeletePageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetPageUrl(string sUrl)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetPageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CreateAutoID(string tableName, string keyFieldName, out string autoID, out string errMsg)
        {
            // Two string inputs are written, tableName and then keyFieldName. The reply gives
            // autoID as a string rather than a number, followed by errMsg.
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "CreateAutoID");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("keyFieldName", keyFieldName);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            autoID = __Message.ReadAnsiString("autoID");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetSchemaXmlAndViewName(int funId, out string dataXml, out string viewName, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetSchemaXmlAndViewName");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            // Three out values are read after Result, dataXml then viewName then errMsg, in the
            // order of the parameter list.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            viewName = __Message.ReadAnsiString("viewName");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTableData(int funId, string fieldName, string fieldValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(this.__ClientChannel, "FunIDQueryService", this.__GetActiveInterfaceName(), "GetTableData");
            // Writes funId, fieldName and fieldValue in parameter order. fieldValue is always sent
            // as a string.
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("fieldName", fieldName);
            __Message.WriteAnsiString("fieldValue", fieldValue);
            __Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory whose useful members are only the static Create methods. The parameterless
    /// constructor exists, but an instance has nothing to offer.
    /// </summary>
    public class CoFunIDQueryService
    {
        /// <summary>
        /// Returns the proxy typed as the interface. No override-name variant exists here, so a
        /// caller needing one constructs FunIDQueryService_Proxy directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IFunIDQueryService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new FunIDQueryService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Variant for an existing IRemoteService, forwarding to the matching single-argument proxy
        /// constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IFunIDQueryService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new FunIDQueryService_Proxy(aRemoteService);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoFunIDQueryService()
        {
        }
    }

    #endregion
}
