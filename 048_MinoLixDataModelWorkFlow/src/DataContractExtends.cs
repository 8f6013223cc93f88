using System.Runtime.CompilerServices;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 常量定义
    /// </summary>
    public static class ConstStr
    {
        /// <summary>
        /// Fixed administrator identifier text; comparisons against it are exact string matches.
        /// </summary>
        public const string SYS_ADMIN_ID = "Admin";

        /// <summary>
        ///步骤审批类型枚举
        /// </summary>
        public struct ApproveType
        {
            /// <summary>
            /// These texts and those below are stored in and compared against database columns, so
            /// changing any literal breaks matching with existing rows.
            /// </summary>
            public const string APPROVE = "审批";
            public const string MOOT = "会签";
            public const string CONSULT_MIND = "征询意见";
        }

        /// <summary>
        /// 工作流类型
        /// </summary>
        public struct WorkFlowType
        {

            public const string FIX_WORKFLOW = "固定工作流";

            public const string FREE_WORKFLOW = "自由工作流";

            public const string FIX_FREE_WORKFLOW = "固定自由流";
        }

        /// <summary>
        /// 工作流模式
        /// </summary>
        public struct WorkFlowMode
        {
            //未定义此步骤
            public const string NONE = "none";

            /// <summary>
            /// Lower-case English codes, unlike the other groups, which use Chinese display texts.
            /// </summary>
            public const string FIXED = "fixed";

            public const string FREE = "free";

            public const string MIXED = "mixed";
        }

        /// <summary>
        /// 审批结果
        /// </summary>
        public struct Appresult
        {
            /// <summary>
            /// NO_EXEC shares its text with NodeState.NO_APPROVE and ExpressMind.NO_MIND, so the
            /// text alone does not tell which group a stored value came from.
            /// </summary>
            public const string NO_EXEC = "未处理";
            public const string MODIFY= "修改";
            public const string AGREE = "同意";
            public const string DISAGREE = "不同意";
        }

        /// <summary>
        /// 节点进程状态
        /// </summary>
        public struct NodeState
        {
            public const string NO_APPROVE = "未处理";
            public const string IN_APPROVE = "待处理";
            public const string ALREADY_APPROVE = "已处理";
            public const string COMPLETE = "完成";
            public const string HANG = "挂起";
            public const string MODIFY_HANG = "修改挂起";
            public const string CONSULT_MIND_HANG = "等待征询意见";
            public const string ABANDON = "废弃";
            public const string ChangeAppEmp = "换人";
            /// <summary>
            /// These two constants use Pascal case, but they are still matched as stored strings
            /// like the rest.
            /// </summary>
            public const string FinalResultAgree="终审同意";
            public const string FinalResultDisAgree = "终审不同意";
        }

        /// <summary>
        /// 工作流步骤类型 类型在FlowManage中又重新定义.DB需重新整理收敛 如实现了"插入节点"功能
        /// </summary>
        public struct NodeType
        {

            public const string BEGIN_NODE = "开始节点";

            public const string MIDDLE_NODE = "中间节点";

            public const string END_NODE = "结束节点";
        }

        /// <summary>
        /// 提醒类型
        /// </summary>
        public struct RemindType
        {
            /// <summary>
            /// 请求审批会签
            /// </summary>
            public const string APPROVE_REQUEST = "审批会签提醒";

            /// <summary>
            /// 响应审批会签
            /// </summary>
            public const string APPROVE_RESPONSE = "审批会签回复";

            /// <summary>
            /// 审批会签完成
            /// </summary>
            public const string APPROVE_FINISH = "审批会签完成";

           /// <summary>
           /// 审批会签删除
           /// </summary>
            public const string APPROVE_DELETE = "审批会签删除";

           /// <summary>
            /// 请求征询意见
           /// </summary>
            public const string APPROVE_CONSULT_MIND_REQUEST = "审签征询意见提醒";

            /// <summary>
            /// 响应征询意见
            /// </summary>
            public const string APPROVE_CONSULT_MIND_RESPONSE = "审签征询意见回复";

            /// <summary>
            /// 内部步骤提醒
            /// </summary>
            public const string INNER_FLOW_REMIND = "审签内部环节提醒";

            /// <summary>
            /// 专家意见征询提醒
            /// </summary>
            public const string EXPERT_CONSULT_MIND_REMIND = "专家意见征询提醒";

            /// <summary>
            /// 专家意见征询内部回复 
            /// </summary>
            /// <remarks>这个提醒比较特殊,是专家内部发表意见的提醒,不会被移动端收到</remarks>
            public const string EXPERT_CONSULT_MIND_RESPONSE = "专家意见征询回复";

            /// <summary>
            /// 审批会签知会类型 2008-04-19
            /// </summary>
            /// <remarks>新式工作流的执行会产生知会信息 当一个流程节点被确认审批或者会签完成之后就会产生这样一条提醒</remarks>
            public const string APPROVE_NODE_NOTIFY = "审批会签知会";

           /// <summary>
            /// 委托提醒 2008-04-19
           /// </summary>
            public const string DELEGATE_SUBMIT_REMIND = "委托提交提醒";

        }

        /// <summary>
        /// 提醒主题
        /// </summary>
        public struct RemindTitle
        {
            /// <summary>
            /// 请您审批
            /// </summary>
            public const string PLEASE_APPROVE="请您审批";
            /// <summary>
            /// 请您会签
            /// </summary>
            public const string PLEASE_MOOT = "请您会签";
            /// <summary>
            /// 请您发表意见
            /// </summary>
            public const string PLEASE_EXPRESS_MIND = "请您发表意见";
            /// <summary>
            /// 本轮征询完毕，请您审批
            /// </summary>
            public const string EXPRESS_MIND_OVER_PLEASE_APPROVE = "本轮发表意见完毕,请您审批";
            /// <summary>
            /// 本轮征询完毕，请您会签
            /// </summary>
            public const string EXPRESS_MIND_OVER_PLEASE_MOOT = "本轮发表意见完毕,请您会签";
            
            /// <summary>
            /// 审批会签完成
            /// </summary>
            public const string APPROVE_MOOT_FINISH = "审批会签流程已经全部完毕";

            /// <summary>
            /// 要求删除流程步骤
            /// </summary>
            public const string DELETE_FLOWSTEP_REQUEST = "要求删除流程步骤";

            /// <summary>
            /// This is the reply title paired with DELETE_FLOWSTEP_REQUEST.
            /// </summary>
            public const string DELETE_FLOWSTEP_RESPONSE = "已经删除流程步骤";

            /// <summary>
            /// 专家意见发表完毕
            /// </summary>
            public const string EXPERT_MIND_RESPONSE = "专家意见发表完毕";

            /// <summary>
            /// 节点审签完毕,已经知会
            /// </summary>
            public const string APPROVE_NODE_NOTIFY = "节点审签完毕";

            /// <summary>
            /// 请您提交
            /// </summary>
            public const string SUBMIT_TO_NEXT_NODE = "请您提交下一步";

        }

        public struct ExpressMind
        {
            public const string NO_MIND = "未处理";
        }

        public struct WorkFlowRunStatus
        {
            public const string PAUSE = "暂停";
            public const string START = "启动";
            public const string END = "结束";
            public const string CHANGEAPPROVE = "变更审批";
        }

        /// <summary>
        /// 节点删除类型
        /// </summary>
        public struct DeleteFlowStepType
        {
            /// <summary>
            /// 删除全部节点
            /// </summary>
            public const string DELETE_ALL = "删除全部步骤";

            /// <summary>
            /// 删除部分节点
            /// </summary>
            public const string DELETE_PART = "删除部分步骤";
        }
    }

    /// <summary>
    /// Values after NoneOperate are numbered implicitly from 1 upward, so inserting or reordering
    /// members shifts every later number. Any stored or transmitted integers would then change
    /// meaning.
    /// </summary>
    public enum WorkFlowOperateState
    {
        /// <summary>
        /// 没有操作　实际上此状态是不可能遇到的
        /// </summary>
        NoneOperate = 0,

        /// <summary>
        /// 已经完成
        /// </summary>
        Finish,

        /// <summary>
        /// 审批，会签否决，不需要再审批了
        /// </summary>
        Overrule,

        /// <summary>
        /// 等待自己提交　此时节点处于end状态 节点处理人他的
        /// </summary>
        WaitForLaunchByMe,

        /// <summary>
        /// 等待他人提交 此时节点处于戯场状态
        /// </summary>
        WaitForLaunchByOther,

        /// <summary>
        /// 等待自己审批　修改 此时节点状态在就绪节点
        /// </summary>
        WaitForExecAppByMe,

        /// <summary>
        /// 等待会签 处于就绪节点状态 节点处理人是会签的一个会签人
        /// </summary>
        WaitForExecMootByMe,

        /// <summary>
        /// 等待其他人审批
        /// </summary>
        WaitForExecAppByOther,

        /// <summary>
        /// 等待其他人会签
        /// </summary>
        WaitForExecMootByOther,

        /// <summary>
        /// 等待自己修改　此时节点级特殊，在挂起节点Hang 节点处理人是当事人
        /// </summary>
        WaitForModifyByMe,

        /// <summary>
        /// 等待自己继续审批，会签　征询意见
        /// </summary>
        WaitForContinueAppByMe,

        /// <summary>
        /// 等待自己发表征询意见 专家意见
        /// </summary>
        WaitForExpressMindByMe,

        /// <summary>
        /// The members from here to the end have no summaries; only their names describe them.
        /// </summary>
        WaitForResumeWFByMe,   		

        WaitForChangeAppEmpByMe,

        WorkFlowPause,

        SameTimeOperate,  

        //等待自己表示审批会签意见...
        WaitForExpressAppMindByMe,

        WaitMeSubmitToNextNode,		//等待自己执行提交到下一步操作

        // States that WorkFlowAssistant.GetWorkFlowOperateState reports.
        NoNeed,
        Start,
        HavingInFlow,
        Hanged,
        LockApp,
        ActivateProxy,
        ActivateChgEmp,
        ActivatePost,
        WaitExpertMind,
        BeExam,
        Countersign,
        Another,
        OtherCounterSign,
        Modified,
        PostModified,
        LastsExamine,

        // States that the web site's workflow handlers and pages switch on.
        AutoRule,
        AppMoot,
        Suspended,
        WaitApprove,
        AutoAssign,
        CounterSignWait,
        CounterSignAppreicate,
        Initial,
        CanStart,
        WaitReview,
        ExpressOpinion,
        OtherApproving,
        NotSubmitted,
        SubmitApp,
        SubApproveMoot,
        FINISH_WF,
        STOP_WF

    }

    /// <summary>
    /// 返回插入节点的详细枚举类型
    /// </summary>
    public enum EnumInsertNode
    {
        /// <summary>
        /// The numbers are explicit because FSORecordStruct.InsertBefore and InsertAfter store them
        /// as plain ints.
        /// </summary>
        UnAble = 0,                     //不可以插入节点
        AbleInsertApprove = 1,          //可以插入审批节点
        AbleInsertMoot = 2,             //可以插入会签节点
        AllAble = 3,                    //都可以的
        AcceptPreNode = 4,              //只可以插入前置节点
        NewNodeCntPre = 5,              //新插入节点之后，不可再插入后续节点
    }

    /// <summary>
    /// Explicit values match the int stored in FSORecordStruct.ExecuteCondition.
    /// </summary>
    public enum EnumNodeExeCondition
    {
        NoneCondition = 0,              //无任何条件
        PreNodeDisagree = 1,            //上一个节点不同意的情况下执行本节点
        AllNodsIsAgree = 2,             //同步节点全部同意时跳过其后的同步节点
        OneNodeAgree = 3,               //同步节点一个同意时沿用其审批人
    }
}
