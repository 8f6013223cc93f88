/*
 * Connects RemObjects SDK request messages to the IDataVindicateSaverService methods and builds
 * their replies. Each static Invoke_ method reads its arguments from the incoming message by field
 * name and casts the service instance to IDataVindicateSaverService. It calls the matching method,
 * then reuses the same message object as the response. It initializes that response with the
 * service and operation name, writes the boolean under "Result", any extra outputs and errMsg
 * last, finalizes it and sets default response options. Methods that read variant or enum values
 * register them with an ObjectDisposer that is disposed in a finally block, and the activator
 * builds a new DataVindicateSaverService on each CreateInstance call.
 */
namespace ContractMgrService.ROService
{
    /// <summary>
    /// Holds one static dispatch method per service operation and keeps no fields, so all per-call
    /// data lives in the message and the service instance passed in.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute]
    public class DataVindicateSaverService_Invoker : RemObjects.SDK.Server.Invoker {
        public DataVindicateSaverService_Invoker() : base() {
        }

        /// <summary>
        /// Reads the single code field, calls ModifySettleFlag and replies with Result and errMsg.
        /// If the service call throws, no response fields are written here and the exception leaves
        /// this method.
        /// </summary>
        public static void Invoke_ModifySettleFlag(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // Every request field is read before InitializeResponseMessage, because that call
            // turns the same message object into the reply.
            string code = __Message.ReadAnsiString("code");
            bool result;
            string errMsg;
            // The cast throws InvalidCastException if the instance does not implement
            // IDataVindicateSaverService, before any reply is started.
            result = ((IDataVindicateSaverService)__Instance).ModifySettleFlag(code, out errMsg);
            // The last argument repeats the operation name, so the reply is tagged with the call
            // it answers.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "ModifySettleFlag");
            // Fields are written as Result, then any extra outputs, then errMsg, the layout every
            // method in this class follows.
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // roDefault is the only response option any method in this class sets.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same shape as Invoke_ModifySettleFlag, with formGUID as the one input; the reply is
        /// tagged ModfyPageVisitData, spelled as the interface method is.
        /// </summary>
        public static void Invoke_ModfyPageVisitData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string formGUID = __Message.ReadAnsiString("formGUID");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).ModfyPageVisitData(formGUID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "ModfyPageVisitData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Forwards contractID and returns the boolean outcome along with whatever errMsg the
        /// service assigned, which is written even when Result is true.
        /// </summary>
        public static void Invoke_AddExcMoneyToContractMoney(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string contractID = __Message.ReadAnsiString("contractID");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).AddExcMoneyToContractMoney(contractID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "AddExcMoneyToContractMoney");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads seven inputs in this exact sequence and returns three outputs. The variant key and
        /// the enum are the only values that go through the disposer, which is sized 2 to match
        /// those two Add calls.
        /// </summary>
        public static void Invoke_UpdateDataAccordToXMLAndSaveHistoryData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // Created before the try so the finally can always reach it. Its Dispose runs whether
            // the reads, the service call or the reply writing throws.
            RemObjects.SDK.ObjectDisposer objectDisposer = new RemObjects.SDK.ObjectDisposer(2);
            try {
                string language = __Message.ReadAnsiString("language");
                string userID = __Message.ReadAnsiString("userID");
                // The wire key is EMGNID while the local is emgnId; the client's field has to
                // match the key string, not the variable name.
                int emgnId = __Message.ReadInt32("EMGNID");
                // ReadVariant returns an object whose runtime type depends on what the client
                // sent, so the service receives the key untyped.
                object keyFieldValue = __Message.ReadVariant("keyFieldValue");
                string mainTableXml = __Message.ReadAnsiString("mainTableXml");
                string detailTableXml = __Message.ReadAnsiString("detailTableXml");
                // The enum goes through the generic Read with its type and the default streaming
                // format, rather than a typed helper like ReadInt32.
                EMDependDataBaseOperType operType = (EMDependDataBaseOperType)__Message.Read("operType", typeof(EMDependDataBaseOperType), RemObjects.SDK.StreamingFormat.Default);
                // Both registrations happen only after all seven reads succeed. If an earlier read
                // throws, the disposer is still disposed but holds nothing.
                objectDisposer.Add(keyFieldValue);
                objectDisposer.Add(operType);
                bool result;
                // outKeyFieldValue comes back as a string even though the incoming key was a
                // variant.
                string outKeyFieldValue, errMsg;
                // Because disposal sits in the finally, the registered key and enum stay alive
                // through this call and the whole reply, and are released only after
                // FinalizeMessage.
                result = ((IDataVindicateSaverService)__Instance).UpdateDataAccordToXMLAndSaveHistoryData(language, userID, emgnId, keyFieldValue, mainTableXml, detailTableXml, operType, out outKeyFieldValue, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "UpdateDataAccordToXMLAndSaveHistoryData");
                __Message.WriteBoolean("Result", result);
                // Written between Result and errMsg under the name outKeyFieldValue, which is the
                // name the client reads it by.
                __Message.WriteAnsiString("outKeyFieldValue", outKeyFieldValue);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            } finally {
                objectDisposer.Dispose();
            }
        }

