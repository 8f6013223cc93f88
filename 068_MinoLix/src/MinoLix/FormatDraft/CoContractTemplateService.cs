/*
 * Both Create overloads return a new ContractTemplateService_Proxy typed as
 * IContractTemplateService, built from either a message and channel or a remote service.
 */
using RemObjects.SDK;
namespace MinoLix.FormatDraft {
	public class CoContractTemplateService {

	public static IContractTemplateService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
		return new ContractTemplateService_Proxy(aMessage, aClientChannel);
	}

	public static IContractTemplateService Create(RemObjects.SDK.IRemoteService aRemoteService) {
		return new ContractTemplateService_Proxy(aRemoteService);
	}

	}
}
