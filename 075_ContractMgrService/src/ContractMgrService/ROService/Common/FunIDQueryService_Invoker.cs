/*
 * Turns incoming remote calls for the query service into calls on an IFunIDQueryService
 * implementation and writes the outcome back. Each static Invoke_ method follows the same
 * sequence: read the named request parameters from the message, cast the service instance and call
 * the method of the same name, then reuse that message as the response, writing a boolean Result
 * followed by every out value, finalizing it and reporting default response options. The activator
 * supplies the instance by constructing a new FunIDQueryService whenever one is requested.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// Parameters and results are matched by name and wire type (Int32, AnsiString, Boolean), so
    /// the names written here must stay identical to the ones clients send and expect.
    /// </summary>
    [RemObjects.SDK.Server.Invoker()]
    public class FunIDQueryService_Invoker : RemObjects.SDK.Server.Invoker
    {
        /// <summary>
        /// Reads one integer, calls GetTableSchemaXml, and answers with Result, dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetTableSchemaXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string errMsg;
            // The cast throws InvalidCastException if the activated instance does not implement
            // IFunIDQueryService; any exception from the service call escapes before a response is
            // started, leaving its handling to whatever calls this invoker.
            bool result = ((IFunIDQueryService)__Instance).GetTableSchemaXml(funId, out dataXml, out errMsg);
            // Every request parameter must be read before this line, because the same message
            // object is turned from request into response here; the service and operation names
            // label the reply.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetTableSchemaXml");
            // Result is always written first, then the out values in the order the operation
            // declares them.
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // Every invoker in this class reports roDefault, the standard response option.
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same pattern as GetTableSchemaXml, but the integer is read under the name "funcode", so
        /// clients must send it under that exact name rather than "funId".
        /// </summary>
        public static void Invoke_GetExcelTempleXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funcode = __Message.ReadInt32("funcode");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetExcelTempleXml(funcode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetExcelTempleXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetTableDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            // The record key travels as an ANSI string, so a numeric key reaches the service in
            // text form.
            string keyValue = __Message.ReadAnsiString("keyValue");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetTableDataXml(funId, keyValue, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetTableDataXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads one integer and returns the view schema XML with the usual Result, dataXml and
        /// errMsg trio.
        /// </summary>
        public static void Invoke_GetViewSchemaXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetViewSchemaXml(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetViewSchemaXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes the same funId and text keyValue pair as GetTableDataXml, but calls the view
        /// variant.
        /// </summary>
        public static void Invoke_GetViewDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetViewDataXml(funId, keyValue, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetViewDataXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Needs only the function ID; the reply has the same three fields as the other XML
        /// queries.
        /// </summary>
        public static void Invoke_GetKeyDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetKeyDataXml(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetKeyDataXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// This operation and the two after it take one URL string and have no out parameters, so
        /// their reply carries only the boolean Result.
        /// </summary>
        public static void Invoke_SavePageUrl(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string sUrl = __Message.ReadAnsiString("sUrl");
            bool result = ((IFunIDQueryService)__Instance).SavePageUrl(sUrl);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "SavePageUrl");
            __Message.WriteBoolean("Result", result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeletePageUrl(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string sUrl = __Message.ReadAnsiString("sUrl");
            bool result = ((IFunIDQueryService)__Instance).DeletePageUrl(sUrl);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "DeletePageUrl");
            __Message.WriteBoolean("Result", result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetPageUrl(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string sUrl = __Message.ReadAnsiString("sUrl");
            bool result = ((IFunIDQueryService)__Instance).GetPageUrl(sUrl);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetPageUrl");
            __Message.WriteBoolean("Result", result);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Unlike the other operations, the input names a table and key field instead of a function
        /// ID, and the generated identifier comes back under "autoID".
        /// </summary>
        public static void Invoke_CreateAutoID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string tableName = __Message.ReadAnsiString("tableName");
            string keyFieldName = __Message.ReadAnsiString("keyFieldName");
            string autoID;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).CreateAutoID(tableName, keyFieldName, out autoID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "CreateAutoID");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("autoID", autoID);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetSchemaXmlAndViewName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string viewName;
            string errMsg;
            // Three out values come back; they are written in the order dataXml, viewName, errMsg.
            bool result = ((IFunIDQueryService)__Instance).GetSchemaXmlAndViewName(funId, out dataXml, out viewName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetSchemaXmlAndViewName");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("viewName", viewName);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads three inputs, funId, fieldName and fieldValue, letting the service filter on a
        /// field the caller chooses.
        /// </summary>
        public static void Invoke_GetTableData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string fieldName = __Message.ReadAnsiString("fieldName");
            string fieldValue = __Message.ReadAnsiString("fieldValue");
            string dataXml;
            string errMsg;
            bool result = ((IFunIDQueryService)__Instance).GetTableData(funId, fieldName, fieldValue, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunIDQueryService", "FunIDQueryService", "GetTableData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// Marks the activator that supplies service instances for this invoker.
    /// </summary>
    [RemObjects.SDK.Activator()]
    public class FunIDQueryService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public override IROService CreateInstance()
        {
            // The activator holds no state of its own; each call constructs a new
            // FunIDQueryService.
            return new FunIDQueryService();
        }
    }
}
