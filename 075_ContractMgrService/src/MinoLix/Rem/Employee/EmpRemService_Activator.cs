/*
 * Registers a RemObjects SDK service activator whose CreateInstance supplies new EmpRemService
 * objects.
 */
namespace MinoLix.Rem.Employee {
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    
    [Activator()]
    public class EmpRemService_Activator : ServiceActivator {
        public override IROService CreateInstance() {
            return new EmpRemService();
        }
    }
}
