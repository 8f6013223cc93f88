#pragma warning disable 1591

namespace ContractMgrService.ROService.EvaluationPaperService {
    /// <summary>
    ///CoEvaluationPaperService
    /// </summary>
    /// <remarks>
    /// This class is used to create new instances of an IEvaluationPaperService.
    /// </remarks>
    public class CoEvaluationPaperService {
        /// <summary>
        /// Both overloads return the same proxy type; this one binds to an explicit message format
        /// and client channel.
        /// </summary>
        public static IEvaluationPaperService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
            return new EvaluationPaperService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// Uses the message and channel already held by the given remote service.
        /// </summary>
        public static IEvaluationPaperService Create(RemObjects.SDK.IRemoteService aRemoteService) {
            return new EvaluationPaperService_Proxy(aRemoteService);
        }
    }
}
#pragma warning restore 1591
