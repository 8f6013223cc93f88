/*
 * Supplies the RemObjects server with service objects: each CreateInstance call constructs and
 * returns a new ButtonTileConfigService.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer;
 
namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer 
{
    [ActivatorAttribute()]
    public class ButtonTileConfigService_Activator : ServiceActivator
	{
		public ButtonTileConfigService_Activator() 
			: base()
		{
		}

		public override IROService CreateInstance() 
		{
			return new ButtonTileConfigService();
		}

	}
}
