/*
 * Factory that returns a SysFreeGridConfigService_Proxy typed as ISysFreeGridConfigService, built
 * from either a message plus client channel or a remote service.
 */
namespace Your.Namespaces.Goes.Here {
  public class CoSysFreeGridConfigService {
    
    public static ISysFreeGridConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
      return new SysFreeGridConfigService_Proxy(aMessage, aClientChannel);
    }
    
    public static ISysFreeGridConfigService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new SysFreeGridConfigService_Proxy(aRemoteService);
    }
  }
}
