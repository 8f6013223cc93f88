/*
 * Declares an invoker for EmpRemService that only calls the base ServiceInvoker constructor.
 */
namespace MinoLix.Rem.Employee {
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    public class EmpRemService_Invoker : ServiceInvoker {

        public EmpRemService_Invoker() :
                base() {
        }

    }
}
