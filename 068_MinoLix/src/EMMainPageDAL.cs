/*
 * Declares an empty data-access class deriving from DAOBase, adding nothing.
 */
using System.Web;



public class EMMainPageDAL : MinoLix.DA.DAOBase
{
    public EMMainPageDAL()
    {
    }

}
