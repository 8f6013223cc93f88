/*
 * Client-side proxy and factory for a remote service reached through the RemObjects SDK. Each
 * public method turns a local call into one request message, sends it over a client channel and
 * returns the server's reply. Every method runs the same fixed sequence on the single message
 * object held by the base Proxy: initialize the request with the service, active interface and
 * method names, write the inputs by name, finalize, dispatch, read "Result" and then each out
 * parameter, and clear. Because that message is shared, one call has to finish reading and
 * clearing before the next call on the same proxy starts. The factory class hands out proxies
 * typed as the service interface.
 */
namespace ContractMgrService.ROService
{
    using RemObjects.SDK;

    /// <summary>
    /// Declares no fields of its own; all state lives in the message and channel kept by the base
    /// Proxy. Each method's reply supplies a bool "Result", which is returned, and an errMsg
    /// string, which is handed back through the out parameter.
    /// </summary>
    public class DataVindicateSaverService_Proxy : Proxy, IDataVindicateSaverService, IROService
    {
        /// <summary>
        /// Binds the proxy to a caller-supplied message format and channel, and every call made
        /// through this proxy reuses that same message instance.
        /// </summary>
        public DataVindicateSaverService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// Same as above, but aOverrideInterfaceName goes to the base so the interface name sent in
        /// each request can differ from the one returned by __GetInterfaceName.
        /// </summary>
        public DataVindicateSaverService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and channel from an existing remote-service object instead of separate
        /// arguments.
        /// </summary>
        public DataVindicateSaverService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        /// <summary>
        /// Remote-service form combined with an interface-name override.
        /// </summary>
        public DataVindicateSaverService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default interface name. Each request names the service with this same literal, while its
        /// interface argument comes from __GetActiveInterfaceName, which is where a constructor
        /// override can take effect.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "DataVindicateSaverService";
        }

