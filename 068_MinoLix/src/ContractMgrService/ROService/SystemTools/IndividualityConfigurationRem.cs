/*
 * A client for a remote service that reads, updates and inserts a user's individuality
 * configuration, built on the RemObjects SDK Proxy base. Every call uses the same steps on the
 * single message object held by the base class. It initializes a request, writes each argument by
 * name, finalizes it and dispatches it through the client channel. It then reads "Result" and any
 * out values from that same message, and clears it. CoIndividualityConfigurationRem is a static
 * factory that returns these proxies typed as IIndividualityConfigurationRem.
 */
using System.CodeDom.Compiler;
using RemObjects.SDK;


namespace ContractMgrService.ROService.SystemTools
{
  public class IndividualityConfigurationRem_Proxy : RemObjects.SDK.Proxy, IIndividualityConfigurationRem, RemObjects.SDK.IROService
  {
    
    /// <summary>
    /// Binds the proxy to an explicit message and client channel. All four constructors only
    /// forward their arguments to the Proxy base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IndividualityConfigurationRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel)
    {
    }
    
    /// <summary>
    /// Same as above, but with a name that replaces the default interface name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IndividualityConfigurationRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Takes both message and channel from an existing remote service object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IndividualityConfigurationRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService)
    {
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public IndividualityConfigurationRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Default interface name for this proxy. The calls below pass __GetActiveInterfaceName(),
    /// which goes through the base class, not this value directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      return "IndividualityConfigurationRem";
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetIndividualityConfiguration(string userId, out string outXml, out string errMsg)
    {
      // The service name written here is "IndividualityConfiguration", without the "Rem" suffix
      // used as the interface name.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "GetIndividualityConfiguration");
      base.__Message.WriteAnsiString("userId", userId);
      base.__Message.FinalizeMessage();
      // Dispatch sends the request and leaves the response in __Message, which is why the reads
      // below use the same object.
      base.__ClientChannel.Dispatch(base.__Message);
      // Values are read by name: first Result, then outXml and errMsg.
      bool _RESULT = base.__Message.ReadBoolean("Result");
      outXml = base.__Message.ReadAnsiString("outXml");
      errMsg = base.__Message.ReadAnsiString("errMsg");
      // Clearing resets the shared message so the next call on this proxy starts from an empty
      // request. It runs only when every earlier step completes.
      base.__Message.Clear();
      return _RESULT;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool UpdateIndividualityConfiguration(string userId, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage, bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen, string DetailGridEditMode, out string errMsg)
    {
      // The page size, remind period and grid edit mode are sent as strings, and the four display
      // flags as booleans.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "UpdateIndividualityConfiguration");
      base.__Message.WriteAnsiString("userId", userId);
      base.__Message.WriteAnsiString("defaultSearchPageSize", defaultSearchPageSize);
      base.__Message.WriteAnsiString("defaultWorkRemindPeriod", defaultWorkRemindPeriod);
      base.__Message.WriteAnsiString("defaultLanguage", defaultLanguage);
      base.__Message.WriteBoolean("DisplaySaveAndAdd", DisplaySaveAndAdd);
      base.__Message.WriteBoolean("DisplaySaveAndClose", DisplaySaveAndClose);
      base.__Message.WriteBoolean("DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
      base.__Message.WriteBoolean("DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen);
      base.__Message.WriteAnsiString("DetailGridEditMode", DetailGridEditMode);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool _RESULT = base.__Message.ReadBoolean("Result");
      errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return _RESULT;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool InsertIndividualityConfiguration(string userId, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage, bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen, string DetailGridEditMode, out string errMsg)
    {
      // Sends the same nine fields as UpdateIndividualityConfiguration. Only the method name in
      // the request differs.
      base.__Message.InitializeRequestMessage(base.__ClientChannel, "IndividualityConfiguration", this.__GetActiveInterfaceName(), "InsertIndividualityConfiguration");
      base.__Message.WriteAnsiString("userId", userId);
      base.__Message.WriteAnsiString("defaultSearchPageSize", defaultSearchPageSize);
      base.__Message.WriteAnsiString("defaultWorkRemindPeriod", defaultWorkRemindPeriod);
      base.__Message.WriteAnsiString("defaultLanguage", defaultLanguage);
      base.__Message.WriteBoolean("DisplaySaveAndAdd", DisplaySaveAndAdd);
      base.__Message.WriteBoolean("DisplaySaveAndClose", DisplaySaveAndClose);
      base.__Message.WriteBoolean("DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
      base.__Message.WriteBoolean("DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen);
      base.__Message.WriteAnsiString("DetailGridEditMode", DetailGridEditMode);
      base.__Message.FinalizeMessage();
      base.__ClientChannel.Dispatch(base.__Message);
      bool _RESULT = base.__Message.ReadBoolean("Result");
      errMsg = base.__Message.ReadAnsiString("errMsg");
      base.__Message.Clear();
      return _RESULT;
    }
  }
  
  /// <summary>
  /// Static factory. Callers get the interface type instead of the concrete proxy class.
  /// </summary>
  public class CoIndividualityConfigurationRem
  {
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IIndividualityConfigurationRem Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new IndividualityConfigurationRem_Proxy(aMessage, aClientChannel);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IIndividualityConfigurationRem Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new IndividualityConfigurationRem_Proxy(aRemoteService);
    }
  }
}
