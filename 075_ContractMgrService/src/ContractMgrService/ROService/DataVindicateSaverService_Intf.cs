/*
 * Client side of the remote DataVindicateSaverService built on RemObjects SDK. The interface lists
 * the remote operations, the factory class returns proxies typed as that interface, and the proxy
 * turns each call into one request message. Every proxy method follows the same order: initialize
 * the request on the client channel, write the inputs by name, finalize, dispatch and wait for the
 * reply, read "Result" and then each out value by name, and clear the message. Success or failure
 * reported by the service comes back as the bool with text in errMsg, while an exception from
 * Dispatch or a read reaches the caller directly. The names and order of the Write and Read calls
 * make up the request and reply layout, so they stay as they stand even where they differ in
 * spelling or case from the C# parameter.
 */
namespace ContractMgrService.ROService
{
  using RemObjects.SDK;

  /// <summary>
  /// As the proxy below implements it, each operation returns the reply's Result as the bool and
  /// the reply's errMsg as a string, with any further results as extra out strings.
  /// </summary>
  public interface IDataVindicateSaverService : RemObjects.SDK.IROService
  {
        bool ModifySettleFlag(string code, out string errMsg);

        bool ModfyPageVisitData(string formGUID, out string errMsg);

        bool AddExcMoneyToContractMoney(string contractID, out string errMsg);

        /// <summary>
        /// Widest operation: alongside the key value passed as object, it takes main and detail
        /// table XML and an operation type, and gives back a key value string in outKeyFieldValue.
        /// </summary>
        bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, int EMGNID, object keyFieldValue, string mainTableXml, string detailTableXml, EMDependDataBaseOperType operType, out string outKeyFieldValue, out string errMsg);

        bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg);

        bool SaveDefaultValue(int funId, string userID, string formName, string dataXml, out string errMsg);

        bool UpdateDefaultValue(int funId, string userID, string formName, string dataxml, out string errMsg);

        bool DelDefaultValue(int funId, string userID, out string errMsg);

        bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg);

        bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money, out string errMsg);

        bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg);

        bool CheckData_Approve(string funId, string SourceId, out string errMsg);

        bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg);

        bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg);

        bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg);

        bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg);

        bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg);

        bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg);
  }
  
  /// <summary>
  /// Both overloads build a DataVindicateSaverService_Proxy and return it as
  /// IDataVindicateSaverService, so callers depend only on the interface.
  /// </summary>
  public class CoDataVindicateSaverService
  {
        /// <summary>
        /// Builds a proxy over an explicit message object and client channel; the proxy's methods
        /// all fill and clear that same __Message.
        /// </summary>
        public static IDataVindicateSaverService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
          return new ContractMgrService.ROService.DataVindicateSaverService_Proxy(aMessage, aClientChannel);
        }
    
        /// <summary>
        /// Builds a proxy from an IRemoteService rather than from a separate message and channel.
        /// </summary>
        public static IDataVindicateSaverService Create(IRemoteService aRemoteService)
        {
          return new ContractMgrService.ROService.DataVindicateSaverService_Proxy(aRemoteService);
        }
  }
  
  /// <summary>
  /// Each method sends one request and only continues once Dispatch returns, then copies the reply
  /// values into the return value and out parameters.
  /// </summary>
  public class DataVindicateSaverService_Proxy : RemObjects.SDK.Proxy, ContractMgrService.ROService.IDataVindicateSaverService, RemObjects.SDK.IROService
  {
    public DataVindicateSaverService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
            base(aMessage, aClientChannel)
    {
        }
    
    /// <summary>
    /// Overload that passes aOverrideInterfaceName to the base class; the methods send
    /// __GetActiveInterfaceName() rather than the fixed name below as the interface argument.
    /// </summary>
    public DataVindicateSaverService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
            base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
        }

    public DataVindicateSaverService_Proxy(IRemoteService aRemoteService) : 
            base(aRemoteService)
    {
        }

    public DataVindicateSaverService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
            base(aRemoteService, aOverrideInterfaceName)
    {
        }
    
    /// <summary>
    /// Fixed interface name, the same text every method passes as the service name to
    /// InitializeRequestMessage.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "DataVindicateSaverService";
    }

        /// <summary>
        /// Sends one input, code, and reads back Result then errMsg.
        /// </summary>
        public virtual bool ModifySettleFlag(string code, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModifySettleFlag");
      // Strings go through WriteAnsiString, so text is sent as the AnsiString type rather than as
      // a wide string.
      __Message.WriteAnsiString("code", code);
      // Closes the request body; it follows the last write and comes before Dispatch in every
      // method.
      __Message.FinalizeMessage();
      // After Dispatch returns, the same message object holds the reply that the reads below
      // consume.
      __ClientChannel.Dispatch(__Message);
      // Result is read before errMsg; the reads follow the reply layout, so this order is the same
      // in every method.
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing after the reads empties the shared message so the next call on this proxy starts
      // from a blank request; there is no try block, so an exception from Dispatch or a read skips
      // this line.
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Same shape as ModifySettleFlag with formGUID as the only input; the operation name is
        /// sent spelled as ModfyPageVisitData.
        /// </summary>
        public virtual bool ModfyPageVisitData(string formGUID, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModfyPageVisitData");
      __Message.WriteAnsiString("formGUID", formGUID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Single-input call whose wire name is contractID, while other methods send contractId.
        /// </summary>
        public virtual bool AddExcMoneyToContractMoney(string contractID, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "AddExcMoneyToContractMoney");
      __Message.WriteAnsiString("contractID", contractID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Writes seven inputs in declaration order with mixed types: EMGNID as Int32,
        /// keyFieldValue as a variant so an object of any supported type can go out, and operType
        /// through the general Write.
        /// </summary>
        public virtual bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, int EMGNID, object keyFieldValue, string mainTableXml, string detailTableXml, EMDependDataBaseOperType operType, out string outKeyFieldValue, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateDataAccordToXMLAndSaveHistoryData");
      __Message.WriteAnsiString("language", language);
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteInt32("EMGNID", EMGNID);
      __Message.WriteVariant("keyFieldValue", keyFieldValue);
      __Message.WriteAnsiString("mainTableXml", mainTableXml);
      __Message.WriteAnsiString("detailTableXml", detailTableXml);
      // The enum has no dedicated writer, so Write is given the value, its type and
      // StreamingFormat.Default to serialize it.
      __Message.Write("operType", operType, typeof(EMDependDataBaseOperType), RemObjects.SDK.StreamingFormat.Default);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      // Two out values follow Result: outKeyFieldValue first, then errMsg, both read as ANSI
      // strings even though the key went out as a variant.
      outKeyFieldValue = __Message.ReadAnsiString("outKeyFieldValue");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// funId goes as Int32 and keyFieldVal as a variant, unlike AddToContractMoney where an
        /// input of the same name is an ANSI string.
        /// </summary>
        public virtual bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "RefreshExpandData");
      __Message.WriteInt32("funId", funId);
      __Message.WriteVariant("keyFieldVal", keyFieldVal);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// SaveDefaultValue and UpdateDefaultValue send the same four inputs; the only layout
        /// difference is the last name, dataXml here and dataxml there.
        /// </summary>
        public virtual bool SaveDefaultValue(int funId, string userID, string formName, string dataXml, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "SaveDefaultValue");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("formName", formName);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Sends its XML under the lowercase name dataxml, which is kept as part of the request
        /// layout.
        /// </summary>
        public virtual bool UpdateDefaultValue(int funId, string userID, string formName, string dataxml, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateDefaultValue");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("userID", userID);
      __Message.WriteAnsiString("formName", formName);
      __Message.WriteAnsiString("dataxml", dataxml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Sends only funId and userID; unlike the save and update calls, no formName or XML goes
        /// out.
        /// </summary>
        public virtual bool DelDefaultValue(int funId, string userID, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "DelDefaultValue");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Same inputs as ModifyContractMoney without the amount; keyFieldVal is an ANSI string
        /// here.
        /// </summary>
        public virtual bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "AddToContractMoney");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("language", language);
      __Message.WriteAnsiString("keyFieldVal", keyFieldVal);
      __Message.WriteAnsiString("contractId", contractId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// The amount is written with WriteDouble after the three strings, so it travels as a
        /// binary double, e.g. 1234.56 arrives as the nearest double value rather than an exact
        /// decimal.
        /// </summary>
        public virtual bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ModifyContractMoney");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("language", language);
      __Message.WriteAnsiString("keyFieldVal", keyFieldVal);
      __Message.WriteAnsiString("contractId", contractId);
      __Message.WriteDouble("money", money);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// FieldValue is sent as a variant after the two ANSI strings draftcode and userCode.
        /// </summary>
        public virtual bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "SavePDF");
      __Message.WriteAnsiString("draftcode", draftcode);
      __Message.WriteAnsiString("userCode", userCode);
      __Message.WriteVariant("FieldValue", FieldValue);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// funId is an ANSI string here, unlike the Int32 funId of the other operations, so a
        /// numeric ID is passed as text, e.g. 42 as "42".
        /// </summary>
        public virtual bool CheckData_Approve(string funId, string SourceId, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "CheckData_Approve");
      __Message.WriteAnsiString("funId", funId);
      __Message.WriteAnsiString("SourceId", SourceId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// The return date is sent as text, not as a DateTime, so its format is whatever the caller
        /// puts in the string.
        /// </summary>
        public virtual bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateContractReturnDate");
      __Message.WriteAnsiString("contractId", contractId);
      __Message.WriteAnsiString("returnDate", returnDate);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Same two-string layout as UpdateContractReturnDate, with keyVal in place of contractId.
        /// </summary>
        public virtual bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "UpdateYongYinDate");
      __Message.WriteAnsiString("keyVal", keyVal);
      __Message.WriteAnsiString("returnDate", returnDate);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// The only call with three out strings: after Result the reply is read as
        /// suzerainRelationData, dispRelationData, then errMsg; the language input is sent under
        /// the name langage.
        /// </summary>
        public virtual bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetRelationDetailTabConfigData");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("langage", langage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      suzerainRelationData = __Message.ReadAnsiString("suzerainRelationData");
      dispRelationData = __Message.ReadAnsiString("dispRelationData");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Writes MainFunId and RelationFunId as Int32 and reads back one string, dataXml, before
        /// errMsg.
        /// </summary>
        public virtual bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetDispRelationConfigData");
      __Message.WriteInt32("MainFunId", MainFunId);
      __Message.WriteInt32("RelationFunId", RelationFunId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Mirrors GetDispRelationConfigData, but the second input is written as relationFunId with
        /// a lowercase r.
        /// </summary>
        public virtual bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "GetSuzerainRelationConfig");
      __Message.WriteInt32("MainFunId", MainFunId);
      __Message.WriteInt32("relationFunId", relationFunId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }

        /// <summary>
        /// Sends funId as Int32 followed by keyFieldVal and userID as ANSI strings; only Result and
        /// errMsg come back.
        /// </summary>
        public virtual bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg)
        {
      __Message.InitializeRequestMessage(__ClientChannel, "DataVindicateSaverService", this.__GetActiveInterfaceName(), "ExecCalclateFieldConfig");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("keyFieldVal", keyFieldVal);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool retValue = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return retValue;
        }
  }
}
