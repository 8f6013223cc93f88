/*
 * Dispatches RemObjects SDK requests for the NavigationService remote service. Each static Invoke_
 * method reads its named input parameters from the request message and casts the service instance
 * to INavigationService. It then calls the matching method and reuses the same message for the
 * response. The response carries the Boolean result first and then each out string, and is
 * finalized. The activator gives the SDK a new NavigationService from each CreateInstance call.
 * Failures are reported only through the Boolean result and errMsg; the invokers themselves catch
 * no exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.NavigationServer {
  /// 
  /// The Invoker for service: NavigationService (NavigationService)
  /// This class handles all aspects of deserializing/reading the request, invoking the 
  /// right method on NavigationService, and serializing and writing the response.
  /// 
  [RemObjects.SDK.Server.InvokerAttribute()]
  public partial class NavigationService_Invoker : Invoker {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NavigationService_Invoker() {
      // The activator's constructor makes the same setup call, so both objects are prepared the
      // same way before the SDK uses them.
      this.__setupServiceInfo();
    }
    
    /// 
    /// Invokes the GetFlowNavTabSheet method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetFlowNavTabSheet(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // No input is read from the request because this call takes only out parameters.
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      // The cast throws InvalidCastException if the supplied instance does not implement
      // INavigationService, and that happens before any response is written.
      __result = ((INavigationService)(__Instance)).GetFlowNavTabSheet(out dataXml, out errMsg);
      // The response is initialized only after the service call returns, so an exception thrown by
      // the service leaves no partial response written here.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetFlowNavTabSheet");
      // Result is written first, followed by the out values in the order of the method's out
      // parameters. A client reading by this layout must expect the same order.
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      // FinalizeMessage closes the response, and roDefault asks the SDK for no special response
      // handling.
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetControlInfo method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetControlInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // tabSheetId is read as a 32-bit integer under the exact field name "tabSheetId"; a client
      // must send it with that name and type.
      System.Int32 tabSheetId = __Message.ReadInt32("tabSheetId");
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      // dataXml and errMsg are filled by the service and are written back even when the result is
      // false.
      __result = ((INavigationService)(__Instance)).GetControlInfo(tabSheetId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetControlInfo");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetOtherIcon method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetOtherIcon(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Reads the same Int32 tabSheetId field as GetControlInfo and returns the same
      // dataXml/errMsg pair.
      System.Int32 tabSheetId = __Message.ReadInt32("tabSheetId");
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).GetOtherIcon(tabSheetId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetOtherIcon");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetAllFlowControlPos method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetAllFlowControlPos(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Like GetFlowNavTabSheet, this call takes no inputs and returns only the result, dataXml
      // and errMsg.
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).GetAllFlowControlPos(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetAllFlowControlPos");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetFlowControlById method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetFlowControlById(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // The control is selected by an Int32 field named "id".
      System.Int32 id = __Message.ReadInt32("id");
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).GetFlowControlById(id, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetFlowControlById");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetEMFlowView method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetEMFlowView(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // No request fields are read; the response carries the result, dataXml and errMsg.
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).GetEMFlowView(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetEMFlowView");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the AddFlowFun method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_AddFlowFun(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // The three inputs are read as funId, picName and tabId, in the same order as the service
      // method's parameters.
      System.Int32 funId = __Message.ReadInt32("funId");
      System.String picName = __Message.ReadAnsiString("picName");
      System.Int32 tabId = __Message.ReadInt32("tabId");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).AddFlowFun(funId, picName, tabId, out errMsg);
      // This response has no dataXml: only Result and errMsg are written.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "AddFlowFun");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the UpdateFlowFunList method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateFlowFunList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      System.Int32 funId = __Message.ReadInt32("funId");
      System.String picName = __Message.ReadAnsiString("picName");
      System.Int32 tabId = __Message.ReadInt32("tabId");
      // keyVal is the one extra input compared with AddFlowFun; the other three fields are read
      // the same way.
      System.Int32 keyVal = __Message.ReadInt32("keyVal");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).UpdateFlowFunList(funId, picName, tabId, keyVal, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "UpdateFlowFunList");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the UpdateFlowTab method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateFlowTab(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      System.String caption = __Message.ReadAnsiString("caption");
      // Here tabId is read as an ANSI string, although AddFlowFun and UpdateFlowFunList read a
      // field of the same name as Int32. Clients must send the type each method expects.
      System.String tabId = __Message.ReadAnsiString("tabId");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).UpdateFlowTab(caption, tabId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "UpdateFlowTab");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the SaveFlowTab method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_SaveFlowTab(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // caption is the only input, and the response again carries only Result and errMsg.
      System.String caption = __Message.ReadAnsiString("caption");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).SaveFlowTab(caption, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "SaveFlowTab");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the DeleteFlowTab method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteFlowTab(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // tabSheetId is read as a string here, while GetControlInfo and GetOtherIcon read a field of
      // that name as Int32.
      System.String tabSheetId = __Message.ReadAnsiString("tabSheetId");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).DeleteFlowTab(tabSheetId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "DeleteFlowTab");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the SaveFlowControlPos method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_SaveFlowControlPos(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // dataXml is an input in this call, sent by the client, not returned by the service.
      System.String dataXml = __Message.ReadAnsiString("dataXml");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).SaveFlowControlPos(dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "SaveFlowControlPos");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the DeleteFlowControlPos method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteFlowControlPos(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // The position entry is selected by an Int32 "id", the same field name and type used by
      // GetFlowControlById.
      System.Int32 id = __Message.ReadInt32("id");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).DeleteFlowControlPos(id, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "DeleteFlowControlPos");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the GetFlowControlByTabId method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetFlowControlByTabId(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // tabId is read as Int32 here, unlike the string tabId read by UpdateFlowTab.
      System.Int32 tabId = __Message.ReadInt32("tabId");
      System.String dataXml;
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).GetFlowControlByTabId(tabId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "GetFlowControlByTabId");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
    
    /// 
    /// Invokes the ResumeNavConfig method on the NavigationService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_ResumeNavConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // As in SaveFlowControlPos, dataXml flows from client to service and only Result and errMsg
      // come back.
      System.String dataXml = __Message.ReadAnsiString("dataXml");
      System.String errMsg;
      System.Boolean __result;
      __result = ((INavigationService)(__Instance)).ResumeNavConfig(dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "NavigationService", "NavigationService", "ResumeNavConfig");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }
  
  
  /// 
  /// The Activator for service: MinoLix.BL.ROService.NavigationServer.NavigationService (Version: 1.0.0.0, GUID: 8C7039A7AA8F4948AC586F7BB22BD09B)
  /// This class handles the creation instances of the MinoLix.BL.ROService.NavigationServer.NavigationService class depending on different activation models
  /// (i.e. per message, per client and per server). End users should typically not access this manually.
  /// 
  [RemObjects.SDK.ActivatorAttribute()]
  public partial class NavigationService_Activator : ServiceActivator {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public NavigationService_Activator() {
      // The same setup call runs in the invoker's constructor.
      this.__setupServiceInfo();
    }
    
    /// 
    /// Creates an instance of the NavigationService class. Override this method if you 
    /// have a more elaborate construction scheme.
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance() {
      // Each call returns a fresh NavigationService, so no service state is shared between
      // instances this activator creates.
      return new MinoLix.BL.ROService.NavigationServer.NavigationService();
    }
  }
}
