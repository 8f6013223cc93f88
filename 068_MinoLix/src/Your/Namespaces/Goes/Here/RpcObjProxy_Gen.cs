/*
 * Client side of a remote chart-data service built on the RemObjects SDK. IGetDataService declares
 * four calls that each return a Boolean result plus the data XML and an error message as out
 * strings. GetDataService_Proxy implements them by writing the inputs into the proxy's one message
 * object, dispatching it through the client channel, and reading the reply back from that same
 * object. CoGetDataService builds a proxy and returns it typed as the interface.
 */
using System;
using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here {
  public interface IGetDataService
  {
    Boolean GetFlashChartSchemeDS(Int32 SchemeID, out String dataXml, out String errMsg);

    Boolean GetChartSchemeDSForGraph(Int32 SchemeID, out String dataXml, out String errMsg);

    Boolean GetModelTypChartData(Int32 SchemeID, Int32 OrdrID, Int32 SearchYear, String UserId, out String dataXml, out String DisposeDataType, out String OutX_AxisFieldType, out String errMsg);

    Boolean GetChartSourceDSByGuid(Int32 SchemeID, Int32 OrdrID, String guid, String UserId, out String dataXml, out String DisposeDataType, out String OutX_AxisFieldType, out String errMsg);

  }


  public class GetDataService_Proxy : RemObjects.SDK.Proxy, IGetDataService, RemObjects.SDK.IROService {
    public GetDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
    }
    
    public GetDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    public GetDataService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {
    }
    
    public GetDataService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Default interface name given to the base class; constructors taking aOverrideInterfaceName
    /// supply another, and each call sends __GetActiveInterfaceName() rather than this literal.
    /// </summary>
    protected override string __GetInterfaceName() {
      return "GetDataService";
    }

    public virtual Boolean GetFlashChartSchemeDS(Int32 SchemeID, out String dataXml, out String errMsg) {
      // The service name sent is the fixed literal FlashChartService while the interface name
      // comes from __GetActiveInterfaceName, so the two need not match.
      __Message.InitializeRequestMessage(this.__ClientChannel, "FlashChartService", this.__GetActiveInterfaceName(), "GetFlashChartSchemeDS");
      __Message.WriteInt32("SchemeID", SchemeID);
      // Inputs must all be written between InitializeRequestMessage and FinalizeMessage; Dispatch
      // then sends the request and the reply is read from the same message.
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // The Boolean Result is read first, then each out string by its field name.
      Boolean __result = __Message.ReadBoolean(@"Result");
      dataXml = __Message.ReadAnsiString(@"dataXml");
      errMsg = __Message.ReadAnsiString(@"errMsg");
      // Clearing resets the shared message for the next call; because every method on this proxy
      // uses this one object, one call must reach this point before another begins.
      __Message.Clear();
      return __result;
    }

    public virtual Boolean GetChartSchemeDSForGraph(Int32 SchemeID, out String dataXml, out String errMsg) {
      __Message.InitializeRequestMessage(this.__ClientChannel, "FlashChartService", this.__GetActiveInterfaceName(), "GetChartSchemeDSForGraph");
      __Message.WriteInt32("SchemeID", SchemeID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      Boolean __result = __Message.ReadBoolean(@"Result");
      dataXml = __Message.ReadAnsiString(@"dataXml");
      errMsg = __Message.ReadAnsiString(@"errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// Same sequence as above with three integers and UserId as inputs, and two extra out strings
    /// read between dataXml and errMsg.
    /// </summary>
    public virtual Boolean GetModelTypChartData(Int32 SchemeID, Int32 OrdrID, Int32 SearchYear, String UserId, out String dataXml, out String DisposeDataType, out String OutX_AxisFieldType, out String errMsg) {
      __Message.InitializeRequestMessage(this.__ClientChannel, "FlashChartService", this.__GetActiveInterfaceName(), "GetModelTypChartData");
      __Message.WriteInt32("SchemeID", SchemeID);
      __Message.WriteInt32("OrdrID", OrdrID);
      __Message.WriteInt32("SearchYear", SearchYear);
      // Every string field in this proxy, in and out, goes through the Ansi string writer and
      // reader.
      __Message.WriteAnsiString("UserId", UserId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      Boolean __result = __Message.ReadBoolean(@"Result");
      dataXml = __Message.ReadAnsiString(@"dataXml");
      DisposeDataType = __Message.ReadAnsiString(@"DisposeDataType");
      OutX_AxisFieldType = __Message.ReadAnsiString(@"OutX_AxisFieldType");
      errMsg = __Message.ReadAnsiString(@"errMsg");
      __Message.Clear();
      return __result;
    }

    /// <summary>
    /// Identical to GetModelTypChartData except that a guid string is sent in place of SearchYear.
    /// </summary>
    public virtual Boolean GetChartSourceDSByGuid(Int32 SchemeID, Int32 OrdrID, String guid, String UserId, out String dataXml, out String DisposeDataType, out String OutX_AxisFieldType, out String errMsg) {
      __Message.InitializeRequestMessage(this.__ClientChannel, "FlashChartService", this.__GetActiveInterfaceName(), "GetChartSourceDSByGuid");
      __Message.WriteInt32("SchemeID", SchemeID);
      __Message.WriteInt32("OrdrID", OrdrID);
      __Message.WriteAnsiString("guid", guid);
      __Message.WriteAnsiString("UserId", UserId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      Boolean __result = __Message.ReadBoolean(@"Result");
      dataXml = __Message.ReadAnsiString(@"dataXml");
      DisposeDataType = __Message.ReadAnsiString(@"DisposeDataType");
      OutX_AxisFieldType = __Message.ReadAnsiString(@"OutX_AxisFieldType");
      errMsg = __Message.ReadAnsiString(@"errMsg");
      __Message.Clear();
      return __result;
    }
  }

  /// <summary>
  /// Each Create call builds a new proxy and returns it as IGetDataService, so callers depend on
  /// the interface rather than on GetDataService_Proxy.
  /// </summary>
  public class CoGetDataService {
    public static IGetDataService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return new GetDataService_Proxy(aMessage, aClientChannel);
    }
    
    public static IGetDataService Create(IRemoteService aRemoteService) {
      return new GetDataService_Proxy(aRemoteService);
    }
  }
}
