/*
 * Defines the remote contract for module configuration and a client proxy that sends each call
 * through RemObjects SDK. Each proxy method runs the same sequence on the shared message: it
 * starts a request with the service, active interface and operation names, writes the inputs by
 * name, finalizes, dispatches through the client channel, reads the boolean Result and then the
 * out strings, and clears the message. The static Create methods of CoConfigModuleService build
 * the proxy and hand it back typed as IConfigModuleService. Every operation returns a bool along
 * with an errMsg out string.
 */
namespace ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer
{
  #region Interface

  /// <summary>
  /// Service interface definition, as defined in the RemObjects SDK Library
  /// </summary>
  [RemObjects.SDK.ServiceContractAttribute("DevOne.ContractMgrService.ConfigModuleAttrServer.ConfigModuleService", RemObjects.SDK.EncodingType.Ndr)]
  public interface IConfigModuleService
  {
    /// <summary>
    /// The bool return and the out values come back under the names Result, dataXml and errMsg, and
    /// the proxy reads them by exactly those names.
    /// </summary>
    [RemObjects.SDK.OperationContractAttribute()]
    bool GetPartModuleList(int funId, out string dataXml, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool GetAllSysModuleList(out string dataXml, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool UpdateSysModuleList(string operName, string value, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool SaveDetailConfig(int funId, string configXml, string operType, out string errMsg);
    /// <summary>
    /// This operation takes an integer function ID, and the proxy reads its dataXml as UTF-8.
    /// </summary>
    [RemObjects.SDK.OperationContractAttribute()]
    bool SelectSysModuleListByTableName(int functionID, out string dataXml, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool UpdateModuleList(int functionID, string configDataXml, out string errMsg);
    [RemObjects.SDK.OperationContractAttribute()]
    bool SelectSysModuleList(out string dataXml, out string errMsg);
  }
  #endregion

  #region Client proxy

  /// <summary>
  /// Client proxy
  /// </summary>
  public class ConfigModuleService_Proxy : RemObjects.SDK.Proxy, IConfigModuleService, RemObjects.SDK.IROService
  {
    /// <summary>
    /// The message and channel given here are kept by the base class and reused by every call on
    /// this proxy, so all calls on one instance share a single message object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ConfigModuleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// The override name goes to the base class, and each request uses __GetActiveInterfaceName,
    /// not a fixed string, for its interface part.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ConfigModuleService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ConfigModuleService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ConfigModuleService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
            // This name matches the service name literal passed to InitializeRequestMessage in
            // every call below.
            return "ConfigModuleService";
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetPartModuleList(int funId, out string dataXml, out string errMsg)
    {
      // Every call follows this fixed order on the shared message: initialize, write inputs,
      // finalize, dispatch, then read outputs.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "GetPartModuleList");
      // Parameter names are the keys in the message and must match the names the server declares,
      // here funId.
      this.__Message.WriteInt32("funId", funId);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Result is read first, then the out parameters in the order the method declares them.
      bool __result = this.__Message.ReadBoolean("Result");
      // Here dataXml is read as an Ansi string, while the three Select operations read theirs as
      // UTF-8, so the two groups carry text in different encodings.
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      // Clear runs only if Dispatch and every read succeed. A throw leaves the message uncleared.
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetAllSysModuleList(out string dataXml, out string errMsg)
    {
      // With no inputs, the request carries only the routing names before it is finalized.
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "GetAllSysModuleList");

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool UpdateSysModuleList(string operName, string value, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "UpdateSysModuleList");
      // operName and value are both written as Ansi strings, in that order.
      this.__Message.WriteAnsiString("operName", operName);
      this.__Message.WriteAnsiString("value", value);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Apart from Result, only errMsg comes back; update operations return no dataXml.
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool SaveDetailConfig(int funId, string configXml, string operType, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "SaveDetailConfig");
      // The request has three inputs, and configXml is written as an Ansi string even though the
      // Select operations receive their XML as UTF-8.
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("configXml", configXml);
      this.__Message.WriteAnsiString("operType", operType);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool SelectSysModuleListByTableName(int functionID, out string dataXml, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "SelectSysModuleListByTableName");
      this.__Message.WriteInt32("functionID", functionID);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      // UTF-8 here, unlike the Ansi reads in GetPartModuleList and GetAllSysModuleList.
      dataXml = this.__Message.ReadUtf8String("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool SelectTableByTableName(string tableName, out string dataXml, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "SelectTableByTableName");
      // The table name is sent as an Ansi string value in the request, the same as the other
      // string inputs.
      this.__Message.WriteAnsiString("tableName", tableName);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadUtf8String("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool UpdateModuleList(int functionID, string configDataXml, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "UpdateModuleList");
      this.__Message.WriteInt32("functionID", functionID);
      // configDataXml is sent as Ansi, the same as configXml in SaveDetailConfig.
      this.__Message.WriteAnsiString("configDataXml", configDataXml);

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }

    /// <summary>
    /// Internal Proxy call wrapper (generated)
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool SelectSysModuleList(out string dataXml, out string errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ConfigModuleService", this.__GetActiveInterfaceName(), "SelectSysModuleList");

      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadUtf8String("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
  }

  /// <summary>
  /// The empty base class for the CoClassFactory static class
  /// </summary>
  public class CoConfigModuleService
  {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IConfigModuleService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Returns the proxy typed as the interface, so callers depend only on IConfigModuleService.
      return new ConfigModuleService_Proxy(aMessage, aClientChannel);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IConfigModuleService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // Same as above, but the proxy is built from a remote service rather than a separate message
      // and channel.
      return new ConfigModuleService_Proxy(aRemoteService);
    }

    /// <summary>
    /// The constructor has an empty body; only the static Create methods do any work.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CoConfigModuleService()
    {
    }
  }

  #endregion
}
