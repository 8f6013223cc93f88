/*
 * Business-layer wrapper that forwards each query straight to one DepartmentBusinessServerDAL
 * instance created in the constructor, returning its EMDataSet unchanged with no checks of its
 * own.
 */
using MinoLix.DynamicEntity.EMDataSetBase;

using DepPerson.Web.WebDal;

namespace DepPerson.Web.WebBll
{
    public class DepartmentBusinessServerBLL
    {
        DepartmentBusinessServerDAL departmentBusinessServer;

        public DepartmentBusinessServerBLL()
        {
            departmentBusinessServer = new DepartmentBusinessServerDAL();
        }

        public EMDataSet QueryDepPerson()
        {
            return departmentBusinessServer.QueryDepPerson();
        }
        public EMDataSet QueryDep(string field,string values)
        {
            return departmentBusinessServer.QueryDep(field,values);
        }
        public EMDataSet QueryPerson()
        {
            return departmentBusinessServer.QueryPerson();
        }



    }
}
