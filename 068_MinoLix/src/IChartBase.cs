/// <summary>
/// 图表基础接口
/// </summary>
public interface IChartBase
{
    /// <summary>
    /// Builds the chart for the implementing type.
    /// </summary>
    void DoCraetChart();
}
