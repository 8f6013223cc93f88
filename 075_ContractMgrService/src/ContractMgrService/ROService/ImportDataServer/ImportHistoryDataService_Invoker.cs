/*
 * Turns incoming RemObjects SDK request messages for the import-history service into calls on
 * IImportHistoryDataService and writes the results back. Each static Invoke_ method reads its
 * inputs from the message by name, casts the service instance to the interface and calls the
 * matching method. It then reuses the same message object as the response:
 * InitializeResponseMessage, then Result, then each out string, then FinalizeMessage. The
 * activator class creates the service object that these methods receive as __Instance.
 */
using System;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.ImportDataServer
{
    [RemObjects.SDK.Server.Invoker()]
    public class ImportHistoryDataService_Invoker : global::RemObjects.SDK.Server.Invoker
    {
        public ImportHistoryDataService_Invoker()
            : base()
        {
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch all the exceptions here")]
        public static void Invoke_GetDataItem(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // All inputs are read before InitializeResponseMessage is called, because that call
            // readies this same message object for writing the reply.
            global::System.Int32 funId = @__Message.ReadInt32("funId");
            global::System.String language = @__Message.ReadAnsiString("language");
            global::System.String userID = @__Message.ReadAnsiString("userID");
            global::System.Boolean __call_result;
            global::System.String dataXml;
            global::System.String errMsg;
            // The cast throws InvalidCastException if __Instance does not implement
            // IImportHistoryDataService. Nothing is written to the response until the call
            // returns, so an exception here leaves no reply written by this method.
            __call_result = ((IImportHistoryDataService)__Instance).GetDataItem(funId, language, userID, out dataXml, out errMsg);
            @__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportHistoryDataService", "ImportHistoryDataService", "GetDataItem");
            // Result is written first, followed by the out parameters in their declared order, so
            // the reply carries Result, dataXml and errMsg in that order.
            @__Message.WriteBoolean("Result", __call_result);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch all the exceptions here")]
        public static void Invoke_GetImportData(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The disposer holds the one complex parameter, getDataType, and disposes it when the
            // using block ends, whether the call succeeds or throws.
            using (var __Disposer = new RemObjects.SDK.ObjectDisposer(1))
            {
                global::System.Int32 sourceMasterTableGNID = @__Message.ReadInt32("sourceMasterTableGNID");
                global::System.String sourceTableKeyFieldValue = @__Message.ReadAnsiString("sourceTableKeyFieldValue");
                global::System.Int32 destTableGNID = @__Message.ReadInt32("destTableGNID");
                // getDataType is not a primitive, so it is read with the general Read call, given
                // its type and the default streaming format, and then cast.
                ContractMgrService.ROService.ImportDataServer.GetDataType getDataType = (ContractMgrService.ROService.ImportDataServer.GetDataType)@__Message.Read("getDataType", typeof(ContractMgrService.ROService.ImportDataServer.GetDataType), global::RemObjects.SDK.StreamingFormat.Default);
                // getDataType is registered right after it is read, so disposal still covers it if
                // a later read or the service call fails.
                __Disposer.Add(getDataType);
                global::System.Boolean isValidateData = @__Message.ReadBoolean("isValidateData");
                global::System.Boolean __call_result;
                global::System.String masterTableMapFieldData;
                global::System.String detailTableMapFieldData;
                global::System.String errMsg;
                // Five inputs go in and three out strings come back; both map-field strings are
                // written as ANSI strings after Result, followed by errMsg.
                __call_result = ((IImportHistoryDataService)__Instance).GetImportData(sourceMasterTableGNID, sourceTableKeyFieldValue, destTableGNID, getDataType, isValidateData, out masterTableMapFieldData, out detailTableMapFieldData, out errMsg);
                @__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportHistoryDataService", "ImportHistoryDataService", "GetImportData");
                @__Message.WriteBoolean("Result", __call_result);
                @__Message.WriteAnsiString("masterTableMapFieldData", masterTableMapFieldData);
                @__Message.WriteAnsiString("detailTableMapFieldData", detailTableMapFieldData);
                @__Message.WriteAnsiString("errMsg", errMsg);
                @__Message.FinalizeMessage();
                __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch all the exceptions here")]
        public static void Invoke_GetCiteBillInfo(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The two function numbers are read in this order before the response is started, as
            // in the other invokers.
            global::System.Int32 mainFunId = @__Message.ReadInt32("mainFunId");
            global::System.Int32 citeFunId = @__Message.ReadInt32("citeFunId");
            global::System.Boolean __call_result;
            global::System.String dataXml;
            global::System.String errMsg;
            __call_result = ((IImportHistoryDataService)__Instance).GetCiteBillInfo(mainFunId, citeFunId, out dataXml, out errMsg);
            @__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportHistoryDataService", "ImportHistoryDataService", "GetCiteBillInfo");
            @__Message.WriteBoolean("Result", __call_result);
            @__Message.WriteAnsiString("dataXml", dataXml);
            @__Message.WriteAnsiString("errMsg", errMsg);
            @__Message.FinalizeMessage();
            __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }

    [RemObjects.SDK.Activator()]
    public class ImportHistoryDataService_Activator : global::RemObjects.SDK.Server.ServiceActivator
    {
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch all the exceptions here")]
        public override global::RemObjects.SDK.IROService CreateInstance()
        {
            // Each CreateInstance call returns a new ImportHistoryDataService, so instances made
            // here share no state with one another.
            return new ContractMgrService.ROService.ImportDataServer.ImportHistoryDataService();
        }
    }
}
