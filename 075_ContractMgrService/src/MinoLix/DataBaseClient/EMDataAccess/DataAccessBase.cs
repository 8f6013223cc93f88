using RemObjects.SDK.Server;

namespace MinoLix.DataBaseClient.EMDataAccess
{
    /// <summary>
    /// Base of the services that query the database themselves: a data access object on the
    /// server's connection string and one parameter list, both shared by the instance's methods.
    /// </summary>
    public class DataAccessBase : RemObjects.SDK.Server.Service
    {
        protected IEMDataAccess dataAccessIntf;

        protected EMParameterList paraList;

        public DataAccessBase()
        {
            dataAccessIntf = ContractMgrService.ROService.Common.DataAccessCreator.Create();
            paraList = new EMParameterList();
        }
    }
}
