/*
 * Reads year-segment chart configuration from EMYearSegmentChartConfig and runs ad hoc selects for
 * chart data.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;

public class YearSegmentChartDAO : DAOBase
{
    #region 基础配置数据
    /// <summary>
    /// 获取基础配置数据
    /// </summary>
    /// <param name="schemaId">方案ID</param>
    /// <returns></returns>
    public DataTable GetConfigData(int schemaId,int GNID)
    {
        string SQLText = SqlUtil.GetSelSql("*","EMYearSegmentChartConfig","SchemaID=@SchemaID");
        this.ParamList.Clear();
        this.ParamList.Add("@SchemaID", schemaId);
        // -100 acts as a marker value: the lookup then filters by function ID GNID instead of
        // schema ID.
        if (schemaId == -100)
        {
            SQLText = SqlUtil.GetSelSql("*", "EMYearSegmentChartConfig", " EMGNID=@EMGNID");
            this.ParamList.Clear();
            this.ParamList.Add("@EMGNID", GNID);
        }
        DataSet ds = this.DaoService.GetDBDataSet(SQLText, this.ParamList);
        // No matching rows yields null, not an empty table, so callers must check for null.
        if (!ds.IsEmptyRows())
            return ds.Tables[0];
        return null;
    }

    public DataSet GetTableData(string outFields,string tableName,string whereStr)
    {
        // The field list, table name and where text are placed into the SQL as given, and no
        // parameters are bound.
        string SQLText = SqlUtil.GetSelSql(outFields, tableName, whereStr);
        this.ParamList.Clear();
        return this.DaoService.GetDBDataSet(SQLText, this.ParamList);
    }
    #endregion
}
