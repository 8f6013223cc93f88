/*
 * Client-side proxy for the remote AssistanceManagerService, built on the RemObjects SDK Proxy
 * base. Each method runs the same sequence on the shared __Message: initialize a request for the
 * named operation, write the inputs by name, finalize, and dispatch through __ClientChannel. After
 * dispatch, the same message holds the reply; the method reads Result and then the out values by
 * name, and clears the message. The names, order and wire types written here must match the
 * server's declaration of each operation. CoAssistanceManagerService offers factories that return
 * the proxy typed as IAssistanceManagerService.
 */
namespace ContractMgrService.ROService.BussinessCooperation
{
  using RemObjects.SDK.Types;
  using RemObjects.SDK;
  using RemObjects.SDK.IO;
  
  
  /// <summary>
  /// Implements IAssistanceManagerService, so callers holding the interface make remote calls as if
  /// they were ordinary method calls.
  /// </summary>
  public class AssistanceManagerService_Proxy : RemObjects.SDK.Proxy, IAssistanceManagerService, RemObjects.SDK.IROService
  {
    
    /// <summary>
    /// Uses a message format and client channel supplied by the caller.
    /// </summary>
    public AssistanceManagerService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }
    
    /// <summary>
    /// Same as above, but also hands an alternative interface name to the base Proxy.
    /// </summary>
    public AssistanceManagerService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Takes the message and channel from an existing IRemoteService.
    /// </summary>
    public AssistanceManagerService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }
    
    public AssistanceManagerService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Matches the literal service name that every request in this class is initialized with.
    /// </summary>
    protected override string __GetInterfaceName()
    {
        return "AssistanceManagerService";
    }
    
    public virtual bool HasCooperated(string num, out bool isCooperated, out string errMsg)
    {
                    // The operation name passed last selects which server method handles the
                    // request.
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "HasCooperated");
            this.__Message.WriteAnsiString("num", num);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // The reply is read as Result first, then each out parameter, each under the name the
            // server writes.
            bool __result = this.__Message.ReadBoolean("Result");
            isCooperated = this.__Message.ReadBoolean("isCooperated");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            // Clearing resets the shared message so the next call on this proxy starts from an
            // empty one.
            this.__Message.Clear();
            return __result;
        
    }
    
    public virtual bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg)
    {
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "ModifyPopedom");
            this.__Message.WriteAnsiString("sourceID", sourceID);
            // funId goes on the wire as Int32 here, while GetAssistancePopedomData sends its funId
            // as an ANSI string. Each must stay as the server declares it.
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("shareManID", shareManID);
            this.__Message.WriteAnsiString("popedom", popedom);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        
    }
    
    public virtual bool GetAssistanceManList(string num, out string dataXml, out string errMsg)
    {
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "GetAssistanceManList");
            this.__Message.WriteAnsiString("num", num);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            // dataXml comes back as one ANSI string and is left unparsed here.
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        
    }
    
    public virtual bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg)
    {
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "GetAssistancePopedomData");
            this.__Message.WriteAnsiString("sourceID", sourceID);
            // funId is a string parameter in this operation and is written as an ANSI string.
            this.__Message.WriteAnsiString("funId", funId);
            this.__Message.WriteAnsiString("shareManID", shareManID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        
    }
    
    public virtual bool HasChecked(string num, out bool isChecked, out string errMsg)
    {
                    // Has the same shape as HasCooperated: one input, then the Result flag and the
                    // isChecked value read back.
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "HasChecked");
            this.__Message.WriteAnsiString("num", num);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            isChecked = this.__Message.ReadBoolean("isChecked");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        
    }
    
    public virtual bool HasReaded(string num, out bool isReaded, out string errMsg)
    {
                    this.__Message.InitializeRequestMessage(this.__ClientChannel, "AssistanceManagerService", this.__GetActiveInterfaceName(), "HasReaded");
            this.__Message.WriteAnsiString("num", num);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool __result = this.__Message.ReadBoolean("Result");
            isReaded = this.__Message.ReadBoolean("isReaded");
            errMsg = this.__Message.ReadAnsiString("errMsg");
            this.__Message.Clear();
            return __result;
        
    }
  }
  
  public class CoAssistanceManagerService
  {
    
    /// <summary>
    /// The factory overloads mirror the constructors that take no override name, and hide the
    /// concrete proxy type behind the interface.
    /// </summary>
    public static IAssistanceManagerService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
        return new AssistanceManagerService_Proxy(aMessage, aClientChannel);
    }
    
    public static IAssistanceManagerService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
        return new AssistanceManagerService_Proxy(aRemoteService);
    }
  }
}
