/*
 * Server-side dispatch for ReportService. Each static Invoke_ method reads the request parameters
 * from the incoming message and calls the matching IReportService method on the given instance. It
 * then rewrites the same message as the response, holding the bool result and the out strings. The
 * four Open methods share one shape and differ only in which parameters they read; they wrap the
 * work in try/finally so the ObjectDisposer is always released. GetAssRptTemplateData has no
 * disposer and no try/finally.
 */
namespace MinoLix.BL.ROService.ReportServer {
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;


  /// <summary>
  /// Marked as an invoker so the RemObjects server can use its static Invoke_ methods to dispatch
  /// ReportService calls.
  /// </summary>
  [RemObjects.SDK.Server.Invoker()]
  public class ReportService_Invoker : Invoker {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ReportService_Invoker() : 
        base() {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_OpenBSDataControllerRep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      // A capacity of 1 fits the single object added below, the user XML string.
      ObjectDisposer loObjectDisposer = new ObjectDisposer(1);
      try {
        // The user XML is read as UTF-8, while guid and the outgoing strings use ANSI, so this is
        // the only parameter read in a Unicode encoding.
        string lusrAndIDFlagXml = __Message.ReadUtf8String("userAndTempIDXml");
        bool lAZip = __Message.ReadBoolean("AZip");
        string lguid = __Message.ReadAnsiString("guid");
        int lreportType = __Message.ReadInt32("reportType");

        // Add disposer object and exception exemptions
        loObjectDisposer.Add(lusrAndIDFlagXml);
        
        // Invoke actual method
        string lPORepStr;
        string lPOerror;
        bool lResult;

        // The cast throws InvalidCastException if the instance does not implement IReportService.
        // The out strings are written back whatever lResult is.
        lResult = ((IReportService)(__Instance)).OpenBSDataControllerRep(lusrAndIDFlagXml, lAZip, lguid, lreportType, out lPORepStr, out lPOerror);

        // The request message is reused as the response, so all reads must come before this call.
        // The clients must read back the exact names written below.
        __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportService", "ReportService", "OpenBSDataControllerRep");
        __Message.WriteBoolean("Result", lResult);
        __Message.WriteAnsiString("PORepStr", lPORepStr);
        __Message.WriteAnsiString("POerror", lPOerror);
        // The response is complete for the channel to send only after FinalizeMessage.
        __Message.FinalizeMessage();
        
        // Set response options
        __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
      finally {
        // Runs on success and on exception, so the added object is disposed even when the report
        // call throws.
        loObjectDisposer.Dispose();
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_OpenBSDataVindicatorRep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      ObjectDisposer loObjectDisposer = new ObjectDisposer(1);
      try {
        string lusrAndIDFlagXml = __Message.ReadUtf8String("userAndTempIDXml");
        bool lAZip = __Message.ReadBoolean("AZip");
        // Same parameters as the controller report, minus guid.
        int lreportType = __Message.ReadInt32("reportType");

        // Add disposer object and exception exemptions
        loObjectDisposer.Add(lusrAndIDFlagXml);
        
        // Invoke actual method
        string lPORepStr;
        string lPOerror;
        bool lResult;

        lResult = ((IReportService)(__Instance)).OpenBSDataVindicatorRep(lusrAndIDFlagXml, lAZip, lreportType, out lPORepStr, out lPOerror);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportService", "ReportService", "OpenBSDataVindicatorRep");
        __Message.WriteBoolean("Result", lResult);
        __Message.WriteAnsiString("PORepStr", lPORepStr);
        __Message.WriteAnsiString("POerror", lPOerror);
        __Message.FinalizeMessage();
        
        // Set response options
        __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
      finally {
        loObjectDisposer.Dispose();
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_OpenBSFreeWFRep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      ObjectDisposer loObjectDisposer = new ObjectDisposer(1);
      try {
        string lusrAndIDFlagXml = __Message.ReadUtf8String("userAndTempIDXml");
        bool lAZip = __Message.ReadBoolean("AZip");
        int lreportType = __Message.ReadInt32("reportType");

        // Add disposer object and exception exemptions
        loObjectDisposer.Add(lusrAndIDFlagXml);
        
        // Invoke actual method
        string lPORepStr;
        string lPOerror;
        bool lResult;

        lResult = ((IReportService)(__Instance)).OpenBSFreeWFRep(lusrAndIDFlagXml, lAZip, lreportType, out lPORepStr, out lPOerror);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportService", "ReportService", "OpenBSFreeWFRep");
        __Message.WriteBoolean("Result", lResult);
        __Message.WriteAnsiString("PORepStr", lPORepStr);
        __Message.WriteAnsiString("POerror", lPOerror);
        __Message.FinalizeMessage();
        
        // Set response options
        __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
      finally {
        loObjectDisposer.Dispose();
      }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_OpenBSFixedWFRep(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      ObjectDisposer loObjectDisposer = new ObjectDisposer(1);
      try {
        string lusrAndIDFlagXml = __Message.ReadUtf8String("userAndTempIDXml");
        // The extra fixed-workflow id is read between the user XML and AZip, and is passed to
        // OpenBSFixedWFRep in that position.
        string lAFixWFID = __Message.ReadAnsiString("AFixWFID");
        bool lAZip = __Message.ReadBoolean("AZip");
        int lreportType = __Message.ReadInt32("reportType");

        // Add disposer object and exception exemptions
        loObjectDisposer.Add(lusrAndIDFlagXml);
        
        // Invoke actual method
        string lPORepStr;
        string lPOerror;
        bool lResult;

        lResult = ((IReportService)(__Instance)).OpenBSFixedWFRep(lusrAndIDFlagXml, lAFixWFID, lAZip, lreportType, out lPORepStr, out lPOerror);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportService", "ReportService", "OpenBSFixedWFRep");
        __Message.WriteBoolean("Result", lResult);
        __Message.WriteAnsiString("PORepStr", lPORepStr);
        __Message.WriteAnsiString("POerror", lPOerror);
        __Message.FinalizeMessage();
        
        // Set response options
        __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
      finally {
        loObjectDisposer.Dispose();
      }
    }
    
    /// <summary>
    /// Unlike the report invokers, this reads only integer, boolean and ANSI parameters and
    /// registers nothing for disposal, so it has no try/finally.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Invoke_GetAssRptTemplateData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
      int lfunId = __Message.ReadInt32("funId");
      bool lcomUseRpt = __Message.ReadBoolean("comUseRpt");
      string lpositionID = __Message.ReadAnsiString("positionID");
      string ltype = __Message.ReadAnsiString("type");

      // Invoke actual method
      string ldataXml;
      string lerrorMsg;
      bool lresult;

      lresult = ((IReportService)(__Instance)).GetAssRptTemplateData(lfunId, lcomUseRpt, lpositionID, ltype, out ldataXml, out lerrorMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "ReportService", "ReportService", "GetAssRptTemplateData");
      // The names here are lowercase result and errorMsg, unlike Result and POerror in the report
      // responses, and clients must read these exact names.
      __Message.WriteBoolean("result", lresult);
      __Message.WriteAnsiString("dataXml", ldataXml);
      __Message.WriteAnsiString("errorMsg", lerrorMsg);
      __Message.FinalizeMessage();
      
      // Set response options
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
}
