/*
 * Reads rows of the FlowNavTabSheet table through the inherited DataAccess helper, either filtered
 * by a group value or all rows ordered by EMSort.
 */
using System.Web;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;

public class EMFlowNavDal:DAOBase 
{
    public EMFlowNavDal()
    {
    }
    public DataSet GetFlowNavByTabId(int tabIndex )
    {
        // ParamList is inherited and reused, so it is cleared first to drop parameters left by an
        // earlier query.
        ParamList.Clear();
        ParamList.Add("@GoupId", tabIndex);
        string sql = SqlUtil.GetSelSql("*", "FlowNavTabSheet", "GroupFunID=@GoupId");
        return DataAccess.GetDBDataSet(sql,ParamList);
    }
    public DataSet GetFlowNavData()
    {
        string sql = SqlUtil.GetSelSql("*", "FlowNavTabSheet", null, "EMSort");
        return DataAccess.GetDBDataSet(sql, null);
    }
}
