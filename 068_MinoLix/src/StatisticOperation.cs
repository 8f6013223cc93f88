/// <summary>
/// 统计运算方式
/// </summary>
public enum StatisticOperation
{
    /// <summary>
    /// The integer values may be stored or sent, so keep them fixed.
    /// </summary>
    Sum = 0,
    Count = 1,
    Max = 2,
    Min = 3,
    Average = 4
}
