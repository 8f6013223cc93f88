/*
 * Reads one date-segment chart schema from two tables: the master rows come from
 * EMDateSegmentChartConfig and the detail rows from EMDateSegmentChartDetail, both filtered by the
 * same SchemaID. Each method builds a parameterized select, refills the inherited ParamList, runs
 * the query through DaoService and returns the DataSet. A failure is logged by ExceptionHandler
 * and then rethrown, so callers still receive the exception.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.DA;

public class DateSegmentChartDAO : DAOBase
{ 
    public DateSegmentChartDAO()
    {
    }

    /// <summary>
    /// 获取DateSegmentChart配置主表数据
    /// </summary>
    /// <param name="schemaID"></param>
    /// <returns></returns>
    public DataSet GetDateSegmentChartConfig(int schemaID)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMDateSegmentChartConfig", "SchemaID=@SchemaID");
        // ParamList is inherited and reused by every query on this instance, so clearing it first
        // keeps a parameter from an earlier call out of this one.
        ParamList.Clear();
        ParamList.Add("@SchemaID", schemaID);
        DataSet ds = new DataSet();
        try
        {
            ds = DaoService.GetDBDataSet(strSql, ParamList);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
            // The bare throw keeps the original stack trace after logging.
            throw;
        }
        return ds;
    }
    /// <summary>
    /// 获取DateSegmentChart配置明细数据
    /// </summary>
    /// <param name="schemaID"></param>
    /// <returns></returns>
    public DataSet GetDateSegmentChartDetail(int schemaID)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMDateSegmentChartDetail", "SchemaID=@SchemaID");
        ParamList.Clear();
        ParamList.Add("@SchemaID", schemaID);
        DataSet ds = new DataSet();
        try
        {
            ds = DaoService.GetDBDataSet(strSql, ParamList);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
        return ds;
    }

  
}
