using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The axis and legend settings hold field codes, not display captions. PointsData is a public
/// field rather than a property.
/// </summary>
public class EMChartEntity
{
    /// <summary>
    /// 图表标题
    /// </summary>
    public string ChartTitle { get; set; }

    /// <summary>
    /// X轴对应的字段Code
    /// </summary>
    public string XAxisField { get; set; }
    
    /// <summary>
    /// Y轴对应的字段Code
    /// </summary>
    public string YAxisField { get; set; }
    
    /// <summary>
    /// 图例的字段Code
    /// </summary>
    public string LegendField { get; set; }
    
    /// <summary>
    /// X轴标题
    /// </summary>
    public string XAxisTitle { get; set; }

    /// <summary>
    /// Y轴标题
    /// </summary>
    public string YAxisTitle { get; set; }

    /// <summary>
    /// 饼图数据
    /// </summary>
    public List<EMChartPoint> PointsData;
}
