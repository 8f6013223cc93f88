/*
 * Client-side proxy for the ImportHistoryDataService remote interface, built on RemObjects SDK,
 * plus a factory class that creates it. Every call method follows the same path through the
 * message held by the base Proxy: start a request naming the service and method, write the inputs,
 * finalize, dispatch over the client channel, read the boolean Result and then the out strings,
 * and clear the message. All calls on one proxy share that single message object, so they must not
 * overlap. Once the reply arrives, the out values are assigned from it whatever Result is.
 */
namespace ContractMgrService.ROService.ImportDataServer {
    using RemObjects.SDK;
    
    /// <summary>
    /// Implements IImportHistoryDataService and keeps no fields of its own; the message and channel
    /// it uses live in the base Proxy.
    /// </summary>
    public class ImportHistoryDataService_Proxy : RemObjects.SDK.Proxy, IImportHistoryDataService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// The constructors only forward to the base Proxy. They take either an explicit message
        /// and client channel or an IRemoteService, and two of them also pass on an
        /// aOverrideInterfaceName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportHistoryDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportHistoryDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportHistoryDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ImportHistoryDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "ImportHistoryDataService";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetDataItem(int funId, string language, string userID, out string dataXml, out string errMsg) {
            // Resets the shared message into a new GetDataItem request; the method name string
            // identifies the remote operation, so renaming the C# method must leave it unchanged.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetDataItem");
            base.__Message.WriteInt32("funId", funId);
            // Text inputs are written as ANSI strings, and the reply strings below are read back
            // the same way.
            base.__Message.WriteAnsiString("language", language);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            // Dispatch returns with the reply loaded into the same message; if it throws, the
            // reads and the Clear below do not run.
            base.__ClientChannel.Dispatch(base.__Message);
            // Keep this read order: Result first, then the out values in their declared order, as
            // the reply carries them.
            bool __result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            // Empties the message so the next call on this proxy starts from a clean state.
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetImportData(int sourceMasterTableGNID, string sourceTableKeyFieldValue, int destTableGNID, GetDataType getDataType, bool isValidateData, out string masterTableMapFieldData, out string detailTableMapFieldData, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetImportData");
            base.__Message.WriteInt32("sourceMasterTableGNID", sourceMasterTableGNID);
            base.__Message.WriteAnsiString("sourceTableKeyFieldValue", sourceTableKeyFieldValue);
            base.__Message.WriteInt32("destTableGNID", destTableGNID);
            // getDataType is an enum, so it goes through the general Write with its type and the
            // default streaming format rather than through a typed Write method.
            base.__Message.Write("getDataType", getDataType, typeof(GetDataType), RemObjects.SDK.StreamingFormat.Default);
            base.__Message.WriteBoolean("isValidateData", isValidateData);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __result = base.__Message.ReadBoolean("Result");
            masterTableMapFieldData = base.__Message.ReadAnsiString("masterTableMapFieldData");
            detailTableMapFieldData = base.__Message.ReadAnsiString("detailTableMapFieldData");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg) {
            // Only mainFunId and citeFunId are sent; unlike GetDataItem, this request carries no
            // language or userID.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "ImportHistoryDataService", this.__GetActiveInterfaceName(), "GetCiteBillInfo");
            base.__Message.WriteInt32("mainFunId", mainFunId);
            base.__Message.WriteInt32("citeFunId", citeFunId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __result = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __result;
        }
    }

    public class CoImportHistoryDataService {        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IImportHistoryDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            // Returns the proxy typed as the interface, so callers need only
            // IImportHistoryDataService; the override-name constructors cannot be reached through
            // this class.
            return new ImportHistoryDataService_Proxy(aMessage, aClientChannel);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IImportHistoryDataService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new ImportHistoryDataService_Proxy(aRemoteService);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoImportHistoryDataService() {
        }
    }
}
