/// <summary>
/// 日期统计类型
/// </summary>
public enum DateStasticType : int
{
    /// <summary>
    /// The values are fixed integers; they may be passed or stored as numbers, so do not renumber
    /// them.
    /// </summary>
    Year = 0,
    Quarter = 1,
    Month = 2,
}
