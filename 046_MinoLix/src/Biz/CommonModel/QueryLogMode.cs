namespace MinoLix.Biz.CommonModel
{
    /// <summary>
    /// 权限构建模式（EMPopedomQueryBuilder.FindMode 的取值）
    /// </summary>
    public static class QueryLogMode
    {
        /// <summary>
        /// 无需数据权限，直接采用查询条件
        /// </summary>
        public const int QUERY_DIRECTLY = 0;
    }
}
