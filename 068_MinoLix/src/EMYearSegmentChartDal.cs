/*
 * Reads year-segment chart settings. Each method clears the inherited ParamList, binds one
 * parameter and returns the DataSet of a select on its table filtered by that parameter.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
public class EMYearSegmentChartDal : DAOBase
{
    public DataSet GetYearSegmentChartConfigData(int funId)
    {
        string sql = SqlUtil.GetSelSql(null, "EMYearSegmentChartConfig", "EMGNID=@funId");//查询语句
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return DataAccess.GetDBDataSet(sql, ParamList);
    }
    public DataSet GetYearSegmentRepairConfig(int schemaID)
    {
        string sql = SqlUtil.GetSelSql(null, "EMYearSegmentRepairConfig", "SchemaID=@SchemaID");//查询语句
        ParamList.Clear();
        ParamList.Add("@SchemaID", schemaID);
        return DataAccess.GetDBDataSet(sql, ParamList);
    }
}
