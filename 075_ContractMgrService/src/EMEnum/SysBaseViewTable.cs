namespace EMEnum
{
    /// <summary>
    /// 系统基础视图/表：each member is the name of its table.
    /// </summary>
    public enum SysBaseViewTable
    {
        EMUILanguage
    }
}
