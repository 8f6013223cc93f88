/*
 * Gives each derived data access object its own parameter list and an IEMDataAccess from
 * EMDataAccessCreator, already set with the shared connection string.
 */
using System.IO;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;

namespace MinoLix.EMDataAccessBase
{
    public class EMDataAccessBase
    {
        public IEMDataAccess dataAccess;

        public EMParameterList ParamList;

        public EMDataAccessBase()
        {
            ParamList = new EMParameterList();
            dataAccess = EMDataAccessCreator.Create();
        }
    }
}
