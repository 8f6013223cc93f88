/*
 * Factory methods that build an EMBudgetService_Proxy and return it typed as IEMBudgetService,
 * from either a message with a client channel or an IRemoteService.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace ContractMgrService.ROService.EMBudgetService
{
	public class CoEMBudgetService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
 		public static IEMBudgetService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new EMBudgetService_Proxy(aMessage, aClientChannel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
 		public static IEMBudgetService Create(IRemoteService aRemoteService)
		{
			return new EMBudgetService_Proxy(aRemoteService);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoEMBudgetService()
        {
        }
	}
}
