/*
 * Loads chart configuration rows for a function id from one of two configuration sources. Each
 * query uses one named parameter on the base class's shared ParamList.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

public class FlashChartDal:DAOBase
{
    /// <summary>
    /// 根据日期段提醒统计图
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public DataSet FlashChartProjectDataByDateSegment(int funId)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMDateSegmentChartConfig", "GNID=@funId");
        // Clearing first keeps parameters from an earlier call on this instance out of the query.
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }

    /// <summary>
    /// 项目结算
    /// </summary>
    /// <param name="funId"></param>
    /// <returns></returns>
    public DataSet FlashChartProjectData(int funId)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMModuleFlashProjectConfigView", "funId=@funId");
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }
}
