/*
 * Gives the RemObjects server a new GlobalConfigService on each CreateInstance call; the activator
 * itself holds no state.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AdminTools.GlobalConfig;
 
namespace ContractMgrService.ROService.AdminTools.GlobalConfig 
{
    [ActivatorAttribute()]
    public class GlobalConfigService_Activator : ServiceActivator
	{
		public GlobalConfigService_Activator() 
			: base()
		{
		}

		public override IROService CreateInstance() 
		{
			return new GlobalConfigService();
		}

	}
}
