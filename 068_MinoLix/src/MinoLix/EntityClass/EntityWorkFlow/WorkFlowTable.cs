/*
 * Holds one workflow record as plain settable properties with no logic; it shares most fields with
 * WorkFlow and adds a numeric range constraint, a string constraint and a complex-constraint
 * group.
 */
namespace MinoLix.EntityClass.EntityWorkFlow
{
    public class WorkFlowTable
    {
        public string 流程编号 { get; set; }
        public string 流程名称 { get; set; }
        public bool 状态 { get; set; }
        public int 功能编号 { get; set; }
        public string 数值型约束字段 { get; set; }
        /// <summary>
        /// 下限值 and 上限值 are plain doubles that default to 0, and this class enforces no order
        /// between them.
        /// </summary>
        public double 下限值 { get; set; }
        public double 上限值 { get; set; }
        public string 字符型约束字段 { get; set; }
        public string 约束内容 { get; set; }
        public string 责任人 { get; set; }
        public string 允许使用岗位编号 { get; set; }
        public string 流程涉及岗位编号 { get; set; }
        public string 允许使用岗位列表 { get; set; }
        public string 流程涉及岗位列表 { get; set; }
        public System.DateTime 登记日期 { get; set; }
        public string 详细说明 { get; set; }
        public string 说明 { get; set; }
        public string 复杂约束名称 { get; set; }
        /// <summary>
        /// 启用复杂约束 defaults to false and is set separately from 复杂约束名称 and 复杂约束内容.
        /// </summary>
        public bool 启用复杂约束 { get; set; }
        public string 复杂约束内容 { get; set; }
        public string 提醒内容 { get; set; }
        public string 工作流类型 { get; set; }
        public string 显示审批状态字段 { get; set; }

    }
}
