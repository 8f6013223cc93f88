/*
 * Maps one node row of a workflow template onto typed properties over EMDataModelBase storage,
 * following the same pattern as WorkFlowInstance. Getters look up a column key through the base
 * indexer and convert it with EMTo<T> or EMToString, and setters write the value back unconverted
 * under the same key. The properties cover node identity and approval settings, permission flags
 * for what may happen at the node, notification switches for submit and feedback, and
 * reference-data settings. Most keys are Chinese column names, but AppStage and IsPostApprove use
 * English keys, so a backing row needs both kinds.
 */
using System;
using System.Data;

namespace MinoLix.DataModel.WorkFlow
{

    /// <summary>
    /// 工作流节点模板数据模型类
    /// </summary>
    public class WorkFlowNodeTemplate : EMDataModelBase
    {

        #region 构造函数

        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public WorkFlowNodeTemplate()
            : base() { }

        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="dr">
        /// 工作流节点模板数据行</param>
        public WorkFlowNodeTemplate(DataRow dr)
            : base(dr) { }

        #endregion

        #region 数据库字段映射属性

        /// <summary>
        /// 获取或设置流程步骤编号。
        /// </summary>
        public int WorkFlowNodeID
        {
            // The key is 流程步骤编号 (step) while the property says Node, and this ID is an int, unlike
            // the string-typed node references further down.
            get { return this["流程步骤编号"].EMTo<int>(); }
            set { this["流程步骤编号"] = value; }
        }

        /// <summary>
        /// 获取或设置流程编号。
        /// </summary>
        public String WorkFlowTemplateID
        {
            // This shares the 流程编号 key with WorkFlowInstance.WorkFlowID. Unlike its neighbours, it
            // calls the EMTo<String> overload that takes an argument, so its conversion path
            // differs from theirs.
            get { return this["流程编号"].EMTo<String>(""); }
            set { this["流程编号"] = value; }
        }

        /// <summary>
        /// 获取或设置审批方式。
        /// </summary>
        public String ApprovePattern
        {
            // This and the next few string properties use EMToString rather than EMTo<String>.
            // Switching a property from one helper to the other changes which conversion runs on
            // read.
            get { return this["审批方式"].EMToString(); }
            set { this["审批方式"] = value; }
        }

        /// <summary>
        /// 获取或设置节点名称。
        /// </summary>
        public String NodeName
        {
            get { return this["节点名称"].EMToString(); }
            set { this["节点名称"] = value; }
        }

        /// <summary>
        /// 获取或设置节点类别。
        /// </summary>
        public String NodeType
        {
            get { return this["节点类别"].EMToString(); }
            set { this["节点类别"] = value; }
        }

        /// <summary>
        /// 获取或设置审批岗位编号列表。
        /// </summary>
        public String AppPostIDList
        {
            // Post IDs and post names are separate strings, and nothing here keeps their entries
            // aligned position by position.
            get { return this["审批岗位编号"].EMToString(); }
            set { this["审批岗位编号"] = value; }
        }

        /// <summary>
        /// 获取或设置审批岗位名称列表。
        /// </summary>
        public String AppPostNameList
        {
            get { return this["审批岗位名称"].EMToString(); }
            set { this["审批岗位名称"] = value; }
        }

        /// <summary>
        /// 获取或设置是否提醒。
        /// </summary>
        public bool IsRemind
        {
            get { return this["是否提醒"].EMTo<bool>(); }
            set { this["是否提醒"] = value; }
        }

        /// <summary>
        /// 获取或设置修改节点编号。
        /// </summary>
        public String ModifiedNodeID
        {
            // The keys for ModifiedNodeID and RejectNodeID say 步骤 (step), and both values are
            // strings. Comparing them with the int WorkFlowNodeID therefore needs an explicit
            // conversion.
            get { return this["修改步骤编号"].EMTo<String>(); }
            set { this["修改步骤编号"] = value; }
        }

        /// <summary>
        /// 获取或设置否决节点编号。
        /// </summary>
        public String RejectNodeID
        {
            get { return this["否决步骤编号"].EMTo<String>(); }
            set { this["否决步骤编号"] = value; }
        }

