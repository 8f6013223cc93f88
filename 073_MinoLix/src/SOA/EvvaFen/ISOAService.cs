/*
 * Declares a WCF contract: two operations take an operation type and an XML string and return a
 * bool, and a third takes a login name and a count.
 */
using System.ServiceModel;

namespace MinoLix.SOA.EvvaFen
{
    [ServiceContract]
    public interface ISOAService
    {
        [OperationContract]
        bool OAEmployeeOperat(string operatType, string xml);
        [OperationContract]
        bool OADepartmentOperat(string operatType, string xml);
        [OperationContract]
        string GetWaitProcessList(string loginName,int count);
    }
}
