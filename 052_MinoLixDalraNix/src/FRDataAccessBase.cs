/*
 * Gives each derived data-access object its own SQL Server access instance and an empty parameter
 * list.
 */
using MinoLix.DataBaseClient;

namespace MinoLix.DalraNix
{
    public class FRDataAccessBase
    {
        public IEMDataAccess dataAccess;
        public EMParameterList ParamList = new EMParameterList();
        public FRDataAccessBase()
        {
            dataAccess = EMDataAccessCreator.Create();
        }
    }
}
