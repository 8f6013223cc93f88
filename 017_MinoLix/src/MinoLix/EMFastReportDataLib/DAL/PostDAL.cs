/*
 * Reads every row of 岗位表; the always-true 1=1 filter selects all rows and the cleared ParamList
 * sends no parameters.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.EMFastReportDataLib.DAL
{
    public class PostDAL:FRDataAccessBase
    {
        public DataSet GetAllPostInfo()
        {
            string sql = SqlUtil.GetSelSql("*", "岗位表", "1=1");
            ParamList.Clear();
            return dataAccess.GetDBDataSet(sql, ParamList);
    
        }
    }
}
