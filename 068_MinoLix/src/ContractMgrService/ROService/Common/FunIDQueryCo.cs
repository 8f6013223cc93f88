/*
 * Client-side stub for the remote FunIDQueryService: each method packs its arguments into the base
 * Proxy's shared request message, sends it over the client channel, and unpacks the Boolean result
 * plus any output strings from that same message. Every call follows one sequence:
 * InitializeRequestMessage, the Write calls, FinalizeMessage, Dispatch, the Read calls, then Clear
 * so the message is empty for the next call. All methods reuse __Message and __ClientChannel, so
 * two calls running at once on one instance would write into the same message. CoFunIDQueryService
 * builds the proxy and hands it back only as the IFunIDQueryService interface.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// 代理
    /// </summary>
    public class FunIDQueryService_Proxy : RemObjects.SDK.Proxy, IFunIDQueryService, RemObjects.SDK.IROService
    {
        public FunIDQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// aOverrideInterfaceName changes the interface name the requests are addressed to, because
        /// every method passes __GetActiveInterfaceName() rather than a fixed name to
        /// InitializeRequestMessage.
        /// </summary>
        public FunIDQueryService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and channel from an existing remote service object instead of
        /// receiving them as separate arguments.
        /// </summary>
        public FunIDQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public FunIDQueryService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            // The fixed interface name; each method also passes the literal "FunIDQueryService" as
            // the service name when it starts a request.
            return "FunIDQueryService";
        }

        public virtual bool GetTableSchemaXml(Int32 funId, out string dataXml, out string errMsg)
        {
            // Starts a new request for remote method GetTableSchemaXml; the methods below repeat
            // this pattern, changing only the method name and the parameters written and read.
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetTableSchemaXml");
            __Message.WriteInt32("funId", funId);
			__Message.FinalizeMessage();

            // Sends the request and waits; the reply is written back into __Message, which is why
            // the reads below use the same object.
            __ClientChannel.Dispatch(__Message);
            // The Boolean is returned as-is, so a false result reaches the caller as a normal
            // return value, with errMsg holding whatever text the reply carries, rather than as an
            // exception.
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Empties the message so the next call on this proxy starts from a blank request.
            __Message.Clear();
            return __result;
        }
        /// <summary>
        /// Same round trip as GetTableSchemaXml, but the integer goes out under the parameter name
        /// funcode instead of funId.
        /// </summary>
        public virtual bool GetExcelTempleXml(Int32 funcode, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetExcelTempleXml");
            __Message.WriteInt32("funcode", funcode);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends two inputs, the numeric id and then the key string, and reads the same dataXml and
        /// errMsg pair back.
        /// </summary>
        public virtual bool GetTableDataXml(Int32 funId, string keyValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetTableDataXml");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("keyValue", keyValue);
			__Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        public virtual bool GetViewSchemaXml(Int32 funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetViewSchemaXml");
            __Message.WriteInt32("funId", funId);
			__Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// View counterpart of GetTableDataXml, taking the same two inputs and returning the same
        /// two strings.
        /// </summary>
        public virtual bool GetViewDataXml(Int32 funId, string keyValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetViewDataXml");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("keyValue", keyValue);
			__Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
     
        public virtual bool GetKeyDataXml(Int32 funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetKeyDataXml");
            __Message.WriteInt32("funId", funId);
			__Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }


        /// <summary>
        /// This method and DeletePageUrl send one string and read back only the Boolean; no error
        /// text is returned, so the caller learns nothing beyond true or false.
        /// </summary>
        public virtual bool SavePageUrl(string sUrl)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "SavePageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        public virtual bool DeletePageUrl(string sUrl)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "DeletePageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Despite the Get prefix, only a Boolean comes back; no URL or other data is read from the
        /// reply.
        /// </summary>
        public virtual bool GetPageUrl(string sUrl)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetPageUrl");
            __Message.WriteAnsiString("sUrl", sUrl);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends a table name and a key field name, then reads autoID before errMsg from the reply.
        /// </summary>
        public virtual bool CreateAutoID(string tableName, string keyFieldName,
            out string autoID, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "CreateAutoID");
            __Message.WriteAnsiString("tableName", tableName);
            __Message.WriteAnsiString("keyFieldName", keyFieldName);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            autoID = __Message.ReadAnsiString("autoID");

            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Returns three strings from one call: dataXml, viewName and errMsg, read in that order
        /// after Result.
        /// </summary>
        public virtual bool GetSchemaXmlAndViewName(Int32 funId, out string dataXml, out string viewName, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetSchemaXmlAndViewName");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            viewName = __Message.ReadAnsiString("viewName");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends the id plus a field name and field value as three separately named parameters,
        /// then reads dataXml and errMsg.
        /// </summary>
        public virtual bool GetTableData(Int32 funId, string fieldName, string fieldValue, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "FunIDQueryService", __GetActiveInterfaceName(), "GetTableData");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("fieldName", fieldName);
            __Message.WriteAnsiString("fieldValue", fieldValue);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
        
    }
}


/// <summary>
/// 创建类
/// </summary>
namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// Callers get only the interface, never the proxy type. Only the two-argument and
    /// remote-service constructors are reachable here; the override-name constructors must be
    /// called on the proxy directly.
    /// </summary>
    public class CoFunIDQueryService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFunIDQueryService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new FunIDQueryService_Proxy(aMessage, aClientChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IFunIDQueryService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new FunIDQueryService_Proxy(aRemoteService);
        }
    }
}
