/*
 * Client-side proxy and factory for a remote batch balance service, built on the RemObjects SDK
 * message and channel types. Each proxy method makes one round trip. It initializes the shared
 * request message with the service name, the active interface name and the operation name, then
 * writes its arguments by name and finalizes. It dispatches over the client channel and reads the
 * Boolean "Result" and any out strings back from the same message before clearing it. Callers get
 * XML payloads in dataXml and failure text in errMsg, and must check the returned Boolean.
 * CoBatchBalanceService wraps the proxy constructors so callers hold only the IBatchBalanceService
 * interface.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchBalanceServer {
  public class BatchBalanceService_Proxy : RemObjects.SDK.Proxy, IBatchBalanceService, RemObjects.SDK.IROService {
    /// <summary>
    /// The four constructors pass either a message and channel pair or an IRemoteService,
    /// optionally with an interface name override, straight to the base Proxy; the proxy keeps no
    /// state of its own beyond what the base holds.
    /// </summary>
    public BatchBalanceService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}
    public BatchBalanceService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {}
    public BatchBalanceService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {}
    public BatchBalanceService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}

    protected override string __GetInterfaceName() {
      // Fixed interface name supplied to the base Proxy; the requests below ask the base for the
      // active interface name instead of using this value directly.
      return "BatchBalanceService";
    }

    public virtual bool GetContractInfo(string contractId, out string dataXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetContractInfo");
      // Values travel as ANSI strings, and each is written under the parameter name the service
      // reads it by.
      __Message.WriteAnsiString("contractId", contractId);
      __Message.FinalizeMessage();
      // The reply is read back from the same __Message after Dispatch returns, so every read must
      // come after this call and use the names the service writes.
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing resets the single message instance this proxy reuses, so the next call starts
      // from an empty request; an exception from Dispatch or a read skips this step.
      __Message.Clear();
      return __result;
    }
    public virtual bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetSumBalancePlan");
      __Message.WriteAnsiString("contractId", contractId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    public virtual bool GetBalanceDir(string language, int funId, out string dataXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceDir");
      __Message.WriteAnsiString("language", language);
      // Arguments are written in the order the service declares them, here a string followed by an
      // Int32.
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    /// <summary>
    /// Takes no arguments, so only the finalize step comes before dispatch.
    /// </summary>
    public virtual bool GetBalanceType(out string dataXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceType");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    public virtual bool GetBalanceCharacter(out string dataXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceCharacter");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      var __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    public virtual bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg)  {
      __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "AddBatchBalanceDetail");
      __Message.WriteAnsiString("contractInfoXml", contractInfoXml);
      __Message.WriteAnsiString("detailBalanceXml", detailBalanceXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // This operation returns no dataXml; only the Result flag and errMsg are read back.
      var __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
  }
  
  /// <summary>
  /// This class can be used to activate the remote service with class methods instead of using
  /// new BatchBalanceService_Proxy(Message, Channel), etc.
  /// </summary>
  public class CoBatchBalanceService {
    /// <summary>
    /// Creates a Message- and ChannelSpecific instance of BatchBalanceService
    /// </summary>
    public static IBatchBalanceService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new BatchBalanceService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Creates a RemoteService-based instance of BatchBalanceService
    /// </summary>
    public static IBatchBalanceService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new BatchBalanceService_Proxy(aRemoteService);
    }
  } // class CoBatchBalanceService
}
