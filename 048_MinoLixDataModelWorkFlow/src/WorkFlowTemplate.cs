/*
 * Gives a workflow template strongly typed properties over the keyed storage of EMDataModelBase,
 * where each value is stored under a Chinese column name. Each getter reads its key and converts
 * it with EMTo to the property's type. Each setter writes the value under the same key without
 * conversion. Nothing is cached or checked here, so reads always reflect the current stored value.
 */
using System;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// Holds no fields of its own: every property goes through the base indexer, so the key strings
    /// decide which stored column each property maps to.
    /// </summary>
    public class WorkFlowTemplate : EMDataModelBase
    {
        /// <summary>
        /// 流程编号
        /// </summary>
        public string WorkFlowTemplateID
        {
            // The getter and setter must use the same key; if one side of the pair changes, values
            // written through the property can no longer be read back through it.
            get { return this["流程编号"].EMTo<string>(); }
            set { this["流程编号"] = value; }
        }

        /// <summary>
        /// 流程名称
        /// </summary>
        public string WorkFlowTemplateName
        {
            get { return this["流程名称"].EMTo<string>(); }
            set { this["流程名称"] = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public bool Enable
        {
            // Enable uses the "状态" key, unlike the other properties, whose keys match their doc
            // comments, and it is read back as bool.
            get { return this["状态"].EMTo<bool>(); }
            set { this["状态"] = value; }
        }

        /// <summary>
        /// 功能编号
        /// </summary>
        public int GNID
        {
            // GNID is read back as an int.
            get { return this["功能编号"].EMTo<int>(); }
            set { this["功能编号"] = value; }
        }

        /// <summary>
        /// 数值型约束字段
        /// </summary>
        public string NumConstraintField
        {
            // Like the other constraint fields, this is a plain string; nothing here parses it or
            // checks it against the other constraint properties.
            get { return this["数值型约束字段"].EMTo<string>(); }
            set { this["数值型约束字段"] = value; }
        }

        /// <summary>
        /// 字符型约束字段
        /// </summary>
        public string StrConstraintField
        {
            get { return this["字符型约束字段"].EMTo<string>(); }
            set { this["字符型约束字段"] = value; }
        }

        /// <summary>
        /// 下限值
        /// </summary>
        public float Min
        {
            // Min and Max are stored and read as float, and nothing here requires Min to be at
            // most Max.
            get { return this["下限值"].EMTo<float>(); }
            set { this["下限值"] = value; }
        }

        /// <summary>
        /// 上限值
        /// </summary>
        public float Max
        {
            get { return this["上限值"].EMTo<float>(); }
            set { this["上限值"] = value; }
        }

        /// <summary>
        /// 约束内容
        /// </summary>
        public string ConstraintContent
        {
            get { return this["约束内容"].EMTo<string>(); }
            set { this["约束内容"] = value; }
        }

        /// <summary>
        /// 责任人
        /// </summary>
        public string PrincipalID
        {
            get { return this["责任人"].EMTo<string>(); }
            set { this["责任人"] = value; }
        }

        /// <summary>
        /// 允许使用岗位编号
        /// </summary>
        public string AuthorizedPostIDs
        {
            // Post ID lists are kept as a single string; any splitting into separate IDs happens
            // outside this class.
            get { return this["允许使用岗位编号"].EMTo<string>(); }
            set { this["允许使用岗位编号"] = value; }
        }

        /// <summary>
        /// 流程涉及岗位编号
        /// </summary>
        public string InvolvedPostIDs
        {
            get { return this["流程涉及岗位编号"].EMTo<string>(); }
            set { this["流程涉及岗位编号"] = value; }
        }

        /// <summary>
        /// 登记日期
        /// </summary>
        public DateTime RegisterDate
        {
            // The date is returned as whatever EMTo produces for the stored value, with no
            // formatting or time zone handling here.
            get { return this["登记日期"].EMTo<DateTime>(); }
            set { this["登记日期"] = value; }
        }

        /// <summary>
        /// 详细说明
        /// </summary>
        public string DetailDescription
        {
            get { return this["详细说明"].EMTo<string>(); }
            set { this["详细说明"] = value; }
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get { return this["说明"].EMTo<string>(); }
            set { this["说明"] = value; }
        }

        /// <summary>
        /// 复杂约束名称
        /// </summary>
        public string ComplexConstraintName
        {
            get { return this["复杂约束名称"].EMTo<string>(); }
            set { this["复杂约束名称"] = value; }
        }

        /// <summary>
        /// 启用复杂约束
        /// </summary>
        public bool EnableComplexConstraint
        {
            // Stored separately from Enable, so the two flags can be set independently.
            get { return this["启用复杂约束"].EMTo<bool>(); }
            set { this["启用复杂约束"] = value; }
        }

        /// <summary>
        /// 复杂约束内容
        /// </summary>
        public string ComplexConstraintContent
        {
            get { return this["复杂约束内容"].EMTo<string>(); }
            set { this["复杂约束内容"] = value; }
        }

        /// <summary>
        /// 提醒内容
        /// </summary>
        public string PromptContent
        {
            get { return this["提醒内容"].EMTo<string>(); }
            set { this["提醒内容"] = value; }
        }

        /// <summary>
        /// 工作流类型
        /// </summary>
        public string WorkFlowType
        {
            get { return this["工作流类型"].EMTo<string>(); }
            set { this["工作流类型"] = value; }
        }

        /// <summary>
        /// 显示审批状态字段
        /// </summary>
        public string AppStateDisplayField
        {
            get { return this["显示审批状态字段"].EMTo<string>(); }
            set { this["显示审批状态字段"] = value; }
        }

        /// <summary>
        /// 原始流程编号
        /// </summary>
        public string OriginalWorkFlowID
        {
            // Kept as a string alongside IsTempWorkFlow; this class does not link the two values
            // or enforce any rule between them.
            get { return this["原始流程编号"].EMTo<string>(); }
            set { this["原始流程编号"] = value; }
        }

        /// <summary>
        /// 是否临时工作流
        /// </summary>
        public bool IsTempWorkFlow
        {
            // Read back as bool through EMTo, like Enable and EnableComplexConstraint.
            get { return this["是否临时工作流"].EMTo<bool>(); }
            set { this["是否临时工作流"] = value; }
        }

    }
}
