/*
 * Factory that hides the proxy type: each Create overload builds a ClientUIControlsService_Proxy,
 * from a message and channel or from an IRemoteService, and returns it typed as
 * IClientUIControlsService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.ClientUIServer
{
    public class CoClientUIControlsService {

        public static IClientUIControlsService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new ClientUIControlsService_Proxy(aMessage, aClientChannel);	
        }

        public static IClientUIControlsService Create(IRemoteService aRemoteService)
        {
            return new ClientUIControlsService_Proxy(aRemoteService);	
        }
    }
}
