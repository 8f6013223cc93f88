/*
 * Factory for the ControlPosService client. Each Create overload builds a ControlPosService_Proxy,
 * either from a message and client channel pair or from an existing remote service, and returns it
 * as IControlPosService.
 */
namespace ContractMgrService.ROService.ControlPosServer {
    using RemObjects.SDK;
    
    public class CoControlPosService {
        
        public static IControlPosService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new ControlPosService_Proxy(aMessage, aClientChannel);
        }
        
        public static IControlPosService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new ControlPosService_Proxy(aRemoteService);
        }
    }
}
