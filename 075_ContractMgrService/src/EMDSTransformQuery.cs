/*
 * Holds a named query with a condition string and an optional list of child queries, so instances
 * can form a tree of queries.
 */
using System.Collections.Generic;

/// <summary>
/// EMDSTransformQuery 的摘要说明
/// </summary>
public class EMDSTransformQuery
{
    /// <summary>
    /// DsQueryName,
    /// </summary>
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    /// <summary>
    /// DsCondition
    /// </summary>
    private string condition;

    public string Condition
    {
        get { return condition; }
        set { condition = value; }
    }

    /// <summary>
    /// The constructor does not set this, so it stays null until a caller assigns a list.
    /// </summary>
    private List<EMDSTransformQuery> subQueries;

    public List<EMDSTransformQuery> SubQueries
    {
        get { return subQueries; }
        set { subQueries = value; }
    }

    public EMDSTransformQuery(string name, string condition)
    {
        Name = name;
        Condition = condition;
    }
}