        /// <summary>
        /// Pattern repeated by every method below. InitializeRequestMessage prepares the shared
        /// message for this method name. The Write calls add parameters under keys that must match
        /// the server's declared parameter names exactly. FinalizeMessage closes the request, and
        /// Dispatch sends it and leaves the reply in the same message object.
        /// </summary>
        public virtual bool AddExcMoneyToContractMoney(string contractID, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "AddExcMoneyToContractMoney");
            base.__Message.WriteAnsiString("contractID", contractID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            // Reads run against the reply after Dispatch: "Result" first, then the out parameters,
            // each fetched by name.
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            // Clear empties the shared message so the next call starts fresh. If Dispatch or a
            // read throws, this line is not reached and the exception goes to the caller.
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// funId travels as a 32-bit integer and the three text inputs as ANSI strings, written in
        /// the order shown.
        /// </summary>
        public virtual bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "AddToContractMoney");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("language", language);
            base.__Message.WriteAnsiString("keyFieldVal", keyFieldVal);
            base.__Message.WriteAnsiString("contractId", contractId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Unlike most methods here, funId is sent with WriteAnsiString rather than WriteInt32, so
        /// the server's declaration for this method must accept it as a string.
        /// </summary>
        public virtual bool CheckData_Approve(string funId, string SourceId, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "CheckData_Approve");
            base.__Message.WriteAnsiString("funId", funId);
            base.__Message.WriteAnsiString("SourceId", SourceId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Two inputs, funId as Int32 and userID as an ANSI string; only the result and errMsg come
        /// back.
        /// </summary>
        public virtual bool DelDefaultValue(int funId, string userID, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "DelDefaultValue");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Sends one integer and two strings; the reply carries no data beyond the result and
        /// errMsg.
        /// </summary>
        public virtual bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ExecCalclateFieldConfig");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("keyFieldVal", keyFieldVal);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Besides the result, two outputs come back. dataXml is read before errMsg, both as ANSI
        /// strings, and the caller receives the text exactly as the server returned it.
        /// </summary>
        public virtual bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetDispRelationConfigData");
            base.__Message.WriteInt32("MainFunId", MainFunId);
            base.__Message.WriteInt32("RelationFunId", RelationFunId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Reads three strings after Result. The request key is written as "langage" and must stay
        /// identical to the server's parameter name for the value to arrive.
        /// </summary>
        public virtual bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetRelationDetailTabConfigData");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("langage", langage);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            suzerainRelationData = base.__Message.ReadAnsiString("suzerainRelationData");
            dispRelationData = base.__Message.ReadAnsiString("dispRelationData");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Same shape as GetDispRelationConfigData, but the second key is "relationFunId" with a
        /// lowercase r, and that spelling is what the server must declare.
        /// </summary>
        public virtual bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetSuzerainRelationConfig");
            base.__Message.WriteInt32("MainFunId", MainFunId);
            base.__Message.WriteInt32("relationFunId", relationFunId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// The method name string sent on the wire is "ModfyPageVisitData" and must match the
        /// server's method name character for character.
        /// </summary>
        public virtual bool ModfyPageVisitData(string formGUID, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModfyPageVisitData");
            base.__Message.WriteAnsiString("formGUID", formGUID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// money goes as a double, so the amount travels as a binary floating-point value; for
        /// example, 1234.5 is carried exactly, but 0.1 is not.
        /// </summary>
        public virtual bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModifyContractMoney");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("language", language);
            base.__Message.WriteAnsiString("keyFieldVal", keyFieldVal);
            base.__Message.WriteAnsiString("contractId", contractId);
            base.__Message.WriteDouble("money", money);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Single string input; only the result and errMsg come back.
        /// </summary>
        public virtual bool ModifySettleFlag(string code, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModifySettleFlag");
            base.__Message.WriteAnsiString("code", code);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// keyFieldVal is written with WriteVariant, so the caller may pass a key of any type the
        /// SDK's variant streaming accepts instead of a fixed type.
        /// </summary>
        public virtual bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "RefreshExpandData");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteVariant("keyFieldVal", keyFieldVal);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        public virtual bool SaveDefaultValue(int funId, string userID, string formName, string dataXml, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "SaveDefaultValue");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("formName", formName);
            // This key is "dataXml", while UpdateDefaultValue sends the same value under
            // "dataxml"; each must match its own server method's parameter name.
            base.__Message.WriteAnsiString("dataXml", dataXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// FieldValue travels as a variant, and draftcode and userCode as ANSI strings.
        /// </summary>
        public virtual bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "SavePDF");
            base.__Message.WriteAnsiString("draftcode", draftcode);
            base.__Message.WriteAnsiString("userCode", userCode);
            base.__Message.WriteVariant("FieldValue", FieldValue);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// returnDate is passed as a string with no conversion here, so its format is whatever the
        /// server parses.
        /// </summary>
        public virtual bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateContractReturnDate");
            base.__Message.WriteAnsiString("contractId", contractId);
            base.__Message.WriteAnsiString("returnDate", returnDate);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Seven inputs, including a variant key and two XML strings, and two outputs besides the
        /// result.
        /// </summary>
        public virtual bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, int EMGNID, object keyFieldValue, string mainTableXml, string detailTableXml, EMDependDataBaseOperType operType, out string outKeyFieldValue, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateDataAccordToXMLAndSaveHistoryData");
            base.__Message.WriteAnsiString("language", language);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteInt32("EMGNID", EMGNID);
            base.__Message.WriteVariant("keyFieldValue", keyFieldValue);
            base.__Message.WriteAnsiString("mainTableXml", mainTableXml);
            base.__Message.WriteAnsiString("detailTableXml", detailTableXml);
            // The enum goes through the generic Write with its type and the default streaming
            // format, and the type argument tells the message how to encode it.
            base.__Message.Write("operType", operType, typeof(EMDependDataBaseOperType), StreamingFormat.Default);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            // outKeyFieldValue comes back as a string even though keyFieldValue was sent as a
            // variant, so a numeric key returns in text form.
            outKeyFieldValue = base.__Message.ReadAnsiString("outKeyFieldValue");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        public virtual bool UpdateDefaultValue(int funId, string userID, string formName, string dataxml, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateDefaultValue");
            base.__Message.WriteInt32("funId", funId);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("formName", formName);
            // Lowercase "dataxml" key, differing from SaveDefaultValue's "dataXml".
            base.__Message.WriteAnsiString("dataxml", dataxml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }

        /// <summary>
        /// Two string inputs, with returnDate passed through unparsed like in
        /// UpdateContractReturnDate.
        /// </summary>
        public virtual bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg)
        {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateYongYinDate");
            base.__Message.WriteAnsiString("keyVal", keyVal);
            base.__Message.WriteAnsiString("returnDate", returnDate);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool flag = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return flag;
        }
    }
}

namespace ContractMgrService.ROService
{
    using RemObjects.SDK;

    /// <summary>
    /// Factory that returns new proxies typed as the service interface, so callers depend only on
    /// IDataVindicateSaverService.
    /// </summary>
    public class CoDataVindicateSaverService
    {
        /// <summary>
        /// Each call builds a new proxy. Two proxies created over the same aMessage instance would
        /// share that message, so calls through them must not overlap.
        /// </summary>
        public static IDataVindicateSaverService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new DataVindicateSaverService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Overload that draws message and channel from an existing remote service.
        /// </summary>
        public static IDataVindicateSaverService Create(IRemoteService aRemoteService)
        {
            return new DataVindicateSaverService_Proxy(aRemoteService);
        }

        /// <summary>
        /// Does nothing; all of the class's behavior is in the static Create methods.
        /// </summary>
        public CoDataVindicateSaverService()
        {
        }
    }
}
