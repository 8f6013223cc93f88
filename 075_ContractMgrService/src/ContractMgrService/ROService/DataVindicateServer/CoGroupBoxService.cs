/*
 * Client-side proxies for IGroupBoxService. Each call packs its arguments into a RemObjects SDK
 * message by name, dispatches it over the client channel, then reads "Result", errMsg and, for the
 * read calls, dataXml from the reply. The message is cleared afterwards so the same object can
 * carry the next call. CoGroupBoxService builds the proxy and returns it typed as the interface,
 * so callers never name the proxy class.
 */
namespace ContractMgrService.ROService.DataVindicateServer
{ 
  using RemObjects.SDK;

  public class GroupBoxService_Proxy : Proxy, IGroupBoxService
  { 
    public GroupBoxService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    { 
    }
    
    public GroupBoxService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    { 
    }
    
    public GroupBoxService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    { 
    }
    
    public GroupBoxService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    { 
    }

    /// <summary>
    /// Interface name this proxy reports. Every method also passes the literal "GroupBoxService" as
    /// the service name when it initializes its request.
    /// </summary>
    protected override string __GetInterfaceName() { return "GroupBoxService"; }

    
    /// <summary>
    /// Sends only funId. The reply carries an XML string in dataXml along with the success flag and
    /// errMsg.
    /// </summary>
    public virtual bool GetData(int funId, out string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "GetData");
      
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Same reply shape as GetData, but the request carries a single ANSI string named keyValue
    /// instead of an integer.
    /// </summary>
    public virtual bool GetDataByKeyValue(string keyValue, out string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "GetDataByKeyValue");
      
      __Message.WriteAnsiString("keyValue", keyValue);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Sends a whole XML payload and gets back only the success flag and errMsg. No key or row data
    /// is returned.
    /// </summary>
    public virtual bool Add(string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Add");
      
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Sends the row ID together with the XML payload. As with Add, only Result and errMsg come
    /// back.
    /// </summary>
    public virtual bool Modify(string ID, string dataXml, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Modify");
      
      __Message.WriteAnsiString("ID", ID);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      __Message.Clear();
      return __result;
    }
    
    
    /// <summary>
    /// Sends just the ID. The outcome is reported only through Result and errMsg.
    /// </summary>
    public virtual bool Delete(string ID, out string errMsg)    { 
      __Message.InitializeRequestMessage(__ClientChannel, "GroupBoxService", __GetActiveInterfaceName(), "Delete");
      
      __Message.WriteAnsiString("ID", ID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);

      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");

      
      // Cleared after the outputs are read, because the proxy reuses one message object for every
      // call.
      __Message.Clear();
      return __result;
    }
  }

  /// <summary>
  /// Static factory pair mirroring the proxy's two main constructor forms: one takes a message plus
  /// a channel, the other takes a remote service.
  /// </summary>
  public class CoGroupBoxService
  { 
    public static IGroupBoxService Create(IMessage aMessage, IClientChannel aClientChannel) 
    { 
      return new GroupBoxService_Proxy(aMessage, aClientChannel);
    }

    public static IGroupBoxService Create(IRemoteService aRemoteService) 
    { 
      return new GroupBoxService_Proxy(aRemoteService);
    }
  
  }
}
