/*
 * Reads chart configuration and source rows as DataSets through the inherited DaoService. Each
 * method clears the shared ParamList before binding its own parameters, so values from an earlier
 * call never reach the next query. The main config is looked up by function id, its detail rows by
 * schema id, and plan figures by year. GetTableData runs whatever field list, table and filter the
 * caller passes.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

public class ContrastDataChartDAO : DAOBase
{
    public ContrastDataChartDAO() { }

    /// <summary>
    /// 获取主配置
    /// </summary>
    public DataSet GetMainConfig(int funId)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMContrastDataChartConfig", "EMGNID=@EMGNID");
        ParamList.Clear();
        ParamList.Add("@EMGNID", funId);
        return DaoService.GetDBDataSet(strSql, ParamList);
    }

    /// <summary>
    /// 配置明细
    /// </summary>
    public DataSet GetConfig(int schemaID)
    {
        string strSql = SqlUtil.GetSelSql("*","EMContrastDataChartConfigView", "SchemaID=@SchemaID");
        ParamList.Clear();
        ParamList.Add("@SchemaID", schemaID);
        return DaoService.GetDBDataSet(strSql, ParamList);
    }

    /// <summary>
    /// 查询
    /// </summary>
    public DataSet GetTableData(string outFields, string tableName, string whereStr)
    {
        string strSql = SqlUtil.GetSelSql(outFields, tableName, whereStr);
        ParamList.Clear();
        return DaoService.GetDBDataSet(strSql, ParamList);
    }
    /// <summary>
    /// 取得经营计划阶段总结数据源
    /// </summary>
    public DataSet GetFixedYearDataForFENNEDEX(string dateField, int year)
    {
        string strSql = SqlUtil.GetSelSql("*", "年度经营指标计划明细视图", dateField+"=@PlanYear");
        ParamList.Clear();
        ParamList.Add("@PlanYear", year);
        return DaoService.GetDBDataSet(strSql, ParamList);
    }
}