        /// <summary>
        /// 获取或设置是否可更改。
        /// </summary>
        public bool IsCanModify
        {
            get { return this["是否可更改"].EMTo<bool>(); }
            set { this["是否可更改"] = value; }
        }

        /// <summary>
        /// 获取或设置提交时是否发邮件。
        /// </summary>
        public bool IsSendMailOnSubmit
        {
            // Mail and SMS on submit and on feedback are four independent bool flags under four
            // keys, and setting one leaves the others unchanged.
            get { return this["提交时发邮件"].EMTo<bool>(); }
            set { this["提交时发邮件"] = value; }
        }

        /// <summary>
        /// 获取或设置提交时是否发短信息。
        /// </summary>
        public bool IsSendSMSOnSubmit
        {
            get { return this["提交时发短信"].EMTo<bool>(); }
            set { this["提交时发短信"] = value; }
        }

        /// <summary>
        /// 获取或设置回复时是否发邮件。
        /// </summary>
        public bool IsSendMailOnFeedback
        {
            get { return this["回复时发邮件"].EMTo<bool>(); }
            set { this["回复时发邮件"] = value; }
        }

        /// <summary>
        /// 获取或设置回复时是否发短信息。
        /// </summary>
        public bool IsSendSMSOnFeedback
        {
            get { return this["回复时发短信"].EMTo<bool>(); }
            set { this["回复时发短信"] = value; }
        }

        /// <summary>
        /// 获取或设置是否可以插入前置节点。
        /// </summary>
        public bool IsCanInsertPreNode
        {
            get { return this["是否可插入前置节点"].EMTo<bool>(); }
            set { this["是否可插入前置节点"] = value; }
        }

        /// <summary>
        /// 获取或设置是否可插入后置节点。
        /// </summary>
        public bool IsCanInsertPostNode
        {
            // The key uses 后续 while the summary says 后置; only the key string has to match the
            // column.
            get { return this["是否可插入后续节点"].EMTo<bool>(); }
            set { this["是否可插入后续节点"] = value; }
        }

        /// <summary>
        /// 获取或设置执行条件。
        /// </summary>
        public int ExecCondition
        {
            // The condition is held as a bare int, and this class defines no mapping from its
            // values to behaviour.
            get { return this["执行条件"].EMTo<int>(); }
            set { this["执行条件"] = value; }
        }

        /// <summary>
        /// 获取或设置内部流程步骤。
        /// </summary>
        public String InnerFlowStep
        {
            get { return this["内部流程步骤"].EMTo<String>(); }
            set { this["内部流程步骤"] = value; }
        }

        /// <summary>
        /// 获取或设置同步节点编号。
        /// </summary>
        public String SyncNodeID
        {
            // SyncNodeID is a string like the other node references here, so it is not directly
            // comparable with the int WorkFlowNodeID.
            get { return this["同步节点编号"].EMTo<String>(); }
            set { this["同步节点编号"] = value; }
        }

        /// <summary>
        /// 获取或设置会签后是否可返回修改。
        /// </summary>
        public bool IsCanRetEditAftMoot
        {
            get { return this["会签后是否可返回修改"].EMTo<bool>(); }
            set { this["会签后是否可返回修改"] = value; }
        }

        /// <summary>
        /// 获取或设置是否可征询意见。
        /// </summary>
        public bool IsCanConsultSuggestion
        {
            get { return this["是否可征询意见"].EMTo<bool>(); }
            set { this["是否可征询意见"] = value; }
        }

        /// <summary>
        /// 获取或设置是否并行审批。
        /// </summary>
        public bool IsConcurrentApp
        {
            get { return this["是否并行审批"].EMTo<bool>(); }
            set { this["是否并行审批"] = value; }
        }

        /// <summary>
        /// 获取或设置知会岗位编号列表。
        /// </summary>
        public String NotifyPostIDList
        {
            get { return this["知会岗位编号"].EMTo<String>(); }
            set { this["知会岗位编号"] = value; }
        }

        /// <summary>
        /// 获取或设置审批时限。
        /// </summary>
        public int AppTimeLimit
        {
            // The time limit is a bare int, and no unit is fixed in this class.
            get { return this["审批时限"].EMTo<int>(); }
            set { this["审批时限"] = value; }
        }

