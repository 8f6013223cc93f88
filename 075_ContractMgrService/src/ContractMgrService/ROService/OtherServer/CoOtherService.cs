/*
 * Factory methods that give callers an IOtherService backed by OtherService_Proxy, built from a
 * message and client channel or from an existing remote service.
 */
namespace ContractMgrService.ROService.OtherServer
{
    using RemObjects.SDK;

    public class CoOtherService
    {
        public static IOtherService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new OtherService_Proxy(aMessage, aClientChannel);
        }

        public static IOtherService Create(IRemoteService aRemoteService)
        {
            return new OtherService_Proxy(aRemoteService);
        }
    }
}
