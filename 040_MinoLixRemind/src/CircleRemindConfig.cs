using System;

namespace MinoLix.Remind
{
    using IConfig = EMRemindConfig;
    /// <summary>
    /// Adds the scheduling, activation and history flags used by cyclic reminders to the shared
    /// reminder settings. Send takes this type because only this type carries IsCircleRemind,
    /// IsRepeartRemind and IsWriteRemindHistory.
    /// </summary>
    public class CircleRemindConfig : IConfig
    {
        #region Public Property

        /// <summary>
        /// 过滤模式
        /// </summary>
        public string FilterMode { get; set; }

        /// <summary>
        /// 是否激活
        /// </summary>
        public bool IsActivation { get; set; }

        /// <summary>
        /// 执行程序集地址
        /// </summary>
        public string DoWorkDLLPath { get; set; }

        /// <summary>
        /// 执行程序类
        /// </summary>
        public string DoWorkType { get; set; }

        /// <summary>
        /// 循环提醒周期类别
        /// </summary>
        public string RemindCycleType { get; set; }

        /// <summary>
        /// 循环周期执行的时间(小时数)
        /// </summary>
        public string ExecTimeHour { get; set; }

        /// <summary>
        /// 每月循环时,采用的方式
        /// </summary>
        public string PerMonthPlanType { get; set; }

        /// <summary>
        /// 每周哪几天执行
        /// </summary>
        public string ExecWeekList { get; set; }

        /// <summary>
        /// 每月哪几天执行
        /// </summary>
        public string ExecMonthList { get; set; }

        /// <summary>
        /// 每a周
        /// </summary>
        public int IntervalWeekPerWeekExec { get; set; }

        /// <summary>
        /// 采用Week方式执行任务,每周执行间隔c天
        /// </summary>
        public int IntervalDayPerDayExec { get; set; }

        /// <summary>
        /// 采用Month方式执行任务,每月安排第几天执行
        /// </summary>
        public int PerMonthExecDay { get; set; }

        /// <summary>
        /// 采用Month方式执行任务，每月安排第几周执行
        /// </summary>
        public int PerMonthExecWeek { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 责任人列表，可多个，以逗号分隔
        /// </summary>
        public string DutyUserId { get; set; }

        /// <summary>
        /// 是否循环提醒
        /// </summary>
        public bool IsRepeartRemind { get; set; }

        /// <summary>
        /// 是否写入循环提醒消息历史表
        /// </summary>
        internal bool IsWriteRemindHistory { get; set; }

        /// <summary>
        /// 是否循环提醒
        /// </summary>
        public bool IsCircleRemind { get; set; } 
        #endregion
    }
}
