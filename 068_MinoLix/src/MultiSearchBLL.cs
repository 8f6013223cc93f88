/*
 * Returns configuration data for a function number from a new MultiSearchDAL.
 */
using System.Data;


public class MultiSearchBLL
{
    public MultiSearchBLL()
    {
    }

    public DataSet GetConfigTableData(int gnid)
    {
        return new MultiSearchDAL().GetConfigTableData(gnid);
    }    
}
