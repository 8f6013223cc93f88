/*
 * Gives the RemObjects SDK server a factory that builds an EvaluationPaperService whenever it asks
 * this activator for a service instance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.EvaluationPaperService
{
    [RemObjects.SDK.ActivatorAttribute()]
    public class EvaluationPaperService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperService_Activator()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each call constructs a new object, so instances made here share no service state.
            return new EvaluationPaperService();
        }
    }
}
