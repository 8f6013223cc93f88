/*
 * Gives the RemObjects server a new HelpService each time it calls CreateInstance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.HelpServer
{
    [ActivatorAttribute]
    public class HelpService_Activator : ServiceActivator
    {
        public override IROService CreateInstance()
        {
            return new HelpService();
        }
    }
}
