/*
 * Server-side dispatch glue for BasicDataService under the RemObjects SDK. Each static Invoke_
 * method reads the request parameters from the incoming message by name, casts the service
 * instance to IBasicDataService and calls the matching method. It then reuses the same message
 * object as the response: it initialises it, writes Result followed by any out values, and
 * finalises it. BasicDataService_Activator supplies the instance, creating a new BasicDataService
 * in each CreateInstance call. The parameter names read here must match those the client writes,
 * and the response names must match what the client reads.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools {
    /// <summary>
    /// The attribute tags this type as an invoker for the RemObjects server. Its static methods
    /// take the service instance, the message and the channel info, and report response options
    /// through an out parameter.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute]
    public class BasicDataService_Invoker : RemObjects.SDK.Server.Invoker {

        public BasicDataService_Invoker() {
        }

        public static void Invoke_GetDataBaseList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            // Every string parameter travels as an ANSI string and is read by its parameter name,
            // so the name here must equal the one the client writes.
            string strLanguage = __Message.ReadAnsiString("strLanguage");
            string strDataXml;
            string strErrMessage;
            // The cast holds because the activator creates BasicDataService, which implements
            // IBasicDataService; the service fills the out values before the message is turned
            // into a response.
            bool result = ((IBasicDataService)__Instance).GetDataBaseList(strLanguage, out strDataXml, out strErrMessage);
            // All input must be read before InitializeResponseMessage, because the same __Message
            // is then reused to carry the reply.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "GetDataBaseList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("strDataXml", strDataXml);
            __Message.WriteAnsiString("strErrMessage", strErrMessage);
            __Message.FinalizeMessage();
            // Default response options are reported for every call in this invoker.
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetBaseControlDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string strTable = __Message.ReadAnsiString("strTable");
            string strControlXml;
            string strErrMessage;
            // GetBaseControlDataXml is public on the service, and this call reaches it through the
            // interface like the others.
            bool result = ((IBasicDataService)__Instance).GetBaseControlDataXml(strTable, out strControlXml, out strErrMessage);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "GetBaseControlDataXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("strControlXml", strControlXml);
            __Message.WriteAnsiString("strErrMessage", strErrMessage);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetBaseDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string strTable = __Message.ReadAnsiString("strTable");
            string strDataXml;
            string strErrMessage;
            bool result = ((IBasicDataService)__Instance).GetBaseDataXml(strTable, out strDataXml, out strErrMessage);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "GetBaseDataXml");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("strDataXml", strDataXml);
            __Message.WriteAnsiString("strErrMessage", strErrMessage);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_UnCheckedData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string strTableName = __Message.ReadAnsiString("strTableName");
            string strKeyField = __Message.ReadAnsiString("strKeyField");
            string strKeyFieldVal = __Message.ReadAnsiString("strKeyFieldVal");
            string strErrMessage;
            // Calls that return no data write only Result and the error string.
            bool result = ((IBasicDataService)__Instance).UnCheckedData(strTableName, strKeyField, strKeyFieldVal, out strErrMessage);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "UnCheckedData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("strErrMessage", strErrMessage);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetBaseDataContent(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string tableName = __Message.ReadAnsiString("tableName");
            string keyField = __Message.ReadAnsiString("keyField");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string outXml;
            string errMsg;
            bool result = ((IBasicDataService)__Instance).GetBaseDataContent(tableName, keyField, keyValue, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "GetBaseDataContent");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_AddSpecialBaseData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string tableName = __Message.ReadAnsiString("tableName");
            // specialDataXml arrives as plain text and is parsed only inside the service method,
            // so a malformed value still produces a normal response with Result false.
            string specialDataXml = __Message.ReadAnsiString("specialDataXml");
            string errMsg;
            // The service reports its own problems through Result and errMsg, so only exceptions
            // thrown outside its try, or by the message itself, leave this method before a
            // response is written.
            bool result = ((IBasicDataService)__Instance).AddSpecialBaseData(tableName, specialDataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "AddSpecialBaseData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_UpdateSpecialBaseData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string tableName = __Message.ReadAnsiString("tableName");
            string keyFieldName = __Message.ReadAnsiString("keyFieldName");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string specialDataXml = __Message.ReadAnsiString("specialDataXml");
            string errMsg;
            bool result = ((IBasicDataService)__Instance).UpdateSpecialBaseData(tableName, keyFieldName, keyValue, specialDataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "UpdateSpecialBaseData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        /// <summary>
        /// Delete takes the same table, key field and key value as update, without the XML.
        /// </summary>
        public static void Invoke_DelSpecialBaseData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string tableName = __Message.ReadAnsiString("tableName");
            string keyFieldName = __Message.ReadAnsiString("keyFieldName");
            string keyValue = __Message.ReadAnsiString("keyValue");
            string errMsg;
            bool result = ((IBasicDataService)__Instance).DelSpecialBaseData(tableName, keyFieldName, keyValue, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "DelSpecialBaseData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_SaveFormBaseDataInputUIControl(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            // Tabname keeps this exact spelling because the message field name must match the one
            // the client writes.
            string Tabname = __Message.ReadAnsiString("Tabname");
            string dataXml = __Message.ReadAnsiString("dataXml");
            string errMsg;
            bool result = ((IBasicDataService)__Instance).SaveFormBaseDataInputUIControl(Tabname, dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BasicDataService", "BasicDataService", "SaveFormBaseDataInputUIControl");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// The ActivatorAttribute marks this class as the source of BasicDataService instances for the
    /// server.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute]
    public class BasicDataService_Activator : RemObjects.SDK.Server.ServiceActivator {

        public BasicDataService_Activator() {
        }

        /// <summary>
        /// A fresh BasicDataService is returned on each call, so no field state carries over
        /// between the instances created here.
        /// </summary>
        public override IROService CreateInstance() {
            return new BasicDataService();
        }
    }
}
