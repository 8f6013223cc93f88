using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchOperServer
{
using RemObjects.SDK.IntraMessaging;


  /// <summary>
  /// Class factory for the BatchOperateServerService Class. You can use the static Create methods
  /// on this class for supplying message and channel parameters, or a remote service.
  /// </summary>
  /// <example>
  /// Normal use of the factory would be something like:
  /// [code]
  /// var RemObject : TRemObjectClass; // Declare these any way you see fit
  ///
  /// var MyInterface : InterfaceDefinition;
  /// MyInterface = class<MyInterface>(Createxxx(RemObject.Message, RemObject.Channel));
  /// MyInterface.SomeFunctionCall(); // Now call any function on the Interface to call the service
  /// [/code]
  /// </example>
  public class CoBatchOperateServerService
  {

    /// <summary>
    /// Create a new instance of BatchOperateServerService
    /// </summary>
    /// <example>  var newInstance : BatchOperateServerService;  newInstance := BatchOperateServerService.Create(RORemoteService); </example>
    public static IBatchOperateServerService Create(IMessage aMessage, IClientChannel aClientChannel)
    {
      // Each call returns a new proxy. Proxies built from the same aMessage share it, so they must
      // not be called at the same time.
      return new BatchOperateServerService_Proxy(aMessage, aClientChannel);
    }

    /// <summary>
    /// Always uses the default interface name. For an override name, use the proxy constructor
    /// directly.
    /// </summary>
    public static IBatchOperateServerService Create(IRemoteService aRemoteService)
    {
      return new BatchOperateServerService_Proxy(aRemoteService);
    }
  }

}
