namespace EMOnWorkTime
{
    /// <summary>
    /// 时间间隔的单位
    /// </summary>
    public enum  TimeSpanType
    { 
        Year=0,
        /// <summary>
        /// 月
        /// </summary>
        Month,
        /// <summary>
        /// 天
        /// </summary>
        Day,
        /// <summary>
        /// 小时
        /// </summary>
        Hour,
        /// <summary>
        /// 分钟
        /// </summary>
        Minute
    }
}
