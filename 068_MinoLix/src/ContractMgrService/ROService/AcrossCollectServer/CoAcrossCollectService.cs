/*
 * Factory that returns an AcrossCollectService_Proxy typed as IAcrossCollectService, built either
 * from a message and channel or from an IRemoteService.
 */
namespace ContractMgrService.ROService.AcrossCollectServer
{
	using RemObjects.SDK;
	using ContractMgrService.ROService.AcrossCollectServer;

	public class CoAcrossCollectService
	{
		public static IAcrossCollectService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new AcrossCollectService_Proxy(aMessage, aClientChannel);
		}

		public static IAcrossCollectService Create(IRemoteService aRemoteService)
		{
			return new AcrossCollectService_Proxy(aRemoteService);
		}
	}
}
