namespace ContractMgrService.ROService.Logic.Configuration
{
  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;
  
  /// <summary>
  /// Proxy class for TabSheetConfigService
  /// </summary>
  public class TabSheetConfigService_Proxy : Proxy, ContractMgrService.ROService.Logic.Configuration.ITabSheetConfigService, RemObjects.SDK.IROService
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
    public TabSheetConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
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
    public TabSheetConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Constructs a Proxy based on a RemObjects.SDK.IRemoteService instance.
    /// </summary>
    /// <param name='aRemoteService'>
    /// A remote dispatch message. Cannot be a local message!
    /// </param>
    public TabSheetConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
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
    public TabSheetConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion
    
    /// <summary>
    /// The returned name is the interface sent with every request unless a constructor was given an
    /// override name.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      // This string must match the service name registered on the server, or dispatch fails to
      // find the service.
      return "TabSheetConfigService";
    }
    
    public virtual bool GetTabCaption(int funId, string language, out string dataXml, out string errMsg)
    {
        // Parameters are written in the order the server invoker reads them; reordering or
        // renaming them breaks the call.
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabCaption");
        this.__Message.WriteInt32("funId", funId);
        // Strings travel as ANSI, so characters outside the code page may not survive the round
        // trip.
        this.__Message.WriteAnsiString("language", language);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        // Result is read before the out values, matching the order the server writes the response.
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        // Clearing the shared message lets this proxy be reused for the next call; skipping it
        // leaves stale response data.
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// The caller-supplied tabSheetID goes out as a request value, while the ID returned by the
    /// server is a separate out value.
    /// </summary>
    public virtual bool GetTabSheetID(int funId, string tabSheetType, string tabSheetID, out string ID, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabSheetID");
        this.__Message.WriteInt32("funId", funId);
        this.__Message.WriteAnsiString("tabSheetType", tabSheetType);
        this.__Message.WriteAnsiString("tabSheetID", tabSheetID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
ID = (System.String)(this.__Message.ReadAnsiString("ID"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// The method name is sent as "InsertTablSheet" and must stay spelled this way to match the
    /// server.
    /// </summary>
    public virtual bool InsertTablSheet(string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "InsertTablSheet");
        this.__Message.WriteAnsiString("dataXml", dataXml);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// ID is written before dataXml; the server reads the parameters in that order.
    /// </summary>
    public virtual bool UpdateTabSheet(string ID, string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "UpdateTabSheet");
        this.__Message.WriteAnsiString("ID", ID);
        this.__Message.WriteAnsiString("dataXml", dataXml);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// Only the record ID goes out; the matching IDs come back inside dataXml.
    /// </summary>
    public virtual bool GetTabSheetIDAndGNID(string ID, out string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetTabSheetIDAndGNID");
        this.__Message.WriteAnsiString("ID", ID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    public virtual bool GetInputUIID(int funId, string tabSheetID, out string dataXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetInputUIID");
        this.__Message.WriteInt32("funId", funId);
        this.__Message.WriteAnsiString("tabSheetID", tabSheetID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
dataXml = (System.String)(this.__Message.ReadAnsiString("dataXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// The return value and errMsg are the only feedback; a false result carries its reason in
    /// errMsg.
    /// </summary>
    public virtual bool DeleteTabSheet(string ID, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "DeleteTabSheet");
        this.__Message.WriteAnsiString("ID", ID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    
    /// <summary>
    /// This call names its XML output outXml, so the read below must use that exact key.
    /// </summary>
    public virtual bool GetSpecialInfoByID(string ID, out string outXml, out string errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "TabSheetConfigService", this.__GetActiveInterfaceName(), "GetSpecialInfoByID");
        this.__Message.WriteAnsiString("ID", ID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool __result = (System.Boolean)(this.__Message.ReadBoolean("Result"));
outXml = (System.String)(this.__Message.ReadAnsiString("outXml"));
errMsg = (System.String)(this.__Message.ReadAnsiString("errMsg"));
        this.__Message.Clear();
        return __result;
        
    }
    }
}
