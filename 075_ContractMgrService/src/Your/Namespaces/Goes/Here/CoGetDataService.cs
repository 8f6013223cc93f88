/*
 * Server-side dispatch for the GetDataService chart operations under RemObjects SDK. Each static
 * Invoke_ method reads the request's named inputs from the message and calls the matching method
 * on the service instance, cast to IGetDataService. It then reuses the same message to write
 * Result and the out strings back as the response. GetDataService_Activator supplies the instance
 * these methods receive by constructing a new GetDataService.
 */
namespace Your.Namespaces.Goes.Here
{ 
  using System;
  using RemObjects.SDK.Server;
  using RemObjects.SDK;

  [RemObjects.SDK.Server.Invoker()]
  public class GetDataService_Invoker : Invoker
  { 
    /// <summary>
    /// Reads SchemeID and returns the service's flag with dataXml and errMsg.
    /// </summary>
    public static void Invoke_GetFlashChartSchemeDS(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    { 
      int SchemeID = __Message.ReadInt32("SchemeID");
      string dataXml;
      string errMsg;
      // All inputs are read before InitializeResponseMessage, because the same message object is
      // then rewritten as the reply.
      System.Boolean __Result = ((IGetDataService)__Instance).GetFlashChartSchemeDS(SchemeID, out dataXml, out errMsg);

      // The reply is labelled with FlashChartService as the service name, GetDataService as the
      // interface and the operation name, while the payload is written by name below.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FlashChartService", "GetDataService", "GetFlashChartSchemeDS");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();

      // None of these calls asks for special response handling.
      __oResponseOptions = ResponseOptions.None;
    }
  
    /// <summary>
    /// Same inputs and outputs as GetFlashChartSchemeDS, but routed to GetChartSchemeDSForGraph.
    /// </summary>
    public static void Invoke_GetChartSchemeDSForGraph(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    { 
      int SchemeID = __Message.ReadInt32("SchemeID");
      string dataXml;
      string errMsg;
      System.Boolean __Result = ((IGetDataService)__Instance).GetChartSchemeDSForGraph(SchemeID, out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FlashChartService", "GetDataService", "GetChartSchemeDSForGraph");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();

      __oResponseOptions = ResponseOptions.None;
    }
  
    /// <summary>
    /// Reads four inputs (SchemeID, OrdrID, SearchYear and UserId) and returns four strings beside
    /// the flag: dataXml, DisposeDataType, OutX_AxisFieldType and errMsg.
    /// </summary>
    public static void Invoke_GetModelTypChartData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    { 
      int SchemeID = __Message.ReadInt32("SchemeID");
      int OrdrID = __Message.ReadInt32("OrdrID");
      int SearchYear = __Message.ReadInt32("SearchYear");
      string UserId = __Message.ReadAnsiString("UserId");
      string dataXml;
      string DisposeDataType;
      string OutX_AxisFieldType;
      string errMsg;
      System.Boolean __Result = ((IGetDataService)__Instance).GetModelTypChartData(SchemeID, OrdrID, SearchYear, UserId, out dataXml, out DisposeDataType, out OutX_AxisFieldType, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FlashChartService", "GetDataService", "GetModelTypChartData");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("DisposeDataType", DisposeDataType);
      __Message.WriteAnsiString("OutX_AxisFieldType", OutX_AxisFieldType);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();

      __oResponseOptions = ResponseOptions.None;
    }
  
    /// <summary>
    /// Same shape as GetModelTypChartData, except that a guid string takes the place of SearchYear.
    /// </summary>
    public static void Invoke_GetChartSourceDSByGuid(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    { 
      int SchemeID = __Message.ReadInt32("SchemeID");
      int OrdrID = __Message.ReadInt32("OrdrID");
      string guid = __Message.ReadAnsiString("guid");
      string UserId = __Message.ReadAnsiString("UserId");
      string dataXml;
      string DisposeDataType;
      string OutX_AxisFieldType;
      string errMsg;
      System.Boolean __Result = ((IGetDataService)__Instance).GetChartSourceDSByGuid(SchemeID, OrdrID, guid, UserId, out dataXml, out DisposeDataType, out OutX_AxisFieldType, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FlashChartService", "GetDataService", "GetChartSourceDSByGuid");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("DisposeDataType", DisposeDataType);
      __Message.WriteAnsiString("OutX_AxisFieldType", OutX_AxisFieldType);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();

      __oResponseOptions = ResponseOptions.None;
    }
  }

  [RemObjects.SDK.Activator()]
  public class GetDataService_Activator : ServiceActivator
  { 
    /// <summary>
    /// Every call to CreateInstance builds a fresh GetDataService; nothing is cached here.
    /// </summary>
    public override IROService CreateInstance() { return new GetDataService(); }
  }
}
