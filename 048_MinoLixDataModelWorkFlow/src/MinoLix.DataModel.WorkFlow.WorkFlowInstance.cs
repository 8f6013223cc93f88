/*
 * Wraps one workflow-instance record as typed properties over storage inherited from
 * EMDataModelBase. Each getter looks up a column key through the base indexer and converts the
 * value with EMTo<T>. Each setter writes the value back unconverted under the same key. An object
 * is built either empty or from a DataRow passed straight to the base constructor, so every key
 * string here must match a column name in that row. WorkFlowNodeTemplate reads the same 流程编号 key,
 * so both models address that column by one name.
 */
using System;
using System.Data;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 工作流实例数据模型类
    /// </summary>
    public class WorkFlowInstance : EMDataModelBase
    {
        #region 构造函数

        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public WorkFlowInstance()
            : base() { }

        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="dr">
        /// 工作流实例数据行</param>
        public WorkFlowInstance(DataRow dr)
            : base(dr) { }

        #endregion

        #region 数据库字段映射属性

        /// <summary>
        /// 获取或设置流程实例编号。
        /// </summary>
        public String WorkFlowInstanceID
        {
            // The key string, not the property name, selects the column: renaming the property is
            // harmless, but editing the key detaches it from the row's column.
            get { return this["流程实例编号"].EMTo<String>(); }
            set { this["流程实例编号"] = value; }
        }

        /// <summary>
        /// 获取或设置流程编号。
        /// </summary>
        public String WorkFlowID
        {
            get { return this["流程编号"].EMTo<String>(); }
            set { this["流程编号"] = value; }
        }

        /// <summary>
        /// 获取或设置功能编号。
        /// </summary>
        public int GNID
        {
            // The getter converts to int on read, while the setter stores any int it is given
            // without a range check.
            get { return this["功能编号"].EMTo<int>(); }
            set { this["功能编号"] = value; }
        }

        /// <summary>
        /// 获取或设置来源编号。
        /// </summary>
        public String SourceID
        {
            get { return this["来源编号"].EMTo<String>(); }
            set { this["来源编号"] = value; }
        }

        /// <summary>
        /// 获取或设置来源类型。
        /// </summary>
        public String SourceType
        {
            get { return this["来源类型"].EMTo<String>(); }
            set { this["来源类型"] = value; }
        }

        /// <summary>
        /// 获取或设置责任人
        /// </summary>
        public String PrincipalID
        {
            get { return this["责任人"].EMTo<String>(); }
            set { this["责任人"] = value; }
        }

		/// <summary>
        /// 获取或设置共享人
        /// </summary>
        public String ShareUserIDList
        {
            // The key is 共享人编号 while the property is named ShareUserIDList; the whole list is one
            // string, and its format is left to callers.
            get { return this["共享人编号"].EMTo<String>(); }
            set { this["共享人编号"] = value; }
        }

        /// <summary>
        /// 获取或设置当前节点编号。
        /// </summary>
        public int CurrentNodeID
        {
            // CurrentNodeID and CurrentNodeName are stored under separate keys, and setting one
            // never updates the other, so callers must keep them in step.
            get { return this["当前节点编号"].EMTo<int>(); }
            set { this["当前节点编号"] = value; }
        }

        /// <summary>
        /// 获取或设置当前节点名称。
        /// </summary>
        public String CurrentNodeName
        {
            get { return this["当前节点名称"].EMTo<String>(); }
            set { this["当前节点名称"] = value; }
        }

        /// <summary>
        /// 获取或设置当前审批人编号列表。
        /// </summary>
        public String CurrentApproverIDList
        {
            // Approver IDs and approver names are two independent strings, and nothing here keeps
            // their entries aligned one to one.
            get { return this["当前审批人编号"].EMTo<String>(); }
            set { this["当前审批人编号"] = value; }
        }

        /// <summary>
        /// 获取或设置当前审批人姓名列表。
        /// </summary>
        public String CurrentApproverNameList
        {
            get { return this["当前审批人姓名"].EMTo<String>(); }
            set { this["当前审批人姓名"] = value; }
        }

        /// <summary>
        /// 获取或设置提交时间。
        /// </summary>
        public DateTime SubmitTime
        {
            get { return this["提交时间"].EMTo<DateTime>(); }
            set { this["提交时间"] = value; }
        }

        /// <summary>
        /// 获取或设置审批结束时间。
        /// </summary>
        public DateTime EndApproveTime
        {
            // The key 终审时间 is not derived from the property name EndApproveTime, so both must be
            // kept as written.
            get { return this["终审时间"].EMTo<DateTime>(); }
            set { this["终审时间"] = value; }
        }

        /// <summary>
        /// 获取或设置最终结论。
        /// </summary>
        public String Conclusion
        {
            get { return this["最终结论"].EMTo<String>(); }
            set { this["最终结论"] = value; }
        }

        /// <summary>
        /// 获取或设置运行状态。
        /// </summary>
        public String RunState
        {
            get { return this["运行状态"].EMTo<String>(); }
            set { this["运行状态"] = value; }
        }

        /// <summary>
        /// 责任人发起时岗位
        /// </summary>
        public String SponsorPostID
        {
            // The key is the full text 责任人发起时岗位, matching the summary wording rather than the
            // property name.
            get { return this["责任人发起时岗位"].EMTo<String>(); }
            set { this["责任人发起时岗位"] = value; }
        }

        #endregion

    }
}
