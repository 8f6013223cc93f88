/*
 * Factory methods that build a PublicService_Proxy, from either a message and client channel or a
 * remote service, and return it as IPublicService.
 */
namespace ContractMgrService.ROService
{
	public class CoPublicService
	{
		public static IPublicService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return (IPublicService) new PublicService_Proxy(aMessage, aClientChannel);
		}

		public static IPublicService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return (IPublicService) new PublicService_Proxy(aRemoteService);
		}
	}
}
