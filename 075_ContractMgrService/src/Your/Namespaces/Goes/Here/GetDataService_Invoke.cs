/*
 * Client-side proxy for a remote service whose requests name FlashChartService. Each method writes
 * its arguments into a request message, dispatches it on the client channel, reads Result and the
 * out values from the same message, then clears it. The same __Message object carries every call,
 * so the final Clear readies it for the next one. CoGetDataService wraps construction so callers
 * receive the proxy typed as IGetDataService.
 */
namespace Your.Namespaces.Goes.Here
{

  using System;
  using RemObjects.SDK;
  using RemObjects.SDK.Server;

  public class GetDataService_Proxy : Proxy, IGetDataService
  {
    /// <summary>
    /// The four constructors differ only in whether they start from a message and channel or from
    /// an IRemoteService, and whether they pass an override interface name to the base class.
    /// </summary>
    public GetDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) 
          : base(aMessage,aClientChannel)
    {
    }
    
    public GetDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) 
          : base(aMessage,aClientChannel, aOverrideInterfaceName)
    {
    }
    
    public GetDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) 
          : base(aRemoteService)
    {
    }
    
    public GetDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) 
          : base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    protected override System.String __GetInterfaceName()
    {
      return "GetDataService";
    }
    
    //Interface Implementation
    
    public virtual bool GetFlashChartSchemeDS(int SchemeID, out string dataXml, out string errMsg)
    {
      // The service name is fixed as FlashChartService, while the interface name comes from
      // __GetActiveInterfaceName, so the two can differ.
      __Message.InitializeRequestMessage(__ClientChannel, "FlashChartService", __GetActiveInterfaceName(), "GetFlashChartSchemeDS");
      __Message.WriteInt32("SchemeID", SchemeID);
            
      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
      
      // Values are read by name in the order Result, dataXml, errMsg, after Dispatch has filled
      // the message with the reply.
      bool __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      
      __Message.Clear();
            
      return __Result;
    }
    
    public virtual bool GetChartSchemeDSForGraph(int SchemeID, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "FlashChartService", __GetActiveInterfaceName(), "GetChartSchemeDSForGraph");
      __Message.WriteInt32("SchemeID", SchemeID);
            
      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
      
      bool __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      
      __Message.Clear();
            
      return __Result;
    }
    
    /// <summary>
    /// Unlike the two scheme-only calls, this one also sends OrdrID, SearchYear and UserId, and
    /// returns DisposeDataType and OutX_AxisFieldType alongside dataXml.
    /// </summary>
    public virtual bool GetModelTypChartData(int SchemeID, int OrdrID, int SearchYear, string UserId, out string dataXml, out string DisposeDataType, out string OutX_AxisFieldType, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "FlashChartService", __GetActiveInterfaceName(), "GetModelTypChartData");
      __Message.WriteInt32("SchemeID", SchemeID);
      __Message.WriteInt32("OrdrID", OrdrID);
      __Message.WriteInt32("SearchYear", SearchYear);
      __Message.WriteAnsiString("UserId", UserId);
            
      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
      
      bool __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      DisposeDataType = __Message.ReadAnsiString("DisposeDataType");
      OutX_AxisFieldType = __Message.ReadAnsiString("OutX_AxisFieldType");
      errMsg = __Message.ReadAnsiString("errMsg");
      
      __Message.Clear();
            
      return __Result;
    }
    
    /// <summary>
    /// Same outputs as GetModelTypChartData, but the third input is a guid string in place of
    /// SearchYear.
    /// </summary>
    public virtual bool GetChartSourceDSByGuid(int SchemeID, int OrdrID, string guid, string UserId, out string dataXml, out string DisposeDataType, out string OutX_AxisFieldType, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "FlashChartService", __GetActiveInterfaceName(), "GetChartSourceDSByGuid");
      __Message.WriteInt32("SchemeID", SchemeID);
      __Message.WriteInt32("OrdrID", OrdrID);
      __Message.WriteAnsiString("guid", guid);
      __Message.WriteAnsiString("UserId", UserId);
      
      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
      
      bool __Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      DisposeDataType = __Message.ReadAnsiString("DisposeDataType");
      OutX_AxisFieldType = __Message.ReadAnsiString("OutX_AxisFieldType");
      errMsg = __Message.ReadAnsiString("errMsg");
      
      __Message.Clear();
            
      return __Result;
    }
  }

  public class CoGetDataService
  {
    /// <summary>
    /// Builds a proxy over an existing message and channel, without an override interface name.
    /// </summary>
    public static IGetDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new GetDataService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Builds a proxy from an IRemoteService, again without an override interface name.
    /// </summary>
    public static IGetDataService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new GetDataService_Proxy(aRemoteService);
    }
  }
}
