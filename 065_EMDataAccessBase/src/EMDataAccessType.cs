/// <summary>
/// 统一使用该枚举类型以区分web端和服务器端来使用服务器中的数据库访问组件
/// </summary>
public enum EMDataAccessEnumType
{
    /// <summary>
    /// Numbering starts at 1, so the unassigned default value 0 is neither member.
    /// </summary>
    WebType = 1,
    ServerType
}

/// <summary>
/// 用该类扩展点功能
/// </summary>
public static class EMDataAccessType
{
    /// <summary>
    /// Read once by the creator's static constructor, so set it before the first data access object
    /// is created.
    /// </summary>
    private static EMDataAccessEnumType currentAccessAccess;

    public static EMDataAccessEnumType currentAccessType
    {
        get { return EMDataAccessType.currentAccessAccess; }
        set { EMDataAccessType.currentAccessAccess = value; }
    }

}
