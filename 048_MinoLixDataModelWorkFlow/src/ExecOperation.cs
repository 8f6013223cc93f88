/*
 * Holds the actions a user may take on the current workflow step, such as adding signers before or
 * after it, submitting, deleting, resuming or finishing early, plus a few display hints and a
 * prompt text for submit. The class has no behaviour of its own: callers fill the properties, and
 * readers act on them. Each property reads and writes one private field with no validation, so any
 * combination of values can be stored. A new instance starts with every flag false and both insert
 * modes at UnAble, and callers switch on only what applies.
 */
namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 工作流执行中的操作类
    /// </summary>
    public class ExecOperation
    {

        /// <summary>
        /// Typed as EnumInsertNode, not bool. The constructor sets it to UnAble, and the property
        /// stores whatever member a caller assigns.
        /// </summary>
        private EnumInsertNode isAbleInsertPre;
        /// <summary>
        /// 是否能够向前加签流程
        /// </summary>
        public EnumInsertNode IsAbleInsertPre
        {
            get { return isAbleInsertPre; }
            set { isAbleInsertPre = value; }
        }


        /// <summary>
        /// Kept apart from IsAbleInsertPre so that inserting before and inserting after the current
        /// step can be granted independently. It also starts at UnAble.
        /// </summary>
        private EnumInsertNode isAbleInsertAft;
        /// <summary>
        /// 是否能够向后加签流程
        /// </summary>
        public EnumInsertNode IsAbleInsertAft
        {
            get { return isAbleInsertAft; }
            set { isAbleInsertAft = value; }
        }

        private bool isAbleConsultMind;
        /// <summary>
        /// 是否能够咨询
        /// </summary>
        public bool IsAbleConsultMind
        {
            get { return isAbleConsultMind; }
            set { isAbleConsultMind = value; }
        }

        private bool isSpecialNode;
        /// <summary>
        /// 是否是特殊阀
        /// </summary>
        public bool IsSpecialNode
        {
            get { return isSpecialNode; }
            set { isSpecialNode = value; }
        }


        private bool _IsAheadFinishWF;
        /// <summary>
        /// 是否需要指示“通知申请人有关结论”
        /// </summary>
        public bool IsAheadFinishWF
        {
            get { return _IsAheadFinishWF; }
            set { _IsAheadFinishWF = value; }
        }


        private bool isAbleLookInnerFlow;
        /// <summary>
        /// 是否能够查看内部流程
        /// </summary>
        public bool IsAbleLookInnerFlow
        {
            get { return isAbleLookInnerFlow; }
            set { isAbleLookInnerFlow = value; }
        }

        /// <summary>
        /// IsAbleSuBmitAppMoot, IsAbleSuBmitApp and IsAbleSuBmitMoot are three independent fields.
        /// None of them is derived from the others, so a caller must set each one that applies.
        /// </summary>
        private bool isAbleSuBmitAppMoot;
        /// <summary>
        /// 在允许修改离可搁置的环节处于本批核层时是否可以修改申请及提交/提交至
        /// </summary>
        public bool IsAbleSuBmitAppMoot
        {
            get { return isAbleSuBmitAppMoot; }
            set { isAbleSuBmitAppMoot = value; }
        }

        private bool isAbleSuBmitApp;
        /// <summary>
        /// 在允许修改
        ///  且离搁置处理节点处于本批文层
        ///        时是否可以修改/修改后提交
        /// </summary>
        public bool IsAbleSuBmitApp
        {
            get { return isAbleSuBmitApp; }
            set { isAbleSuBmitApp = value; }
        }

        private bool isAbleSuBmitMoot;
        /// <summary>
        /// 在允许修改离可搁置的环节
        ///      处于搁置节点且发起人进行操作时是否可以进行修改
        /// </summary>
        public bool IsAbleSuBmitMoot
        {
            get { return isAbleSuBmitMoot; }
            set { isAbleSuBmitMoot = value; }
        }


        private bool isAbleResumeFlow;
        /// <summary>
        /// 在允许复议时是否可以进行复议
        /// </summary>
        public bool IsAbleResumeFlow
        {
            get { return isAbleResumeFlow; }
            set { isAbleResumeFlow = value; }
        }

        private bool isAbleReSrartFlow;
        /// <summary>
        /// 在允许重新开始时是否可以进行复议
        /// </summary>
        public bool IsAbleReSrartFlow
        {
            get { return isAbleReSrartFlow; }
            set { isAbleReSrartFlow = value; }
        }

        private bool isAbleContinueFlow;
        /// <summary>
        /// 在允许继续处理时是否可以进行继续处理
        /// </summary>
        public bool IsAbleContinueFlow
        {
            get { return isAbleContinueFlow; }
            set { isAbleContinueFlow = value; }
        }

        /// <summary>
        /// The two delete cases, IsAbleDeleteApp and IsAbleDeleteMoot, are likewise stored
        /// separately and both start false.
        /// </summary>
        private bool isAbleDeleteApp;
        /// <summary>
        /// 在允许删除使得离可搁置节点处在本批核层
        ///      时是否能够删除甲申请
        /// </summary>
        public bool IsAbleDeleteApp
        {
            get { return isAbleDeleteApp; }
            set { isAbleDeleteApp = value; }
        }

        
        private bool isAbleDeleteMoot;
        /// <summary>
        ///  在允许删除使得离
        ///  可搁置节点处在搁置节点且由发起人操作
        ///       时能够删除乙申请
        /// </summary>
        public bool IsAbleDeleteMoot
        {
            get { return isAbleDeleteMoot; }
            set { isAbleDeleteMoot = value; }
        }

        
        private bool isAbleFinishFlow;
        /// <summary>
        /// 在允许提前结束时是否可以提前结束
        /// </summary>
        public bool IsAbleFinishFlow
        {
            get { return isAbleFinishFlow; }
            set { isAbleFinishFlow = value; }
        }

        
        private bool isAbleChangeAppEmp;
        /// <summary>
        /// 在允许转交使得离可搁置节点在本批核层
        /// 且此本批核人 已签核时
        /// 是否能够转交甲申请
        /// </summary>
        public bool IsAbleChangeAppEmp
        {
            get { return isAbleChangeAppEmp; }
            set { isAbleChangeAppEmp = value; }
        }

        
        private bool _isShowExpMindHistory;
        /// <summary>
        /// 提示要显示详细的审批历史
        /// </summary>
        public bool IsShowExpMindHistory
        {
            get { return _isShowExpMindHistory; }
            set { _isShowExpMindHistory = value; }
        }


        /// <summary>
        /// The constructor does not assign this field. It still starts false because that is the
        /// default for a bool field.
        /// </summary>
        private bool _isCollateralApp;
        /// <summary>
        /// 提示这是不可修改的联属流程
        /// </summary>
        public bool IsCollateralApp
        {
            get { return _isCollateralApp; }
            set { _isCollateralApp = value; }
        }


        private bool isCanAgainst;
        /// <summary>
        /// 是否能够反对审批流程
        /// </summary>
        public bool IsCanAgainst
        {
            get { return isCanAgainst; }
            set { isCanAgainst = value; }
        }

        
        private bool isCanChangeFlow;
        /// <summary>
        /// 能变更子流程
        /// </summary>
        public bool IsCanChangeFlow
        {
            get { return isCanChangeFlow; }
            set { isCanChangeFlow = value; }
        }




        /// <summary>
        /// Not assigned in the constructor, so it is null until a caller sets it. Code that
        /// displays it should allow for null.
        /// </summary>
        private string submintExpline;
        /// <summary>
        /// 提交时要提示的信息
        /// </summary>
        public string SubmintExpline
        {
            get { return submintExpline; }
            set { submintExpline = value; }
        }


        
        /// <summary>
        /// Like isMoveAppPerson, isChangeFreeWF and m_EnableSubmitToNextNode, this flag is left out
        /// of the constructor and starts false by field default.
        /// </summary>
        private bool isInsertAppNode;
        /// <summary>
        /// 是否能够由审批人追加下一环节审批人
        /// </summary>
        public bool IsInsertAppNode
        {
            get { return isInsertAppNode; }
            set { isInsertAppNode = value; }
        }

        private bool isMoveAppPerson;
        /// <summary>
        /// 是否能够脱离审批人
        /// </summary>
        public bool IsMoveAppPerson
        {
            get { return isMoveAppPerson; }
            set { isMoveAppPerson = value; }
        }

        
        /// <summary>
        /// A plain int with no range check. The constructor sets 0, and any value a caller stores,
        /// negatives included, comes back unchanged.
        /// </summary>
        private int nextMootNode;
        /// <summary>
        /// 下一个抄送层节点，没有则为0
        /// </summary>
        public int NextMootNode
        {
            get { return nextMootNode; }
            set { nextMootNode = value; }
        }

        
        private bool isChangeFreeWF;
        /// <summary>
        /// 是否能够更改自由工作流
        /// </summary>
        public bool IsChangeFreeWF
        {
            get { return isChangeFreeWF; }
            set { isChangeFreeWF = value; }
        }

        /// <summary>
        /// 有无可发送节点
        /// </summary>
        private bool m_EnableSubmitToNextNode;
        /// <summary>
        /// Reads and writes m_EnableSubmitToNextNode directly, and stays false unless a caller sets
        /// it.
        /// </summary>
        public bool EnableSubmitToNextNode
        {
            get { return m_EnableSubmitToNextNode; }
            set { m_EnableSubmitToNextNode = value; }
        }


        /// <summary>
        /// Puts the object in a fully disabled state: both insert modes UnAble, the listed flags
        /// false and NextMootNode 0. The fields not listed already hold the same defaults, so a
        /// fresh object grants no action.
        /// </summary>
        public ExecOperation()
        {
            isAbleInsertPre = EnumInsertNode.UnAble;
            isAbleInsertAft = EnumInsertNode.UnAble;
            isAbleConsultMind = false;
            isSpecialNode = false;

            _IsAheadFinishWF = false;
            isAbleLookInnerFlow = false;

            isAbleSuBmitAppMoot = false;
            isAbleSuBmitApp = false;
            isAbleSuBmitMoot = false;

            isAbleResumeFlow = false;
            isAbleReSrartFlow = false;
            isAbleContinueFlow = false;

            isAbleDeleteApp = false;
            isAbleDeleteMoot = false;
            isAbleFinishFlow = false;
            isAbleChangeAppEmp = false;
            
            _isShowExpMindHistory = false;

            isCanAgainst = false;
            isCanChangeFlow = false;

            // Gives a new object the "no next node" value from the start.
            nextMootNode = 0;
        }
    }
}
