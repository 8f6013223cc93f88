using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.DataVindicateServer
{
	/// <summary>
	/// Creates a new GroupBoxService for each activation request from the SDK.
	/// </summary>
	[ActivatorAttribute()]
	public class GroupBoxService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		// Don't modify this method! This might get removed soon
		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new  GroupBoxService();
		}
	}
}
