/*
 * Exposes department and person queries as a WCF service, passing each call straight to a
 * DepartmentBusinessServerBLL created in the constructor and returning its EMDataSet unchanged.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using MinoLix.DynamicEntity.EMDataSetBase;
using DepPerson.Web.WebBll;
namespace DepPerson.Web
{
    /// <summary>
    /// Lets the service run in ASP.NET compatibility mode when the host enables it.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DepartmentPersonService : IDepartmentPersonService
    {
        /// <summary>
        /// Created once per service instance; each query method delegates to it.
        /// </summary>
        private DepartmentBusinessServerBLL departmentBusinessServer;

        /// <summary>
        /// 实验接口
        /// </summary>
        public void DoWork()
        {
        }

        /// <summary>
        /// 查询部门人员
        /// </summary>
        /// <returns></returns>
        public EMDataSet QueryDepPerson()
        {
            return departmentBusinessServer.QueryDepPerson();
        }
        /// <summary>
        /// 查询部门
        /// </summary>
        /// <param name="field">DepID&SYS_DepName</param>
        /// <param name="values">Dep主键是DepID,DepName的编号是SYS_DepName</param>
        /// <returns></returns>
        public EMDataSet QueryDep(string field, string values)
        {
            // field and values are handed to the BLL unchanged.
            return departmentBusinessServer.QueryDep(field, values);
        }
        /// <summary>
        /// 查询人员
        /// </summary>
        /// <returns></returns>
        public EMDataSet QueryPerson()
        {
            return departmentBusinessServer.QueryPerson();
        }
        public DepartmentPersonService()
        {
            departmentBusinessServer = new DepartmentBusinessServerBLL();
        }
    }
}
