using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.Common
{
    /// <summary>
    /// Base of the server's data-access classes: a data access object on the server's connection
    /// string (DataAccessCreator) and one parameter list and the SQL text, shared by the instance's methods.
    /// </summary>
    public class DataAccessBase
    {
        protected IEMDataAccess dataAccessIntf;

        protected EMParameterList paraList;

        protected string strSql;

        public DataAccessBase()
        {
            dataAccessIntf = DataAccessCreator.Create();
            paraList = new EMParameterList();
        }
    }
}
