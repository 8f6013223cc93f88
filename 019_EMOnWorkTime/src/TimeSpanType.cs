namespace EMOnWorkTime
{
    /// <summary>
    /// 时间间隔的单位
    /// </summary>
    public enum  TimeSpanType
    { 
        /// <summary>
        /// Values are numbered from zero in declaration order, so inserting a member shifts every
        /// later value.
        /// </summary>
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
        Minute,
        /// <summary>
        /// 工时的小时数（计划任务用；GetWorkDate 同 Hour 按工作时间推算）
        /// </summary>
        HourSpan,
        /// <summary>
        /// 工时的小时数（计划节点用；GetWorkDate 同 Hour 按工作时间推算）
        /// </summary>
        Min
    }
}
