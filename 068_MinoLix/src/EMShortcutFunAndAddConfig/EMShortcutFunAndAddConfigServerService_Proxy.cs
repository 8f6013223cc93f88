/*
 * Client-side proxy for the remote EMShortcutFunAndAddConfigServerService, built on RemObjects SDK
 * messaging. Each method writes its arguments into the proxy's request message and dispatches it
 * through the client channel. It then reads the Boolean Result and any out strings by name, and
 * clears the message for the next call. CoEMShortcutFunAndAddConfigServerService hands out
 * instances typed as the interface.
 */
using System.Web;
using RemObjects.SDK;


namespace EMShortcutFunAndAddConfig
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects SDK", "5.0.8.4")]
  public class EMShortcutFunAndAddConfigServerService_Proxy : Proxy, IEMShortcutFunAndAddConfigServerService
  {
    
    #region Constructors
    
    /// <summary>
    /// Wraps an existing message object and channel; every call on this proxy reuses that one
    /// message.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public EMShortcutFunAndAddConfigServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
                    base(aMessage, aClientChannel)
    {
    }
    
    [global::System.Diagnostics.DebuggerStepThrough()]
    public EMShortcutFunAndAddConfigServerService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                    base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Takes the message and channel from an IRemoteService instead of receiving them separately.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public EMShortcutFunAndAddConfigServerService_Proxy(IRemoteService aRemoteService) : 
                    base(aRemoteService)
    {
    }
    
    [global::System.Diagnostics.DebuggerStepThrough()]
    public EMShortcutFunAndAddConfigServerService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                    base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion
    
    #region Proxy methods

    protected override string __GetInterfaceName()
    {
      // Default interface name. The calls below use __GetActiveInterfaceName, so the name placed
      // in each request comes from the base class.
      return "EMShortcutFunAndAddConfigServerService";
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool GetPopedomList(string userId, out string dataXml, out string ErrMsg)
    {
      // The request header holds the service namespace "EMShortcutFunAndAddConfig", the active
      // interface name and the remote method name, which together select the server method.
      __Message.InitializeRequestMessage(__ClientChannel, "EMShortcutFunAndAddConfig", __GetActiveInterfaceName(), "GetPopedomList");
      // Sent as an ANSI string, like every string in this proxy.
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      // Dispatch sends the request and the reply comes back in the same message, so the reads
      // below must come after it.
      __ClientChannel.Dispatch(__Message);
      // Reply fields are read by name: Result is the success flag, dataXml the payload and ErrMsg
      // the server's error text.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      // Clearing after the reads readies the shared message for the next call on this proxy.
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool GetShortcutData(string userId, out string dataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMShortcutFunAndAddConfig", __GetActiveInterfaceName(), "GetShortcutData");
      __Message.WriteAnsiString("userId", userId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool SaveShortcutData(string userId, string configXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "EMShortcutFunAndAddConfig", __GetActiveInterfaceName(), "SaveShortcutData");
      __Message.WriteAnsiString("userId", userId);
      // The user and the configuration XML go in one request; the reply carries no data, only
      // Result and ErrMsg.
      __Message.WriteAnsiString("configXml", configXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool GetSysModuleListDS(out string dataXml, out string ErrMsg)
    {
      // Takes no arguments, so the request holds only the header.
      __Message.InitializeRequestMessage(__ClientChannel, "EMShortcutFunAndAddConfig", __GetActiveInterfaceName(), "GetSysModuleListDS");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return __result;
    }

    #endregion
  }
  
  /// <summary>
  /// Factory for creating instances of the IEMShortcutFunAndAddConfigServerService interface
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects SDK", "5.0.8.4")]
  public class CoEMShortcutFunAndAddConfigServerService
  {
    /// <summary>
    /// Creates a new object that implements the IEMShortcutFunAndAddConfigServerService interface
    /// </summary>
    /// <returns>The new object</returns>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public static IEMShortcutFunAndAddConfigServerService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      // Returns the interface type, so callers need not depend on the proxy class.
      return new EMShortcutFunAndAddConfigServerService_Proxy(aMessage, aClientChannel);
    }
    
    /// <summary>
    /// Creates a new object that implements the IEMShortcutFunAndAddConfigServerService interface
    /// </summary>
    /// <returns>The new object</returns>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public static IEMShortcutFunAndAddConfigServerService Create(IRemoteService aRemoteService)
    {
      return new EMShortcutFunAndAddConfigServerService_Proxy(aRemoteService);
    }
  }
}
