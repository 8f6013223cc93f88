/*
 * Business layer for chart data: each method hands funId to a FlashChartDal created with the
 * object and returns that DataSet as is.
 */
using System.Web;
using System.Data;

public class FlashChartBLL
{
    FlashChartDal _dal;

    public FlashChartBLL()
    {
        // Each FlashChartBLL gets its own FlashChartDal.
        _dal = new FlashChartDal();
    }

    /// <summary>
    /// 获取项目数据
    /// </summary>
    /// <param name="funId">项目表模块模块号</param>
    /// <returns>返回里程统计值数据源</returns>
    public DataSet FlashChartProjectData(int funId)
    {
        return _dal.FlashChartProjectData(funId);
    }

    /// <summary>
    /// 方法说明：根据日期分段统计数据源
    /// </summary>
    /// <param name="funId">项目表模块模块号</param>
    public DataSet FlashChartProjectDataByDateSegment(int funId)
    {
        return _dal.FlashChartProjectDataByDateSegment(funId);
    }
}
