/*
 * Supplies AcrossCollectService objects to the RemObjects SDK server through a ServiceActivator
 * subclass, and CreateInstance is its only working member.
 */
using System.Web;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.AcrossCollectServer;

namespace ContractMgrService.ROService.AcrossCollectServer {
    #pragma warning disable 1591

    [ActivatorAttribute()]
    public class AcrossCollectService_Activator : RemObjects.SDK.Server.ServiceActivator {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcrossCollectService_Activator() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance() {
            // Every call builds a new AcrossCollectService; nothing is cached or shared between
            // calls.
            return new AcrossCollectService();
        }
    }
    
    #pragma warning restore 1591
}
