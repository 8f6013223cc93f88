using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.GanttService {
  /// 
  /// The Invoker for service: ROService.GanttService (GanttService)
  /// This class handles all aspects of deserializing/reading the request, invoking the 
  /// right method on GanttService, and serializing and writing the response.
  /// 
  [RemObjects.SDK.Server.InvokerAttribute()]
  public partial class GanttService_Invoker : Invoker {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GanttService_Invoker() {
      this.__setupServiceInfo();
    }
    
    /// 
    /// Invokes the GetGanttDS method on the GanttService class
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetGanttDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // Only NodePlanID comes from the request. The three XML strings and ErrMsg are out
      // parameters that the service fills in.
      System.String NodePlanID = __Message.ReadAnsiString("NodePlanID");
      System.String pDataXml;
      System.String pdDataXml;
      System.String paDataXml;
      System.String ErrMsg;
      System.Boolean __result;
      // The response is started only after this call returns. If GetGanttDS throws, nothing below
      // runs and no reply is written here.
      __result = ((IGanttService)(__Instance)).GetGanttDS(NodePlanID, out pDataXml, out pdDataXml, out paDataXml, out ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "Gantt", "GanttService", "GetGanttDS");
      // The flag and every out string are written on each call, failure included, so the client
      // always gets ErrMsg alongside Result.
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("pDataXml", pDataXml);
      __Message.WriteAnsiString("pdDataXml", pdDataXml);
      __Message.WriteAnsiString("paDataXml", paDataXml);
      __Message.WriteAnsiString("ErrMsg", ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.roDefault;
    }
  }
  
  
  /// 
  /// The Activator for service: ROService.GanttService.GanttService (Version: 1.0.0.0, GUID: 9B0E2142E7D3436E96DA43C900FFBBF0)
  /// This class handles the creation instances of the ROService.GanttService.GanttService class depending on different activation models
  /// (i.e. per message, per client and per server). End users should typically not access this manually.
  /// 
  [RemObjects.SDK.ActivatorAttribute()]
  public partial class GanttService_Activator : ServiceActivator {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public GanttService_Activator() {
      this.__setupServiceInfo();
    }
    
    /// 
    /// Creates an instance of the GanttService class. Override this method if you 
    /// have a more elaborate construction scheme.
    /// 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IROService CreateInstance() {
      // Each call builds a new GanttService, so instances share no state through this activator.
      return new ContractMgrService.ROService.GanttService.GanttService();
    }
  }
}
