/*
 * Provides a RemObjects SDK activator, marked with the Activator attribute, whose CreateInstance
 * returns a new workFlowConService from the workFlowConNameSpace namespace on each call.
 */
namespace Your.Namespaces.Goes.Here
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    [Activator()]
    public class workFlowConService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public workFlowConService_Activator()
        {
        }
        
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IROService CreateInstance()
        {
            return new workFlowConNameSpace.workFlowConService();
        }
    }
}
