/*
 * Declares a WCF service contract whose query operations return EMDataSet results:
 * department-person data, departments filtered by a field and values pair, and persons. DoWork
 * takes nothing and returns nothing.
 */
using System.ServiceModel;
using MinoLix.DynamicEntity.EMDataSetBase;

namespace DepPerson.Web
{
    [ServiceContract]
    public interface IDepartmentPersonService
    {
        [OperationContract]
        void DoWork();

        [OperationContract]
        EMDataSet QueryDepPerson();

        /// <summary>
        /// 根据参数查找部门负责人下的所有部门
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        EMDataSet QueryDep(string field, string values);

        /// <summary>
        /// 查询人员
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        EMDataSet QueryPerson();
    }
}
