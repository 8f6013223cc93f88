/*
 * Holds the settings of one workflow step as a mutable record. These cover its identity and name,
 * the approval kind, e-mail and SMS notify flags, rules for inserting nodes before or after it,
 * countersign and veto rules, and department filters. Every property reads and writes its backing
 * field directly, with no validation or change tracking. Any range a setting implies is therefore
 * only documented, not enforced. The constructor fixes the starting values, and callers fill the
 * rest through the setters in any order.
 */
namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 工作流步骤附属记录数据结构
    /// </summary>
    public class FSORecordStruct
    {
        /// <summary>
        /// 工作流步骤编号
        /// </summary>
        private int flowStepID;
        /// <summary>
        /// Stays 0 until assigned, so a freshly built record looks the same as one for a step whose
        /// number really is 0.
        /// </summary>
        public int FlowStepID
        {
            get { return flowStepID; }
            set { flowStepID = value; }
        }

        /// <summary>
        /// 工作流编号
        /// </summary>
        private string workFlowID;
        /// <summary>
        /// Null after construction; the constructor gives it no value.
        /// </summary>
        public string WorkFlowID
        {
            get { return workFlowID; }
            set { workFlowID = value; }
        }

        /// <summary>
        /// 步骤审批类型,审批 会签 征询意见 比较重要的不建议整型
        /// </summary>
        private string examinationType;
        /// <summary>
        /// Free text, not a number. It only agrees with the ConstStr.ApproveType constants (审批, 会签,
        /// 征询意见) when spelled exactly as they are.
        /// </summary>
        public string ExaminationType
        {
            get { return examinationType; }
            set { examinationType = value; }
        }

        /// <summary>
        /// 工作流步骤名称,如某个用章审批,待转移
        /// </summary>
        private string flowStepName;
        public string FlowStepName
        {
            get { return flowStepName; }
            set { flowStepName = value; }
        }

        /// <summary>
        /// 步骤类型　new or old　新式工作流还是就式工作流
        /// </summary>
        private string flowStepType;
        /// <summary>
        /// Free-form string; nothing here limits it to the two values the field note names.
        /// </summary>
        public string FlowStepType
        {
            get { return flowStepType; }
            set { flowStepType = value; }
        }

        /// <summary>
        /// 审批岗位编号
        /// </summary>
        private string examinationPostID;
        public string ExaminationPostID
        {
            get { return examinationPostID; }
            set { examinationPostID = value; }
        }

        /// <summary>
        /// 审批岗位名称(待修改改为具体人员,实际上不存岗位,只存放的人的编号)
        /// </summary>
        private string examinationPostName;
        public string ExaminationPostName
        {
            get { return examinationPostName; }
            set { examinationPostName = value; }
        }

         /// <summary>
        /// 执行前是否需要邮件提交
        /// </summary>
        private bool submitByEMail;
        /// <summary>
        /// The four notify flags are independent of each other and all start false. For example,
        /// e-mail before execution and SMS after it can be set together.
        /// </summary>
        public bool SubmitByEMail
        {
            get { return submitByEMail; }
            set { submitByEMail = value; }
        }

        /// <summary>
        /// 执行前是否需要短信提交
        /// </summary>
        private bool submitByMsg;
        public bool SubmitByMsg
        {
            get { return submitByMsg; }
            set { submitByMsg = value; }
        }

        /// <summary>
        /// 执行之后是否需要邮件回复
        /// </summary>
        private bool replyByEMail;
        public bool ReplyByEMail
        {
            get { return replyByEMail; }
            set { replyByEMail = value; }
        }

        /// <summary>
        /// 执行之后是否需要短信回复
        /// </summary>
        private bool replyByMsg;
        public bool ReplyByMsg
        {
            get { return replyByMsg; }
            set { replyByMsg = value; }
        }

        /// <summary>
        /// 可以在此步骤之前插入的节点情况,可能的取值有,不能,可以插审批,可以插会签,审批会签都可以
        /// </summary>
        private int insertBefore;
        /// <summary>
        /// Plain int with no check. The four cases the field note lists line up in order with
        /// EnumInsertNode UnAble, AbleInsertApprove, AbleInsertMoot and AllAble (0 to 3), so 3
        /// means both kinds may be inserted. The enum's values 4 and 5 are stored the same way.
        /// </summary>
        public int InsertBefore
        {
            get { return insertBefore; }
            set { insertBefore = value; }
        }

        /// <summary>
        /// 可以在此步骤之后插入的节点的情况,可能的取值有,不能,可以插审批,可以插会签,审批会签都可以
        /// </summary>
        private int insertAfter;
        /// <summary>
        /// Same encoding as InsertBefore, but for the position after this step. The two are set
        /// separately, so a step may allow insertion on one side only, e.g. InsertBefore 0 with
        /// InsertAfter 1.
        /// </summary>
        public int InsertAfter
        {
            get { return insertAfter; }
            set { insertAfter = value; }
        }

        /// <summary>
        /// 执行条件　如8 13
        /// </summary>
        private int executeCondition;
        /// <summary>
        /// Stored unchecked as an int. The constructor leaves it at 0, which is
        /// EnumNodeExeCondition.NoneCondition.
        /// </summary>
        public int ExecuteCondition
        {
            get { return executeCondition; }
            set { executeCondition = value; }
        }

         /// <summary>
        /// 内部流程轮次信息
        /// </summary>
        private string innerFlowStep;
        public string InnerFlowStep
        {
            get { return innerFlowStep; }
            set { innerFlowStep = value; }
        }

        /// <summary>
        /// 同步流程编号
        /// </summary>
        private int synFlowStep;
        /// <summary>
        /// Int link to another step; 0 after construction.
        /// </summary>
        public int SynFlowStep
        {
            get { return synFlowStep; }
            set { synFlowStep = value; }
        }

        /// <summary>
        /// 是否征询意见
        /// </summary>
        private bool seekOpnionFlag;
        public bool SeekOpnionFlag
        {
            get { return seekOpnionFlag; }
            set { seekOpnionFlag = value; }
        }

        /// <summary>
        /// 是否平签
        /// </summary>
        private bool paraExamination;
        public bool ParaExamination
        {
            get { return paraExamination; }
            set { paraExamination = value; }
        }

        /// <summary>
        /// 知会岗位编号
        /// </summary>
        private string notifyPostID;
        public string NotifyPostID
        {
            get { return notifyPostID; }
            set { notifyPostID = value; }
        }

        /// <summary>
        /// 会签限制(一票否决,三分之一通过等)
        /// </summary>
        private int appMootLimit;
        /// <summary>
        /// Set to 0 by the constructor. No nonzero limit is defined or checked by this type.
        /// </summary>
        public int AppMootLimit
        {
            get { return appMootLimit; }
            set { appMootLimit = value; }
        }

        /// <summary>
        /// 审批时是否可以修改记录
        /// </summary>
        private bool isModifyRecode;
        public bool IsModifyRecode
        {
            get { return isModifyRecode; }
            set { isModifyRecode = value; }
        }

        /// <summary>
        /// 是否从第一轮开始审批　或者从当前轮审批
        /// </summary>
        private bool isFirstApp;
        public bool IsFirstApp
        {
            get { return isFirstApp; }
            set { isFirstApp = value; }
        }

        /// <summary>
        /// 文件状态可填 受控　非受控　替代
        /// </summary>
        private string appState;
        public string AppState
        {
            get { return appState; }
            set { appState = value; }
        }

        /// <summary>
        /// 用户或者岗位标志
        /// </summary>
        private bool isPositionApp;
        /// <summary>
        /// A single bool chooses between user and post. It is false after construction.
        /// </summary>
        public bool IsPositionApp
        {
            get { return isPositionApp; }
            set { isPositionApp = value; }
        }

        /// <summary>
        /// 是否可以否决
        /// </summary>
        private bool isCanAgainst;
        /// <summary>
        /// Starts true, the only flag the constructor turns on, so a step can be vetoed unless a
        /// caller clears it.
        /// </summary>
        public bool IsCanAgainst
        {
            get { return isCanAgainst; }
            set { isCanAgainst = value; }
        }

        /// <summary>
        /// 是否可以修改流程  意见要求 EDM系统必须修改选否
        /// </summary>
        private bool isCanChangeFlow;
        /// <summary>
        /// Assigned false in the constructor, which the bool default already gives, so that
        /// assignment only makes the starting value explicit.
        /// </summary>
        public bool IsCanChangeFlow
        {
            get { return isCanChangeFlow; }
            set { isCanChangeFlow = value; }
        }

        /// <summary>
        /// 审批时是否可插入节点
        /// </summary>
        private bool isInsertAppNode;
        public bool IsInsertAppNode
        {
            get { return isInsertAppNode; }
            set { isInsertAppNode = value; }
        }

        /// <summary>
        /// 审批时是否可移动审批人
        /// </summary>
        private bool isMoveAppPerson;
        public bool IsMoveAppPerson
        {
            get { return isMoveAppPerson; }
            set { isMoveAppPerson = value; }
        }

        /// <summary>
        /// 会签时是否可更改节点岗位
        /// </summary>
        private bool isModifyMootNodePost;
        public bool IsModifyMootNodePost
        {
            get { return isModifyMootNodePost; }
            set { isModifyMootNodePost = value; }
        }

        /// <summary>
        /// 此工作流是否可以执行修改
        /// </summary>
        private bool isChangeFreeWF;
        public bool IsChangeFreeWF
        {
            get { return isChangeFreeWF; }
            set { isChangeFreeWF = value; }
        }

        /// <summary>
        /// 审批时是否需要部门关系过滤0 所有1 总公司 2 分公司 3 部门
        /// </summary>
        private int appDepArea;
        /// <summary>
        /// The field note gives codes 0 to 3, but any int is accepted. 0, meaning no filter, is the
        /// starting value.
        /// </summary>
        public int AppDepArea
        {
            get { return appDepArea; }
            set { appDepArea = value; }
        }

        /// <summary>
        /// 审批时人员所属部门类型是否有限制0 不过滤 1 生产部门 2 职能部门
        /// </summary>
        private int appDepType;
        /// <summary>
        /// The field note gives codes 0 to 2, unchecked here. It starts at 0, meaning no filtering.
        /// </summary>
        public int AppDepType
        {
            get { return appDepType; }
            set { appDepType = value; }
        }

        /// <summary>
        /// 源自工作流所在的源自字段
        /// </summary>
        private string refSourceField;
        public string RefSourceField
        {
            get { return refSourceField; }
            set { refSourceField = value; }
        }

        /// <summary>
        /// 源自工作流的模式 0去最后一个 1去最后相对
        /// </summary>
        private int refSourceMode;
        /// <summary>
        /// Starts at 0, the first of the two modes the field note names. Any other int is kept as
        /// given.
        /// </summary>
        public int RefSourceMode
        {
            get { return refSourceMode; }
            set { refSourceMode = value; }
        }

        /// <summary>
        /// Assigns only six fields, and of those only isCanAgainst differs from the CLR default. So
        /// after new FSORecordStruct() every bool is false except IsCanAgainst, every int is 0 and
        /// every string is null. Examples: SubmitByEMail false, InsertAfter 0, WorkFlowID null.
        /// </summary>
        public FSORecordStruct()
        {
            appMootLimit = 0;
            isCanAgainst = true;
            isCanChangeFlow = false;
            appDepArea = 0;
            appDepType = 0;
            refSourceMode = 0;
        }
    }
}
