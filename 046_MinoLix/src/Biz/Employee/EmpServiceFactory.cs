/*
 * Factory that returns a new EmpService as IEmpService on every call, with or without passing the
 * empIdList string to its constructor.
 */
namespace MinoLix.Biz.Employee
{
    public class EmpServiceFactory
    {
        public static IEmpService CreateEmpServiceInstance()
        {
            return new EmpService();
        }

        public static IEmpService CreateEmpServiceInstance(string empIdList)
        {
            return new EmpService(empIdList);
        }
    }
}
