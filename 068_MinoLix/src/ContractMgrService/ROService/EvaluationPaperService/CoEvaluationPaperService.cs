/*
 * Factory returning the evaluation paper service interface as a new EvaluationPaperService_Proxy,
 * built either from a message plus client channel or from an existing remote service.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.EvaluationPaperService
{
    public class CoEvaluationPaperService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEvaluationPaperService Create(IMessage aMessage, IClientChannel aClientChannel) 
		{
			return new EvaluationPaperService_Proxy(aMessage, aClientChannel);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IEvaluationPaperService Create(IRemoteService aRemoteService) 
		{
			return new EvaluationPaperService_Proxy(aRemoteService);
		}
    }
}
