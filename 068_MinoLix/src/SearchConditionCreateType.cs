/// <summary>
/// 查询条件创建时机
/// </summary>
public enum SearchConditionCreateType
{
    /// <summary>
    /// PageLoad builds the search condition while the page loads, and AfterPageLoad builds it
    /// afterwards.
    /// </summary>
    PageLoad = 0,
    AfterPageLoad = 1
}
