/// <summary>
/// 网页表格类型
/// </summary>
public enum WebGridType
{
    /// <summary>
    /// The numeric values pick a grid implementation, so do not reorder them.
    /// </summary>
    DevGrid = 0,
    EMGrid = 1,
    ExtGrid = 2
}
