/*
 * Makes a new MyDeskTopService each time the RemObjects server asks this activator for a service
 * instance.
 */
#region Using directives


using RemObjects.SDK;
using RemObjects.SDK.Server;

#endregion

namespace ContractMgrService.ROService.MyDeskTopServer
{
	[RemObjects.SDK.ActivatorAttribute()]
	public class MyDeskTopService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new MyDeskTopService();
		}
	}
}
