/*
 * Client-side RemObjects SDK proxy that turns each IPublicService call into one synchronous
 * request/response exchange with the remote "PublicService". Every operation runs the same
 * sequence on the message object held by the base Proxy. It initializes the request with the
 * service name, the active interface name and the operation name, then writes the inputs by name.
 * It then finalizes the message, dispatches it over the client channel, reads the Boolean "Result"
 * and any out strings, and clears the message. All operations on one proxy instance share that
 * message object and channel.
 */
using System.Collections.Concurrent;

using RemObjects.SDK;
using RemObjects.SDK.Types;


namespace ContractMgrService.ROService {
  /// <summary>
  /// Each operation returns the server's Boolean "Result" and fills its out parameters from the
  /// reply.
  /// </summary>
  public class PublicService_Proxy : RemObjects.SDK.Proxy, IPublicService, RemObjects.SDK.IROService {
  
    /// <summary>
    /// The overloads take either an explicit message and channel or an IRemoteService; the base
    /// Proxy receives whichever is given.
    /// </summary>
    public PublicService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)  {
    }
    
    /// <summary>
    /// aOverrideInterfaceName is handed to the base so requests can be sent under a different
    /// interface name than the one returned below.
    /// </summary>
    public PublicService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)  {
    }
    
    public PublicService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)  {
    }
    
    public PublicService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)  {
    }

    /// <summary>
    /// Default interface name for this proxy, used when no override name was supplied.
    /// </summary>
    protected override string __GetInterfaceName()
    {
        return "PublicService";
    }

    /// <summary>
    /// Sends GUID and returns the server's dataXml and errMsg strings.
    /// </summary>
    public virtual bool GetSearchCondition(string GUID, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "GetSearchCondition");
      this.__Message.WriteAnsiString("GUID", GUID);
      this.__Message.FinalizeMessage();
      // Dispatch blocks until the reply arrives, so the reads below see the response rather than
      // the request.
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      // Clearing leaves the shared message empty for the next call on this proxy.
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// Sends GUID plus searchData; only errMsg comes back besides Result.
    /// </summary>
    public virtual bool SaveSearchCondition(string GUID, string searchData, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "SaveSearchCondition");
      this.__Message.WriteAnsiString("GUID", GUID);
      this.__Message.WriteAnsiString("searchData", searchData);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// funId is written as a 32-bit integer; userCode and the replies are ANSI strings.
    /// </summary>
    public virtual bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "GetMoreSearchXml");
      this.__Message.WriteInt32("funId", funId);
      this.__Message.WriteAnsiString("userCode", userCode);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    public virtual bool TranslateFieldName(string language, string tableName, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "TranslateFieldName");
      this.__Message.WriteAnsiString("language", language);
      this.__Message.WriteAnsiString("tableName", tableName);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// guid and searchFieldList go out as ANSI strings; dataXml and errMsg are read back from the
    /// reply.
    /// </summary>
    public virtual bool GetGridData(string guid, string searchFieldList, out string dataXml, out string errMsg) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "GetGridData");
      this.__Message.WriteAnsiString("guid", guid);
      this.__Message.WriteAnsiString("searchFieldList", searchFieldList);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return __result;
    }
    
    /// <summary>
    /// Only operation with no out parameters: the reply carries just Result.
    /// </summary>
    public virtual bool UpdateRemindFlag(string code) {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "PublicService", this.__GetActiveInterfaceName(), "UpdateRemindFlag");
      this.__Message.WriteAnsiString("code", code);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool __result = this.__Message.ReadBoolean("Result");
      this.__Message.Clear();
      return __result;
    }
    
  }
}
