/*
 * Registers a factory with the RemObjects server that builds a new PreWarningFieldConfigService
 * whenever this activator is asked for a service instance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.PreWarningFieldConfigService;
namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    [RemObjects.SDK.ActivatorAttribute()]
    public class PreWarningFieldConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new ContractMgrService.ROService.PreWarningFieldConfigService.PreWarningFieldConfigService();
        }
    }
}
