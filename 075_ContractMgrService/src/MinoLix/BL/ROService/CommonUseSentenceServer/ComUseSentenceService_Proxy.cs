namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  
  /// <summary>
  /// Proxy class for ComUseSentenceService
  /// </summary>
  public class ComUseSentenceService_Proxy : Proxy, IComUseSentenceService, RemObjects.SDK.IROService
  {
    
    #region Constructors
    
    /// <summary>
    /// Constructs a Proxy from a RemObjects.SDK.IMessage, which cannot be a local dispatch message, 
    ///  and RemObjects.SDK.IClientChannel
    /// </summary>
    /// <param name='aMessage'>
    /// A remote dispatch message. Cannot be a local message!
    /// </param>
    /// <param name='aClientChannel'>
    /// A client-terminated channel.
    /// </param>
    public ComUseSentenceService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }
    
    /// <summary>
    /// Constructs a Proxy from a RemObjects.SDK.IMessage, which cannot be a local dispatch message, 
    ///  and RemObjects.SDK.IClientChannel with the option to override this class' interface name
    /// </summary>
    /// <param name='aMessage'>
    /// A remote dispatch message. Cannot be a local message!
    /// </param>
    /// <param name='aClientChannel'>
    /// A client-terminated channel.
    /// </param>
    /// <param name='aOverrideInterfaceName'>
    /// Overrides this proxy's GetInterfaceName() function to use the return value for any dispatch messages sent by this instance.
    /// </param>
    public ComUseSentenceService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Constructs a Proxy based on a RemObjects.SDK.IRemoteService instance.
    /// </summary>
    /// <param name='aRemoteService'>
    /// A remote dispatch message. Cannot be a local message!
    /// </param>
    public ComUseSentenceService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }
    
    /// <summary>
    /// Constructs a Proxy based on a RemObjects.SDK.IRemoteService instance with 
    ///  with the option to override this class' interface name
    /// </summary>
    /// <param name='aRemoteService'>
    /// A remote dispatch message. Cannot be a local message!
    /// </param>
    /// <param name='aOverrideInterfaceName'>
    /// Overrides this proxy's GetInterfaceName() function to use the return value for any dispatch messages sent by this instance.
    /// </param>
    public ComUseSentenceService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion
    
    /// <summary>
    /// Request messages carry this interface name unless an override name was supplied.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      // This must match the name the server registered for the service.
      return "ComUseSentenceService";
    }
    
    public virtual bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg)
    {
        // gNId goes out here as an Int32, while Insert sends it as a string.
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "GetCurrentUserSentence");
        this.__Message.WriteInt32("gNId", gNId);
        this.__Message.WriteAnsiString("userId", userId);
        this.__Message.WriteAnsiString("sponsor", sponsor);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        // Result is read before the out values, in the order the server writes them.
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        // Clearing resets the shared message so the proxy can make the next call.
        this.__Message.Clear();
        return __result;
        
    }
    
    public virtual bool GetBaseDataDict(string id, out string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "GetBaseDataDict");
        this.__Message.WriteAnsiString("id", id);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    public virtual bool Load(string guid, out string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "Load");
        this.__Message.WriteAnsiString("guid", guid);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// Fields are written in this order: guid, isPublic, sponsor, description, remark. The server
    /// reads them in the same order.
    /// </summary>
    public virtual bool Update(string guid, bool isPublic, string sponsor, string description, string remark, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "Update");
        this.__Message.WriteAnsiString("guid", guid);
        this.__Message.WriteBoolean("isPublic", isPublic);
        this.__Message.WriteAnsiString("sponsor", sponsor);
        this.__Message.WriteAnsiString("description", description);
        this.__Message.WriteAnsiString("remark", remark);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// The record is identified only by its guid.
    /// </summary>
    public virtual bool Delete(string guid, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "Delete");
        this.__Message.WriteAnsiString("guid", guid);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// Insert writes remark before description, the reverse of the order used by Update.
    /// </summary>
    public virtual bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ComUseSentenceService", this.__GetActiveInterfaceName(), "Insert");
        // gNId is sent as a string here, so its type must match the server's Insert signature.
        this.__Message.WriteAnsiString("gNId", gNId);
        this.__Message.WriteAnsiString("userId", userId);
        this.__Message.WriteBoolean("isPublic", isPublic);
        this.__Message.WriteAnsiString("sponsor", sponsor);
        this.__Message.WriteAnsiString("remark", remark);
        this.__Message.WriteAnsiString("description", description);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    }
}
