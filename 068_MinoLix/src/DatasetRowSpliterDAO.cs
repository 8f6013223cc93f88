/*
 * Reads row-splitting schemes from table EMDatasetRowSpliterConfig: one query lists a function's
 * schemes (ID and ProjectName where Gnid matches), the other returns every column of one scheme by
 * ID. Both clear the shared ParamList before adding their single parameter. On any exception they
 * pass it to ExceptionHandler.GetMessageAndLogByException and return the table-less DataSet
 * created beforehand.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

public class DatasetRowSpliterDAO : MinoLix.DA.DAOBase
{
    /// <summary>
    /// 获取功能的行拆分方案
    /// </summary>
    /// <param name="funCode"></param>
    /// <returns></returns>
    public DataSet GetDatasetRowSpliterConfig(int funCode)
    {
        string sql = SqlUtil.GetSelSql("ID,ProjectName", "EMDatasetRowSpliterConfig", "Gnid=@funCode");
        this.ParamList.Clear();
        this.ParamList.Add("@funCode", funCode);
        // Pre-created so the catch path still returns a non-null DataSet; callers must check
        // Tables.Count before reading Tables[0].
        DataSet ds = new DataSet();
        try
        {
            ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
        }
        return ds;
    }

    /// <summary>
    /// 根据方案ID获取行拆分配置
    /// </summary>
    /// <param name="schemeID"></param>
    /// <returns></returns>
    public DataSet GetDatasetRowSpliterConfigByID(int schemeID)
    {
        string sql = SqlUtil.GetSelSql("*", "EMDatasetRowSpliterConfig", "ID=@schemeID");
        this.ParamList.Clear();
        this.ParamList.Add("@schemeID", schemeID);
        DataSet ds = new DataSet();
        try
        {
            ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
        }
        return ds;
    }
}
