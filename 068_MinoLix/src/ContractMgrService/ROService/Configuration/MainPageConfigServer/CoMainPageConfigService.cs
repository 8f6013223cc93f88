/*
 * Factory that hands out MainPageConfigService_Proxy instances as IMainPageConfigService, built
 * either from a message and client channel or from an IRemoteService.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    public class CoMainPageConfigService
    {
        public static IMainPageConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new MainPageConfigService_Proxy(aMessage, aClientChannel);
        }

        public static IMainPageConfigService Create(IRemoteService aRemoteService)
        {
            return new MainPageConfigService_Proxy(aRemoteService);
        }
    }
}