        /// <summary>
        /// Reads funId and the variant keyFieldVal. The disposer holds only that one variant, hence
        /// capacity 1.
        /// </summary>
        public static void Invoke_RefreshExpandData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            // As in the XML update path, disposal happens in finally after FinalizeMessage, so the
            // variant stays usable for the whole service call.
            RemObjects.SDK.ObjectDisposer objectDisposer = new RemObjects.SDK.ObjectDisposer(1);
            try {
                int funId = __Message.ReadInt32("funId");
                object keyFieldVal = __Message.ReadVariant("keyFieldVal");
                objectDisposer.Add(keyFieldVal);
                bool result;
                string errMsg;
                result = ((IDataVindicateSaverService)__Instance).RefreshExpandData(funId, keyFieldVal, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "RefreshExpandData");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            } finally {
                objectDisposer.Dispose();
            }
        }

        /// <summary>
        /// Reads funId, userID, formName and dataXml, passes them through unchanged and replies
        /// with Result and errMsg.
        /// </summary>
        public static void Invoke_SaveDefaultValue(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userID = __Message.ReadAnsiString("userID");
            string formName = __Message.ReadAnsiString("formName");
            string dataXml = __Message.ReadAnsiString("dataXml");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).SaveDefaultValue(funId, userID, formName, dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "SaveDefaultValue");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes the same inputs as Invoke_SaveDefaultValue, but the XML is read under the key
        /// dataxml instead of dataXml, so the two requests do not share that field name.
        /// </summary>
        public static void Invoke_UpdateDefaultValue(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userID = __Message.ReadAnsiString("userID");
            string formName = __Message.ReadAnsiString("formName");
            string dataxml = __Message.ReadAnsiString("dataxml");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).UpdateDefaultValue(funId, userID, formName, dataxml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "UpdateDefaultValue");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Takes only funId and userID, with no form name or XML, and replies with Result and
        /// errMsg.
        /// </summary>
        public static void Invoke_DelDefaultValue(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string userID = __Message.ReadAnsiString("userID");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).DelDefaultValue(funId, userID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "DelDefaultValue");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// keyFieldVal is read here as an ANSI string, unlike the variant read in
        /// Invoke_RefreshExpandData, so callers of these two operations encode the key differently.
        /// </summary>
        public static void Invoke_AddToContractMoney(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string language = __Message.ReadAnsiString("language");
            string keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
            string contractId = __Message.ReadAnsiString("contractId");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).AddToContractMoney(funId, language, keyFieldVal, contractId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "AddToContractMoney");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Adds a money value to the inputs of Invoke_AddToContractMoney. It is read as a double,
        /// so the amount travels as binary floating point; for example, 0.1 cannot be held exactly.
        /// </summary>
        public static void Invoke_ModifyContractMoney(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string language = __Message.ReadAnsiString("language");
            string keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
            string contractId = __Message.ReadAnsiString("contractId");
            double money = __Message.ReadDouble("money");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).ModifyContractMoney(funId, language, keyFieldVal, contractId, money, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "ModifyContractMoney");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads draftcode, userCode and the variant under the key FieldValue. Only that variant is
        /// given to the one-slot disposer, which is released in finally after the reply is
        /// finalized.
        /// </summary>
        public static void Invoke_SavePDF(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            RemObjects.SDK.ObjectDisposer objectDisposer = new RemObjects.SDK.ObjectDisposer(1);
            try {
                string draftcode = __Message.ReadAnsiString("draftcode");
                string userCode = __Message.ReadAnsiString("userCode");
                object fieldValue = __Message.ReadVariant("FieldValue");
                objectDisposer.Add(fieldValue);
                bool result;
                string errMsg;
                result = ((IDataVindicateSaverService)__Instance).SavePDF(draftcode, userCode, fieldValue, out errMsg);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "SavePDF");
                __Message.WriteBoolean("Result", result);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            } finally {
                objectDisposer.Dispose();
            }
        }

        /// <summary>
        /// funId arrives as an ANSI string here, while the other operations read it with ReadInt32.
        /// The sourceId local is read under the key SourceId.
        /// </summary>
        public static void Invoke_CheckData_Approve(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string funId = __Message.ReadAnsiString("funId");
            string sourceId = __Message.ReadAnsiString("SourceId");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).CheckData_Approve(funId, sourceId, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "CheckData_Approve");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Both the contract id and the return date travel as strings, so any date parsing is left
        /// to the service method.
        /// </summary>
        public static void Invoke_UpdateContractReturnDate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string contractId = __Message.ReadAnsiString("contractId");
            string returnDate = __Message.ReadAnsiString("returnDate");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).UpdateContractReturnDate(contractId, returnDate, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "UpdateContractReturnDate");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Same two-string shape as Invoke_UpdateContractReturnDate, keyed by keyVal instead of
        /// contractId.
        /// </summary>
        public static void Invoke_UpdateYongYinDate(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            string keyVal = __Message.ReadAnsiString("keyVal");
            string returnDate = __Message.ReadAnsiString("returnDate");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).UpdateYongYinDate(keyVal, returnDate, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "UpdateYongYinDate");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Returns two data strings besides Result and errMsg; both the key and the local are
        /// spelled langage. For example, a call with funId 5 produces a reply whose fields appear
        /// in the order Result, suzerainRelationData, dispRelationData, errMsg.
        /// </summary>
        public static void Invoke_GetRelationDetailTabConfigData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string langage = __Message.ReadAnsiString("langage");
            bool result;
            string suzerainRelationData, dispRelationData, errMsg;
            result = ((IDataVindicateSaverService)__Instance).GetRelationDetailTabConfigData(funId, langage, out suzerainRelationData, out dispRelationData, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "GetRelationDetailTabConfigData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("suzerainRelationData", suzerainRelationData);
            __Message.WriteAnsiString("dispRelationData", dispRelationData);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads the main and related function ids and replies with one XML string. The second key
        /// is RelationFunId with a capital R, while Invoke_GetSuzerainRelationConfig reads
        /// relationFunId.
        /// </summary>
        public static void Invoke_GetDispRelationConfigData(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int mainFunId = __Message.ReadInt32("MainFunId");
            int relationFunId = __Message.ReadInt32("RelationFunId");
            bool result;
            string dataXml, errMsg;
            result = ((IDataVindicateSaverService)__Instance).GetDispRelationConfigData(mainFunId, relationFunId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "GetDispRelationConfigData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Mirrors Invoke_GetDispRelationConfigData in inputs and outputs, but calls
        /// GetSuzerainRelationConfig and reads its second id under relationFunId.
        /// </summary>
        public static void Invoke_GetSuzerainRelationConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int mainFunId = __Message.ReadInt32("MainFunId");
            int relationFunId = __Message.ReadInt32("relationFunId");
            bool result;
            string dataXml, errMsg;
            result = ((IDataVindicateSaverService)__Instance).GetSuzerainRelationConfig(mainFunId, relationFunId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "GetSuzerainRelationConfig");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Reads funId, keyFieldVal and userID in that order and replies with Result and errMsg
        /// only.
        /// </summary>
        public static void Invoke_ExecCalclateFieldConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
            int funId = __Message.ReadInt32("funId");
            string keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
            string userID = __Message.ReadAnsiString("userID");
            bool result;
            string errMsg;
            result = ((IDataVindicateSaverService)__Instance).ExecCalclateFieldConfig(funId, keyFieldVal, userID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateSaverService", "DataVindicateSaverService", "ExecCalclateFieldConfig");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// Marked with the RemObjects SDK activator attribute. CreateInstance builds a new
    /// DataVindicateSaverService each time it is called, and the invokers cast that object to
    /// IDataVindicateSaverService, so the class has to implement that interface for those casts to
    /// succeed.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute]
    public class DataVindicateSaverService_Activator : RemObjects.SDK.Server.ServiceActivator {
        public DataVindicateSaverService_Activator() : base() {
        }

        public override RemObjects.SDK.IROService CreateInstance() {
            return new DataVindicateSaverService();
        }
    }
}
