using System;

namespace MinoLix.EntityClass.EntityWorkFlow
{
    /// <summary>
    /// Shares the identity, state, post and note fields of WorkFlowTable but has no constraint
    /// fields. It adds 姓名, 功能名称, 流程xml and 条件, which are display values. Nothing here copies
    /// between the two classes, so a field added to one must be added to the other by hand.
    /// </summary>
    public class WorkFlow
    {
        /// <summary>
        /// 流程编号
        /// </summary>
        public string 流程编号 { get; set; }

        /// <summary>
        /// 流程名称
        /// </summary>
        public string 流程名称 { get; set; }

        /// <summary>
        /// 状态
        /// </summary>

        public bool 状态 { get; set; }

        /// <summary>
        /// 功能编号
        /// </summary>

        public int 功能编号 { get; set; }

        /// <summary>
        /// 责任人
        /// </summary>

        public string 责任人 { get; set; }

        /// <summary>
        /// 允许使用岗位编号
        /// </summary>

        public string 允许使用岗位编号 { get; set; }

        /// <summary>
        /// 流程涉及岗位编号
        /// </summary>

        public string 流程涉及岗位编号 { get; set; }

        /// <summary>
        /// 允许使用岗位列表
        /// </summary>

        public string 允许使用岗位列表 { get; set; }

        /// <summary>
        /// 流程涉及岗位列表
        /// </summary>

        public string 流程涉及岗位列表 { get; set; }

        /// <summary>
        /// 登记日期
        /// </summary>

        public DateTime 登记日期 { get; set; }

        /// <summary>
        /// 详细说明
        /// </summary>

        public string 详细说明 { get; set; }

        /// <summary>
        /// 说明
        /// </summary>

        public string 说明 { get; set; }

        /// <summary>
        /// 提醒内容
        /// </summary>

        public string 提醒内容 { get; set; }

        /// <summary>
        /// 工作流类型
        /// </summary>
        public string 工作流类型 { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string 姓名 { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string 功能名称 { get; set; }

        /// <summary>
        /// 流程xml
        /// </summary>
        public string 流程xml { get; set; }

        /// <summary>
        /// 条件
        /// </summary>
        public string 条件 { get; set; }

    }
}
