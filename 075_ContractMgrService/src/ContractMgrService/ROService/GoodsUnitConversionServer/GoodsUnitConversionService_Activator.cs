using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
	/// <summary>
	/// The activator gives the SDK a new service instance per creation request.
	/// </summary>
	[ActivatorAttribute()]
	public class GoodsUnitConversionService_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		// Don't modify this method! This might get removed soon
		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new  GoodsUnitConversionService();
		}
	}
}
