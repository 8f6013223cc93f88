/*
 * Client-side RemObjects SDK proxy for a region lookup service, plus the CoRegionService factory
 * that returns the proxy as IRegionService. The three calls form a drill-down: GetCountry takes no
 * input, GetProvince takes a country and GetCityAndPost takes a province. Each call returns a
 * success flag, an XML payload and an error text. Every call follows the same cycle on the proxy's
 * message: initialize the request, write inputs by name, finalize, dispatch over the channel, read
 * Result, dataXml and errMsg, then clear.
 */
using System;
using RemObjects.SDK;
using MinoLix.Common;

namespace MinoLix.BL.ROService.RegionServer
{
    /// <summary>
    /// The base Proxy holds the message and channel; this class only maps interface methods to
    /// named remote operations.
    /// </summary>
    public class RegionService_Proxy : RemObjects.SDK.Proxy, IRegionService, RemObjects.SDK.IROService
    {


      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public RegionService_Proxy(IMessage aMessage, IClientChannel aClientChannel): base(aMessage, aClientChannel) {}

      /// <summary>
      /// The override name replaces "RegionService" as the interface name sent with requests.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public RegionService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName): base(aMessage, aClientChannel, aOverrideInterfaceName) {}

      /// <summary>
      /// Uses the message and channel of an existing remote service.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public RegionService_Proxy(IRemoteService aRemoteService): base(aRemoteService) {}

      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public RegionService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName): base(aRemoteService, aOverrideInterfaceName) {}

      /// <summary>
      /// Default interface name; it matches the service name passed to InitializeRequestMessage
      /// below.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       protected override String __GetInterfaceName() {
        return "RegionService";
      }




      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public virtual bool GetCountry(
    out String dataXml, 
    out String errMsg) {
        // There are no inputs, so the request is finalized right after it is initialized.
        __Message.InitializeRequestMessage(__ClientChannel, "RegionService", this.__GetActiveInterfaceName(), "GetCountry");
        __Message.FinalizeMessage();
        
        // After Dispatch returns, the message holds the reply, which is read by field name.
        __ClientChannel.Dispatch(__Message);
        bool result = __Message.ReadBoolean("Result");
        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();

        return result;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public virtual bool GetProvince(
    String country, 
    out String dataXml, 
    out String errMsg) {
        // country is sent as an ANSI string, as are province and the returned XML and error text.
        __Message.InitializeRequestMessage(__ClientChannel, "RegionService", this.__GetActiveInterfaceName(), "GetProvince");      
        __Message.WriteAnsiString("country", country);
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        bool result = __Message.ReadBoolean("Result");
        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        // Clears the message so the next call on this proxy starts from a clean request.
        __Message.Clear();

        return result;
      }

      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public virtual bool GetCityAndPost(
    String province, 
    out String dataXml, 
    out String errMsg) {
        // Third level of the lookup: sends a province name and reads back the XML result.
        __Message.InitializeRequestMessage(__ClientChannel, "RegionService", this.__GetActiveInterfaceName(), "GetCityAndPost");      
        __Message.WriteAnsiString("province", province);
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        bool result = __Message.ReadBoolean("Result");
        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();

        return result;
      }




    }


  /// <summary>
  /// Factory that hides the proxy class behind the IRegionService interface.
  /// </summary>
  public class CoRegionService
  {

    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IRegionService Create(IMessage aMessage, IClientChannel aClientChannel) {
      return new RegionService_Proxy(aMessage, aClientChannel);
    }

    [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IRegionService Create(IRemoteService aRemoteService) {
      return new RegionService_Proxy(aRemoteService);
    }
  }
}
