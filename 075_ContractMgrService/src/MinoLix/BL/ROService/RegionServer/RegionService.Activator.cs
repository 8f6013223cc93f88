/*
 * Lets the RemObjects server create a new RegionService each time CreateInstance is called.
 */
namespace MinoLix.BL.ROService.RegionServer
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    [RemObjects.SDK.ActivatorAttribute]
    public class RegionService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new RegionService();
        }
    }
}
