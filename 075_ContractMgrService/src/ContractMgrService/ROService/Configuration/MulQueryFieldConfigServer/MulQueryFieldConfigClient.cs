/*
 * Client-side proxies that turn calls on IMulQueryFieldConfigService into RemObjects SDK request
 * messages and read back the replies. Each method initializes the proxy's message for one named
 * operation and writes the inputs by name. It then dispatches the message over the client channel,
 * reads "Result" and the out strings from the reply, and clears the message.
 * CoMulQueryFieldConfigService only constructs the proxy and hands it back behind the interface.
 */
namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{ 
  using RemObjects.SDK;

  public class MulQueryFieldConfigService_Proxy : Proxy, IMulQueryFieldConfigService
  { 
    public MulQueryFieldConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    { 
    }
    
    public MulQueryFieldConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    { 
    }
    
    public MulQueryFieldConfigService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    { 
    }
    
    public MulQueryFieldConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    { 
    }

    /// <summary>
    /// Interface name this proxy reports. Each method also passes the literal
    /// "MulQueryFieldConfigService" as the service name when it initializes the request.
    /// </summary>
    protected override string __GetInterfaceName() { return "MulQueryFieldConfigService"; }

    
    /// <summary>
    /// Sends valuesList, funId and userID. Only the boolean Result and errMsg come back.
    /// </summary>
    public virtual bool Update(string valuesList, int funId, string userID, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "MulQueryFieldConfigService", __GetActiveInterfaceName(), "Update");
      
      __Message.WriteAnsiString("valuesList", valuesList);
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      // Once Dispatch returns, __Message holds the reply, which is why the outputs below are read
      // from the same object that carried the request.
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      // Clearing after the outputs are read leaves the single message object ready for the next
      // call on this proxy.
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Only tableName is sent. The reply carries an XML string in dataXml as well as Result and
    /// errMsg.
    /// </summary>
    public virtual bool GetSchema(string tableName, out string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "MulQueryFieldConfigService", __GetActiveInterfaceName(), "GetSchema");
      
      __Message.WriteAnsiString("tableName", tableName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Sends funId and userID. The reply has the same shape as GetSchema's: Result, dataXml and
    /// errMsg.
    /// </summary>
    public virtual bool GetConfig(int funId, string userID, out string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "MulQueryFieldConfigService", __GetActiveInterfaceName(), "GetConfig");
      
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
  }

  /// <summary>
  /// Factory that returns the proxy typed as the interface, so callers work only against
  /// IMulQueryFieldConfigService.
  /// </summary>
  public class CoMulQueryFieldConfigService
  { 
    public static IMulQueryFieldConfigService Create(IMessage aMessage, IClientChannel aClientChannel) 
    { 
      return new MulQueryFieldConfigService_Proxy(aMessage, aClientChannel);
    }

    public static IMulQueryFieldConfigService Create(IRemoteService aRemoteService) 
    { 
      return new MulQueryFieldConfigService_Proxy(aRemoteService);
    }
  
  }
}
