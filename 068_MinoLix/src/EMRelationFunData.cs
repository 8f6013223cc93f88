/*
 * Reads configuration rows that link a main function id to a related one from two database views.
 * Each read is a parameterized query that uses the ParamList and DaoService inherited from the
 * base class.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;

public class EMRelationFunData:DAOBase
{
    public EMRelationFunData()
    { }

    /// <summary>
    /// 获取配置数据
    /// </summary>
    /// <param name="MainFunId">主功能编号</param>
    /// <param name="RelationFunId">相关功能编号</param>
    /// <returns>配置数据集</returns>
    public DataSet GetModuleAssociateConfigData(int MainFunId,int RelationFunId)
    {
        string sql = SqlUtil.GetSelSql("*", "SysModuleAssociateView", "主功能编号=@MainGNID and 关联功能编号=@RelationGNID");
        // ParamList is shared instance state, so it is cleared before each query to drop
        // parameters left by an earlier call.
        ParamList.Clear();
        ParamList.Add("@MainGNID", MainFunId);
        ParamList.Add("@RelationGNID", RelationFunId);
        return DaoService.GetDBDataSet(sql, ParamList);
    }


    /// <summary>
    /// 获取配置数据
    /// </summary>
    /// <param name="MainFunId">主功能编号</param>
    /// <param name="RelationFunId">相关功能编号</param>
    /// <returns>配置数据集</returns>
    public DataSet GetDispRelationConfigData(int MainFunId, int RelationFunId)
    {
        // This is the same lookup as above, against a different view whose columns have English
        // names.
        string sql = SqlUtil.GetSelSql("*", "EMDispRelationConfigView", "MainGNID=@MainGNID and RelationGNID=@RelationGNID");
        ParamList.Clear();
        ParamList.Add("@MainGNID", MainFunId);
        ParamList.Add("@RelationGNID", RelationFunId);
        return DaoService.GetDBDataSet(sql, ParamList);
    }

}
