/*
 * Lets a client call the remote NavigationService through a typed interface. INavigationService
 * lists the operations, and NavigationService_Proxy turns each call into a request message sent
 * over a client channel, then copies the reply into its out parameters; CoNavigationService builds
 * the proxy. Every operation returns a success flag and an errMsg out string. Read operations also
 * return a dataXml string, while write operations send XML, captions or ids. The proxy holds only
 * the message and channel it was given at construction.
 */
using System;
using System.CodeDom;
namespace MinoLix.BL.ROService.NavigationServer
{
  #region	Interface
  
  /// <summary>
  /// Tab ids are int in most of these methods but string in UpdateFlowTab and DeleteFlowTab, so a
  /// caller holding an int id must format it before calling those two.
  /// </summary>
  public interface INavigationService : RemObjects.SDK.IROService
  {
    bool GetFlowNavTabSheet(out String dataXml, out String errMsg);
    bool GetControlInfo(int tabSheetId,out String dataXml, out String errMsg);
    bool GetOtherIcon(int tabSheetId,out String dataXml, out String errMsg);
    bool GetAllFlowControlPos(out String dataXml, out String errMsg);
    bool GetFlowControlById(int id,out string dataXml, out string errMsg);
    bool GetEMFlowView( out string dataXml, out string errMsg);
    bool AddFlowFun(int funId, string picName, int tabId, out string errMsg);
    /// <summary>
    /// Takes keyVal in addition to the funId, picName and tabId that AddFlowFun sends.
    /// </summary>
    bool UpdateFlowFunList(int funId, string picName, int tabId,int keyVal, out string errMsg);
    bool UpdateFlowTab(string caption, string tabId, out string errMsg);
    bool SaveFlowTab(string caption, out string errMsg);
    bool DeleteFlowTab(string tabSheetId, out string errMsg);
    /// <summary>
    /// Input goes in as a single XML string; only the success flag and errMsg come back.
    /// </summary>
    bool SaveFlowControlPos(string dataXml, out string errMsg);
    bool DeleteFlowControlPos(int id, out string errMsg);
    bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg);
    bool ResumeNavConfig(string dataXml, out string errMsg);
  }
  
  #endregion
  #region	Proxy
  
  /// <summary>
  /// Each method below keeps the same order: InitializeRequestMessage, write inputs,
  /// FinalizeMessage, Dispatch, read Result and the outs, Clear. Inputs belong between initialize
  /// and finalize, and outputs are read only after Dispatch has put the reply into the message.
  /// </summary>
  public class NavigationService_Proxy : RemObjects.SDK.Proxy, INavigationService
  {
    #region construction
    // constructors
    public NavigationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    /// <summary>
    /// Overloads that take aOverrideInterfaceName address calls to that name instead of the one
    /// returned by __GetInterfaceName.
    /// </summary>
    public NavigationService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    public NavigationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    public NavigationService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    #endregion
    #region Name/ServiceID
    // GetName/ServiceID
    protected override String __GetInterfaceName()
    {
      // Request messages carry this name unless a constructor supplied an override.
      return "NavigationService";
    }
    #endregion
    #region GetFlowNavTabSheet
    // Implements GetFlowNavTabSheet as defined in INavigationService
    public virtual bool GetFlowNavTabSheet(out String dataXml, out String errMsg)
    {
      // No inputs are written, so the request carries only the operation name.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetFlowNavTabSheet");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Result is read first, then dataXml and errMsg, each by name from the reply now held in
      // __Message.
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clearing after the reads empties the message for the proxy's next call; if Dispatch or a
      // read throws, this line is skipped and no out value reaches the caller.
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetControlInfo
    // Implements GetControlInfo as defined in INavigationService
    public virtual bool GetControlInfo(int tabSheetId, out String dataXml, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetControlInfo");
      // tabSheetId travels as a 32-bit integer, unlike the string tab ids in UpdateFlowTab and
      // DeleteFlowTab.
      __Message.WriteInt32("tabSheetId", tabSheetId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetOtherIcon
    // Implements GetOtherIcon as defined in INavigationService
    public virtual bool GetOtherIcon(int tabSheetId,out String dataXml, out String errMsg)
    {
      // Same shape as GetControlInfo: one Int32 input, then dataXml and errMsg back; only the
      // operation name differs.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetOtherIcon");
      __Message.WriteInt32("tabSheetId", tabSheetId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetAllFlowControlPos
    // Implements GetAllFlowControlPos as defined in INavigationService
    public virtual bool GetAllFlowControlPos(out String dataXml, out String errMsg)
    {
      // Takes no input; like GetFlowNavTabSheet, it sends only the operation name.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetAllFlowControlPos");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetFlowControlById
    // Implements GetFlowControlById as defined in INavigationService
    public virtual bool GetFlowControlById(int id, out String dataXml, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetFlowControlById");
      // The value is written under the name "id", which is how the reply side picks it up.
      __Message.WriteInt32("id", id);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetEMFlowView
    // Implements GetEMFlowView as defined in INavigationService
    public virtual bool GetEMFlowView(out String dataXml, out String errMsg)
    {
      // Another input-free read: the request carries only the operation name, and dataXml comes
      // back.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetEMFlowView");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region AddFlowFun
    // Implements AddFlowFun as defined in INavigationService
    public virtual bool AddFlowFun(int funId, String picName, int tabId, out String errMsg)
    {
      // Write operations such as this one read back only Result and errMsg; no dataXml is
      // returned.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "AddFlowFun");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("picName", picName);
      __Message.WriteInt32("tabId", tabId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      // errMsg is the only out value, so a false result gives the caller no data beyond this text.
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region UpdateFlowFunList
    // Implements UpdateFlowFunList as defined in INavigationService
    public virtual bool UpdateFlowFunList(int funId, String picName, int tabId, int keyVal, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "UpdateFlowFunList");
      __Message.WriteInt32("funId", funId);
      __Message.WriteAnsiString("picName", picName);
      __Message.WriteInt32("tabId", tabId);
      // keyVal is written last, after the same three values that AddFlowFun writes.
      __Message.WriteInt32("keyVal", keyVal);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region UpdateFlowTab
    // Implements UpdateFlowTab as defined in INavigationService
    public virtual bool UpdateFlowTab(String caption, String tabId, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "UpdateFlowTab");
      __Message.WriteAnsiString("caption", caption);
      // tabId is sent as an ANSI string here, whereas GetFlowControlByTabId sends a tab id as
      // Int32.
      __Message.WriteAnsiString("tabId", tabId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region SaveFlowTab
    // Implements SaveFlowTab as defined in INavigationService
    public virtual bool SaveFlowTab(String caption, out String errMsg)
    {
      // Only the caption is sent; unlike UpdateFlowTab, no tab id goes with it.
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "SaveFlowTab");
      __Message.WriteAnsiString("caption", caption);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region DeleteFlowTab
    // Implements DeleteFlowTab as defined in INavigationService
    public virtual bool DeleteFlowTab(String tabSheetId, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "DeleteFlowTab");
      // tabSheetId is written as a string, although GetControlInfo and GetOtherIcon send a tab
      // sheet id as Int32.
      __Message.WriteAnsiString("tabSheetId", tabSheetId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region SaveFlowControlPos
    // Implements SaveFlowControlPos as defined in INavigationService
    public virtual bool SaveFlowControlPos(String dataXml, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "SaveFlowControlPos");
      // The whole control-position payload travels as one XML string in a single call.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region DeleteFlowControlPos
    // Implements DeleteFlowControlPos as defined in INavigationService
    public virtual bool DeleteFlowControlPos(int id, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "DeleteFlowControlPos");
      // The id is sent as Int32, matching GetFlowControlById, and only the success flag and errMsg
      // come back.
      __Message.WriteInt32("id", id);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region GetFlowControlByTabId
    // Implements GetFlowControlByTabId as defined in INavigationService
    public virtual bool GetFlowControlByTabId(int tabId, out String dataXml, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "GetFlowControlByTabId");
      // tabId is sent as Int32 here, and the matching controls come back in dataXml.
      __Message.WriteInt32("tabId", tabId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
    #region ResumeNavConfig
    // Implements ResumeNavConfig as defined in INavigationService
    public virtual bool ResumeNavConfig(String dataXml, out String errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "NavigationService", __GetActiveInterfaceName(), "ResumeNavConfig");
      // The configuration to restore is sent as one XML string; only the success flag and errMsg
      // come back.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __result = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __result;
    }
    #endregion
  }
  #endregion
  #region	ClassFactory
  
  /// <summary>
  /// Factory methods return the interface type, so callers never name NavigationService_Proxy.
  /// </summary>
  public class CoNavigationService
  {
    public static INavigationService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new NavigationService_Proxy(aMessage, aClientChannel);
    }
    /// <summary>
    /// Builds the proxy from a remote service object instead of an explicit message and channel.
    /// </summary>
    public static INavigationService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new NavigationService_Proxy(aRemoteService);
    }
  }
  #endregion
}
