/// <summary>
/// Flash图表生成接口
/// </summary>
public interface IFlashChartCreator
{
    /// <summary>
    /// Implementations build an OpenFlashChart object for the WCF chart services.
    /// </summary>
    OpenFlashChart.OpenFlashChart CreatChart();
}
