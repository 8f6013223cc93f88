/*
 * Declares an empty data-access class whose whole behaviour comes from DAOBase.
 */
using MinoLix.DataBaseClient;


namespace MinoLix.DAL.CiteData
{
    public class CiteDataDAL : MinoLix.DA.DAOBase
    {
        public CiteDataDAL()
        {
        }
    }
}