        /// <summary>
        /// 获取或设置是否允许审批人修改
        /// </summary>
        public bool IsAllowEditByApprover
        {
            get { return this["是否允许审批人修改"].EMTo<bool>(); }
            set { this["是否允许审批人修改"] = value; }
        }
        
        /// <summary>
        /// 审批阶段
        /// </summary>
        public String AppStage
        {
            // AppStage and IsPostApprove use English keys equal to their property names, unlike
            // the Chinese keys elsewhere, so the row must contain columns named exactly AppStage
            // and IsPostApprove.
            get { return this["AppStage"].EMTo<String>(); }
            set { this["AppStage"] = value; }
        }

        /// <summary>
        /// 是否岗位审批
        /// </summary>
        public bool IsPostApprove
        {
            get { return this["IsPostApprove"].EMTo<bool>(); }
            set { this["IsPostApprove"] = value; }
        }

        /// <summary>
        /// 是否可更改流程
        /// </summary>
        public bool IsCanChangeFlow
        {
            // The key 是否可更换流程 is distinct from IsCanModify's 是否可更改, so the two flags are read and
            // written independently.
            get { return this["是否可更换流程"].EMTo<bool>(); }
            set { this["是否可更换流程"] = value; }
        }

        #region 工作流节点修改
        /// <summary>
        /// 是否可以否决
        /// </summary>
        public bool IsCanBeReject
        {
            get { return this["是否可以否决"].EMTo<bool>(); }
            set { this["是否可以否决"] = value; }
        }

        /// <summary>
        /// 审批人部门参考类型
        /// </summary>
        public int AppDepReferenceType
        {
            // Both department settings are bare ints with no value mapping here. AppDepArea's key
            // is 审批人部门范围, which is worded differently from its summary.
            get { return this["审批人部门参考类型"].EMTo<int>(); }
            set { this["审批人部门参考类型"] = value; }
        }

        /// <summary>
        /// 审批部门范围
        /// </summary>
        public int AppDepArea
        {
            get { return this["审批人部门范围"].EMTo<int>(); }
            set { this["审批人部门范围"] = value; }
        }

        /// <summary>
        /// 是否可以移交
        /// </summary>
        public bool IsCanTurnOver
        {
            // The key is 是否可移交审批人, which is longer than the property name, so only that exact
            // string maps this flag.
            get { return this["是否可移交审批人"].EMTo<bool>(); }
            set { this["是否可移交审批人"] = value; }
        }

        #endregion

        /// <summary>
        /// 是否可以插入审签节点
        /// </summary>
        public bool IsCanInsertAppNode
        {
            get { return this["是否可插入审签节点"].EMTo<bool>(); }
            set { this["是否可插入审签节点"] = value; }
        }

        /// <summary>
        /// 获取或设置是否可修改会签岗位
        /// </summary>
        public bool IsCanModifyMootPost
        {
            get { return this["是否可修改会签岗位"].EMTo<bool>(); }
            set { this["是否可修改会签岗位"] = value; }
        }

        /// <summary>
        /// 是否允许转换自由流 
        /// </summary>
        public bool IsAllowChangeToFreeFlow
        {
            get { return this["是否允许转换自由流"].EMTo<bool>(); }
            set { this["是否允许转换自由流"] = value; }
        }

        #region 参考数据
        /// <summary>
        /// 参考来源字段
        /// </summary>
        public String RefSourceField
        {
            // RefSourceField and RefDataMode are free-form strings, and nothing in this class
            // checks or restricts their content.
            get { return this["参考来源字段"].EMTo<String>(); }
            set { this["参考来源字段"] = value; }
        }

        /// <summary>
        /// 参考数据模式
        /// </summary>
        public String RefDataMode
        {
            get { return this["参考数据模式"].EMTo<String>(); }
            set { this["参考数据模式"] = value; }
        }

        /// <summary>
        /// 委托提交节点
        /// </summary>
        public int DelegateSubmitNodeID
        {
            // DelegateSubmitNodeID is an int like WorkFlowNodeID, whereas ModifiedNodeID,
            // RejectNodeID and SyncNodeID are strings.
            get { return this["委托提交节点"].EMTo<int>(); }
            set { this["委托提交节点"] = value; }
        }
        #endregion
        #endregion

    }
}
