/*
 * Client-side proxy for the remote WorkFlowApproveBtnConfigService over RemObjects SDK messaging.
 * Every method fills the proxy's one request message with the service namespace, active interface
 * name, method name and arguments, then dispatches it through the client channel. It reads the
 * Boolean Result and any out values by name and clears the message so the next call can reuse it.
 * Reads must follow Dispatch because the reply arrives in that same message.
 * CoWorkFlowApproveBtnConfigService creates instances typed as IWorkFlowApproveBtnConfigService.
 */
using System.Web;
using RemObjects.SDK;


namespace WorkFlowApproveBtnConfig
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects SDK", "5.0.8.4")]
  public class WorkFlowApproveBtnConfigService_Proxy : Proxy, IWorkFlowApproveBtnConfigService
  {
    
    #region Constructors
    
    /// <summary>
    /// Every call on this proxy reuses aMessage and sends it over aClientChannel.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public WorkFlowApproveBtnConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
                    base(aMessage, aClientChannel)
    {
    }
    
    [global::System.Diagnostics.DebuggerStepThrough()]
    public WorkFlowApproveBtnConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                    base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Builds the proxy from an IRemoteService rather than from a separate message and channel.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public WorkFlowApproveBtnConfigService_Proxy(IRemoteService aRemoteService) : 
                    base(aRemoteService)
    {
    }
    
    [global::System.Diagnostics.DebuggerStepThrough()]
    public WorkFlowApproveBtnConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                    base(aRemoteService, aOverrideInterfaceName)
    {
    }
    #endregion
    
    #region Proxy methods

    protected override string __GetInterfaceName()
    {
      // Default interface name; requests carry the name returned by __GetActiveInterfaceName from
      // the base class.
      return "WorkFlowApproveBtnConfigService";
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool GetWFAppBtnInfo(int GNID, string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowApproveBtnConfig", __GetActiveInterfaceName(), "GetWFAppBtnInfo");
      // GNID travels as a 32-bit integer and userID as an ANSI string.
      __Message.WriteInt32("GNID", GNID);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Result is the success flag; dataXml holds the button data and errMsg the server's error
      // text.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool InsertWFAppBtnInfo(string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowApproveBtnConfig", __GetActiveInterfaceName(), "InsertWFAppBtnInfo");
      // The whole button configuration goes as one XML string; only Result and errMsg come back.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool DelWFAppBtnInfo(int GNID, string userID, string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowApproveBtnConfig", __GetActiveInterfaceName(), "DelWFAppBtnInfo");
      __Message.WriteInt32("GNID", GNID);
      __Message.WriteAnsiString("userID", userID);
      // This call sends errMsg along with GNID and userID and reads back only Result.
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool GeConfigWFBtnShow(string GNType, string userID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowApproveBtnConfig", __GetActiveInterfaceName(), "GeConfigWFBtnShow");
      // Selects by a function type string rather than by GNID.
      __Message.WriteAnsiString("GNType", GNType);
      __Message.WriteAnsiString("userID", userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }

    [global::System.Diagnostics.DebuggerStepThrough()]
    public virtual bool SaveWFBtnConfigByFun(string userID, string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "WorkFlowApproveBtnConfig", __GetActiveInterfaceName(), "SaveWFBtnConfigByFun");
      __Message.WriteAnsiString("userID", userID);
      // dataXml is sent as UTF-8 here, unlike the ANSI strings elsewhere in this proxy, so
      // characters outside the ANSI code page are kept intact.
      __Message.WriteUtf8String("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing after the reads readies the shared message for the next call.
      __Message.Clear();
      return __result;
    }

    #endregion
  }
  
  /// <summary>
  /// Factory for creating instances of the IWorkFlowApproveBtnConfigService interface
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RemObjects SDK", "5.0.8.4")]
  public class CoWorkFlowApproveBtnConfigService
  {
    /// <summary>
    /// Creates a new object that implements the IWorkFlowApproveBtnConfigService interface
    /// </summary>
    /// <returns>The new object</returns>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public static IWorkFlowApproveBtnConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      // Returns the interface type, so callers depend only on IWorkFlowApproveBtnConfigService.
      return new WorkFlowApproveBtnConfigService_Proxy(aMessage, aClientChannel);
    }
    
    /// <summary>
    /// Creates a new object that implements the IWorkFlowApproveBtnConfigService interface
    /// </summary>
    /// <returns>The new object</returns>
    [global::System.Diagnostics.DebuggerStepThrough()]
    public static IWorkFlowApproveBtnConfigService Create(IRemoteService aRemoteService)
    {
      return new WorkFlowApproveBtnConfigService_Proxy(aRemoteService);
    }
  }
}
