/*
 * Client proxy for the remote SysFreeGridConfigService, built on the RemObjects SDK Proxy base.
 * Every call uses the instance's single message object in the same sequence. It initializes a
 * request addressed to SysFreeGridConfigServer under the active interface name, writes the
 * arguments by name, finalizes, and dispatches over the client channel. It then reads the Boolean
 * Result and any out strings by name, and clears the message for the next call. Each method
 * returns the server's Result and puts the server's errMsg in the out parameter.
 */
namespace Your.Namespaces.Goes.Here {
  using RemObjects.SDK;

  public class SysFreeGridConfigService_Proxy : RemObjects.SDK.Proxy, ISysFreeGridConfigService, RemObjects.SDK.IROService {
    public SysFreeGridConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
    }
    
    /// <summary>
    /// The aOverrideInterfaceName overloads pass that name to the base Proxy. Requests use
    /// __GetActiveInterfaceName rather than the fixed name returned below.
    /// </summary>
    public SysFreeGridConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    public SysFreeGridConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {
    }
    
    public SysFreeGridConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Fixed interface name SysFreeGridConfigService, while each request addresses the service
    /// SysFreeGridConfigServer.
    /// </summary>
    protected override string __GetInterfaceName() {
      return @"SysFreeGridConfigService";
    }
    
    /// <summary>
    /// Sends funId as a 32-bit integer and userId as an ANSI string. The server's errMsg is read
    /// even when Result is true.
    /// </summary>
    public virtual bool DeleteSysFreeGridConfig(int funId, string userId, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "SysFreeGridConfigServer", this.__GetActiveInterfaceName(), "DeleteSysFreeGridConfig");
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("userId", userId);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // Result is read only after Dispatch has returned. If Dispatch throws, the method exits
      // before Clear.
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// isUse is sent as a string, not a Boolean, so its text is whatever the caller passes.
    /// </summary>
    public virtual bool SaveSysFreeGridConfig(string ColumnName, string isUse, int funId, string userId, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "SysFreeGridConfigServer", this.__GetActiveInterfaceName(), "SaveSysFreeGridConfig");
      this.__Message.WriteAnsiString("ColumnName", ColumnName);
      this.__Message.WriteAnsiString("isUse", isUse);
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("userId", userId);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// The only method here keyed by a table or view name rather than by funId and userId.
    /// </summary>
    public virtual bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "SysFreeGridConfigServer", this.__GetActiveInterfaceName(), "GetTableSchema");
      this.__Message.WriteAnsiString("tableOrViewName", tableOrViewName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// Both out strings are assigned from the reply whatever Result is.
    /// </summary>
    public virtual bool GetSysFreeGridConfig(int funId, string userId, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "SysFreeGridConfigServer", this.__GetActiveInterfaceName(), "GetSysFreeGridConfig");
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("userId", userId);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// Same shape as SaveSysFreeGridConfig, with countType and fieldName as the first two string
    /// arguments.
    /// </summary>
    public virtual bool UpdateSysFreeGridConfig(string countType, string fieldName, int funId, string userId, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "SysFreeGridConfigServer", this.__GetActiveInterfaceName(), "UpdateSysFreeGridConfig");
      this.__Message.WriteAnsiString("countType", countType);
      this.__Message.WriteAnsiString("fieldName", fieldName);
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("userId", userId);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
  }
}
