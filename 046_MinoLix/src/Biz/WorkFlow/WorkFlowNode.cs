/*
 * WorkFlowNode models one step of an approval flow and is filled from a flow-step DataRow. Each
 * constructor that takes a row calls InitFieldValue, which copies the columns into fields, builds
 * the expression post ID list from the inner-flow XML and picks a display shape. The two-argument
 * constructor then calls SetNodeState, which uses the step's approval records to set the approver
 * and the run state. That order matters because SetNodeState reads WorkFlowNodeID, NodeType and
 * ApprovePattern, which InitFieldValue has just set. Nodes can be chained through NextNode and
 * PreviousNode and are sorted by step number through CompareTo.
 */
using System;
using System.Xml;
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Biz.WorkFlow;
using MinoLix.DA;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// Sorting a list of nodes orders them by step number only, because CompareTo compares nodeID
    /// and nothing else.
    /// </summary>
    public class WorkFlowNode : IComparable<WorkFlowNode>
    {
        #region 成员变量

        // 审批方式
        private string approveType = string.Empty;
        // 节点类型
        private string nodeType = string.Empty;
        // 节点名称
        private string nodeName = string.Empty;
        // 审批岗位编号
        private string approvePostIdList = string.Empty;
        // 审批岗位名称
        private string approverPostNameList = string.Empty;
        // 是否需要提醒
        private bool isRemind;
        // 节点状态
        private string runState = String.Empty;
        // 节点序列号
        private int nodeID;
        // 审批人编号
        private string approverID = "";
        //是否可以插入前置节点（0 不可以 1 可以）
        private EnumInsertNode isAbleInsertPre;
        /// <summary>
        /// Exposed as IsConcurrentApp and read from the "是否并行审批" column.
        /// </summary>
        private bool _isCollateralApp;  //是否并行审批

        //是否可以插入后续节点(0 不可以 1 可以)
        private EnumInsertNode isAbleInsertAft;
        // 审批通过后完成的操作
        private string stateAftAppMoot;
        // 指向下一节点
        private WorkFlowNode nextNode;
        // 指向前一节点
        private WorkFlowNode previousNode;
        //节点形状
        private FlowNodeShapeType flowNodeShape = FlowNodeShapeType.Diamond;
        //内部流程
        private string interFlow;
        //表达式岗位Id列表
        private string expressMindPostIdList = string.Empty;
        //同步流程节点
        private Int32 sameToNodeId = -1;
        //执行条件
        private EnumNodeExeCondition exeCondition;
        //审批时限
        private int appDataTime;
        /// <summary>
        /// Holds the text of the "审批阶段" column and is empty until a row is loaded.
        /// </summary>
        private string appPeriod = string.Empty;
        //是否是第一审批人
        private bool isFirstAppUser;
        //是否是岗位审批
        private bool isPositionApp;

        //是否可以否决
        private bool isCanAgainst;
        //是否可以更换流程
        private bool isCanChangeFlow;
        //审批说明
        private string appExpline = string.Empty;

        /// <summary>
        /// 审批人部门参考类型
        /// </summary>
        /// <remarks>
        /// 0 申请人的部门
        /// 1 初审人的部门
        /// </remarks>
        private int appReferensArea;
        /// <summary>
        /// 审批人部门范围
        /// </summary>
        /// <remarks>
        /// 0 总经理到审批人经过的所有部门的总经理
        /// 1,2,3 特定级别的部门的负责人（如分行长、分管副总）
        /// 4 全体岗位
        /// </remarks>
        private int appPostArea;
        /// <summary>
        /// 是否可以插入
        /// </summary>
        private bool isInsertAppNode;
        /// <summary>
        /// 是否可以移交
        /// </summary>
        private bool isMoveAppPerson;
        /// <summary>
        /// 是否可转换自由流
        /// </summary>
        private bool isChangeWF;
        /// <summary>
        /// Filled from "参考来源字段", with "" passed to EMGet as the fallback.
        /// </summary>
        private string refSourceField = string.Empty;
        /// <summary>
        /// Filled from the "参考数据模式" column.
        /// </summary>
        private int refSourceMode;
        private bool submitSendEmail;
        private bool submitSendMes;
        private bool feedbackSendEmail;
        private bool feedbackMsg;

        #endregion

        #region 公开属性
        /// <summary>
        /// 是否并行审批
        /// </summary>
        public bool IsConcurrentApp
        {
            get { return _isCollateralApp; }
            set { _isCollateralApp = value; }
        }
        /// <summary>
        /// 节点编号
        /// </summary>
        public int WorkFlowNodeID
        {

            get { return nodeID; }
            set { nodeID = value; }
        }

        /// <summary>
        /// 审批方式 
        /// </summary>
        public string ApprovePattern
        {
            get { return approveType; }
            set { approveType = value; }
        }

        /// <summary>
        /// 节点类型
        /// </summary>
        public string NodeType
        {
            get { return nodeType; }
            set { nodeType = value; }
        }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        /// <summary>
        /// 审批岗位编号
        /// </summary>
        public string AppPostIDList
        {
            get { return approvePostIdList; }
            set { approvePostIdList = value; }
        }

        /// <summary>
        /// 审批岗位名称
        /// </summary>
        public string AppPostNameList
        {
            get { return approverPostNameList; }
            set { approverPostNameList = value; }
        }

        /// <summary>
        /// 审批人提醒方式
        /// </summary>
        public bool IsRemind
        {
            get { return isRemind; }
            set { isRemind = value; }
        }

        /// <summary>
        /// 审批节点审批状态
        /// </summary>
        public string RunState
        {
            // Read-only; only SetNodeState assigns runState, so it stays empty for start and end
            // nodes, for steps with no approval record, and for nodes built without a record set.
            get { return runState; }
        }

        /// <summary>
        /// 审批人编号
        /// </summary>
        public string ApproverID
        {
            get { return approverID; }
            set { approverID = value; }
        }

        /// <summary>
        /// 是否可以插入前置节点
        /// </summary>
        public EnumInsertNode IsAbleInsertPre
        {
            get { return isAbleInsertPre; }
            set { isAbleInsertPre = value; }
        }

        /// <summary>
        /// 是否可以插入后续节点
        /// </summary>
        public EnumInsertNode IsAbleInsertAft
        {
            get { return isAbleInsertAft; }
            set { isAbleInsertAft = value; }
        }
        /// <summary>
        /// 审批通过后执行的动作
        /// </summary>
        public string StateAftAppMoot
        {
            get { return stateAftAppMoot; }
            set { stateAftAppMoot = value; }
        }

        /// <summary>
        /// 指向下一节点
        /// </summary>
        public WorkFlowNode NextNode
        {
            // No constructor here sets the links, so they stay null until a caller chains the
            // nodes.
            get { return nextNode; }
            set { nextNode = value; }
        }

        /// <summary>
        /// 指向前一节点
        /// </summary>
        public WorkFlowNode PreviousNode
        {
            get { return previousNode; }
            set { previousNode = value; }
        }

        /// <summary>
        /// 节点形状，确定空心或实心
        /// </summary>
        public FlowNodeShapeType FlowNodeShape
        {
            get { return flowNodeShape; }
            set { flowNodeShape = value; }
        }

        /// <summary>
        /// 步骤内部流程步骤数据（XML）
        /// </summary>
        public string InterFlow
        {
            // Read-only; holds the "内部流程步骤" text, which InitExpressMindPostIdList parses as XML
            // when it is not empty.
            get { return interFlow; }
        }

        /// <summary>
        /// 表达式岗位Id列表
        /// </summary>
        public string ExpressMindPostIdList
        {
            // Read-only and derived once during construction by InitExpressMindPostIdList; empty
            // when interFlow is empty or no post ID finds matching XML text.
            get { return expressMindPostIdList; }
        }

        /// <summary>
        /// 同步节点编号
        /// </summary>
        public Int32 SameToNodeId
        {
            // Stays -1 when the row's "同步节点编号" is DBNull or when the node is built with the
            // parameterless constructor.
            get { return sameToNodeId; }
        }

        /// <summary>
        /// 执行条件
        /// </summary>
        public EnumNodeExeCondition ExeCondition
        {
            // Becomes the enum value 0 when the "执行条件" column is DBNull.
            get { return exeCondition; }
        }

        /// <summary>
        /// 审批时限(小时)
        /// </summary>
        public int AppDataTime
        {
            get { return appDataTime; }
            set { appDataTime = value; }
        }


        /// <summary>
        /// 审批阶段
        /// </summary>
        public string AppPeriod
        {
            get { return appPeriod; }
            set { appPeriod = value; }
        }
        /// <summary>
        /// 是否是第一审批人
        /// </summary>
        public bool IsFirstAppUser
        {
            get { return isFirstAppUser; }
            set { isFirstAppUser = value; }
        }

        /// <summary>
        /// 是否是岗位审批
        /// </summary>
        public bool IsPositionApp
        {
            get { return isPositionApp; }
            set { isPositionApp = value; }
        }
        /// <summary>
        /// 是否可以否决
        /// </summary>
        public bool IsCanAgainst
        {
            get { return isCanAgainst; }
            set { isCanAgainst = value; }
        }

        /// <summary>
        /// 是否可以更换流程
        /// </summary>
        public bool IsCanChangeFlow
        {
            get { return isCanChangeFlow; }
            set { isCanChangeFlow = value; }
        }
        /// <summary>
        /// 审批说明
        /// </summary>
        public string AppExpline
        {
            get { return appExpline; }
            set { appExpline = value; }
        }

        /// <summary>
        /// 审批人部门参考类型
        /// </summary>
        public int AppReferensArea
        {
            get { return appReferensArea; }
            set { appReferensArea = value; }
        }
        /// <summary>
        /// 审批人部门类型
        /// </summary>
        public int AppPostArea
        {
            get { return appPostArea; }
            set { appPostArea = value; }
        }
        /// <summary>
        /// 是否可以插入
        /// </summary>
        public bool IsInsertAppNode
        {
            get { return isInsertAppNode; }
            set { isInsertAppNode = value; }
        }
        /// <summary>
        /// 是否可以移交
        /// </summary>
        public bool IsMoveAppPerson
        {
            get { return isMoveAppPerson; }
            set { isMoveAppPerson = value; }
        }
        /// <summary>
        /// 是否可转换自由流
        /// </summary>
        public bool IsChangeWF
        {
            get { return isChangeWF; }
            set { isChangeWF = value; }
        }

        public string RefSourceField
        {
            get { return refSourceField; }
            set { refSourceField = value; }
        }

        public int RefSourceMode
        {
            get { return refSourceMode; }
            set { refSourceMode = value; }
        }

        /// <summary>
        /// 提交时发邮件
        /// </summary>
        public bool SubmitSendEmail
        {
            get { return submitSendEmail; }
            set { submitSendEmail = value; }
        }

        /// <summary>
        /// 提交时发手机短信
        /// </summary>
        public bool SubmitSendMes
        {
            get { return submitSendMes; }
            set { submitSendMes = value; }
        }

        /// <summary>
        /// 回复时发邮件
        /// </summary>
        public bool FeedbackSendEmail
        {
            get { return feedbackSendEmail; }
            set { feedbackSendEmail = value; }
        }

        /// <summary>
        /// 回复时发短信
        /// </summary>
        public bool FeedbackMsg
        {
            get { return feedbackMsg; }
            set { feedbackMsg = value; }
        }

        #endregion

        #region 成员函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public WorkFlowNode()
        {
            // Leaves every other field at its initializer: shape Diamond, sameToNodeId -1, empty
            // strings and false flags.
            approverID = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drFlowStep">包含结点的DataRow</param>
        public WorkFlowNode(DataRow drFlowStep)
        { 
            // Loads the fields only; RunState stays empty because no approval records are
            // supplied.
            InitFieldValue(drFlowStep);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drFlowStep">包含结点的DataRow</param>
        public WorkFlowNode(DataRow drFlowStep, DataSet dsAppRecord)
        {
            //根据传进的参数来初始化各成员变量的值
            InitFieldValue(drFlowStep);
            //设定该节点的状态
            SetNodeState(drFlowStep,dsAppRecord);
        }

        /// <summary>
        /// 比较结点序列号大小
        /// </summary>
        public int CompareTo(WorkFlowNode other)
        {
            // Passing a null node throws NullReferenceException, because other.nodeID is read
            // directly.
            return this.nodeID.CompareTo(other.nodeID);
        }

        /// <summary>
        /// 根据结点类别设定结点形状
        /// </summary>
        private void SetFlowNodeShape()
        {
            // Start and end node types are tested before the approval mode. For example, a node of
            // type "开始节点" gets RoundedRectangle even when its mode is "审批"; a middle node with
            // mode "审批" gets Diamond; any other mode gets Rectangle.
            if (nodeType == "开始节点")
                flowNodeShape = FlowNodeShapeType.RoundedRectangle;
            else if (nodeType == "结束节点")
                flowNodeShape = FlowNodeShapeType.RoundedRectangle;
            else if (approveType == "审批")
                flowNodeShape = FlowNodeShapeType.Diamond;
            else
                flowNodeShape = FlowNodeShapeType.Rectangle;
        }

        /// <summary>
        /// Builds a comma-separated list by looking up each approval post ID as a child of the
        /// inner-flow XML's last top-level node and collecting the non-empty inner texts. For
        /// example, post IDs "A,B", where A's element holds "x" and B's element is empty or
        /// missing, give "x". LoadXml throws XmlException if interFlow is not well-formed.
        /// </summary>
        private void InitExpressMindPostIdList()
        {
            if (!String.IsNullOrEmpty(interFlow))
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(interFlow);
                // Split does no trimming, so a space next to a comma becomes part of the name
                // passed to SelectSingleNode.
                string[] postIds = approvePostIdList.Split(',');
                foreach (string postId in postIds)
                {
                    // Each post ID is used as an XPath expression, so only IDs that are valid
                    // element names can match.
                    XmlNode xNode = xml.LastChild.SelectSingleNode(postId);
                    if (xNode != null && !String.IsNullOrEmpty(xNode.InnerText))
                    {
                        // Appends to the existing field value, which is empty at this point
                        // because the method runs once, from InitFieldValue.
                        expressMindPostIdList = expressMindPostIdList + xNode.InnerText + ',';
                    }
                }
                // Removes the comma left after the last appended text; if nothing was appended the
                // value stays empty.
                expressMindPostIdList = expressMindPostIdList.TrimEnd(',');
            }
        }

        /// <summary>
        /// 根据节点类别设定节点状态
        /// </summary>
        /// <param name="drFlowStep">流程步骤记录</param>
        /// <param name="dsAppRecord">审批记录</param>
        private void SetNodeState(DataRow drFlowStep, DataSet dsAppRecord)
        {
            // Only "中间节点" steps get an approver and state; other node types keep the defaults.
            if (NodeType != "中间节点")
            {
                return;
            }
            // The filter text is built from the integer step ID, so it must name a real column of
            // the first table; without a record for this step the node keeps its empty state.
            if (dsAppRecord.Tables[0].Select("流程步骤编号=" + WorkFlowNodeID).Length == 0)
            {
                return;
            }
            // When several records share the step ID, the first row returned by Select supplies
            // the approver.
            DataRow drAppRecord = dsAppRecord.Tables[0].Select("流程步骤编号=" + WorkFlowNodeID)[0];

            // The approver ID is copied only when the submission purpose is "审批"; otherwise it
            // keeps its initial empty value.
            if (drAppRecord["提交目的"].ToString() == "审批")
            {
                approverID = drAppRecord["审批人编号"].ToString();
            }
            //审批类型
            if (ApprovePattern == "审批")
            {
                // In approval mode the state comes from the first unfinished record for this step.
                // For example, with one "完成" row and one unfinished row, runState takes the
                // unfinished row's state text; with only "完成" rows it is "完成".
                if (dsAppRecord.Tables[0].Select("流程步骤编号=" + WorkFlowNodeID + " AND 流程步骤状态<>'完成'").Length == 0)
                    runState = "完成";
                else
                    runState = dsAppRecord.Tables[0].Select("流程步骤编号=" + WorkFlowNodeID + " AND 流程步骤状态<>'完成'")[0]["流程步骤状态"].ToString();
            }
            else
            {
                // Other modes do not keep the record's own state text; any unfinished record makes
                // the node "待处理".
                if (dsAppRecord.Tables[0].Select("流程步骤编号=" + WorkFlowNodeID + " AND 流程步骤状态<>'完成'").Length == 0)
                    runState = "完成";
                else
                    runState = "待处理";
            }
        }

        /// <summary>
        /// 初始化成员变量值
        /// </summary>
        /// <param name="drFlowStep">流程步骤记录</param>
        private void InitFieldValue(DataRow drFlowStep)
        {
            // This is an unboxing cast, so the column value must be a boxed Int32; DBNull or
            // another numeric type throws InvalidCastException.
            this.WorkFlowNodeID = (int)drFlowStep["流程步骤编号"];
            this.ApprovePattern = drFlowStep["审批方式"].ToString();
            this.NodeType = drFlowStep["节点类别"].ToString();
            this.NodeName = drFlowStep["节点名称"].ToString();
            this.AppPostIDList = drFlowStep["审批岗位编号"].ToString();
            this.AppPostNameList = drFlowStep["审批岗位名称"].ToString();
            // interFlow and AppPostIDList must be set before InitExpressMindPostIdList runs,
            // because that method reads both.
            this.interFlow = drFlowStep["内部流程步骤"].ToString();
            this.sameToNodeId = drFlowStep["同步节点编号"] is DBNull ? -1 : Convert.ToInt32(drFlowStep["同步节点编号"]);
            // A DBNull condition becomes 0 before the enum cast; other values go through
            // Convert.ToInt32 first.
            this.exeCondition = (EnumNodeExeCondition)(drFlowStep["执行条件"] is DBNull ? 0 : Convert.ToInt32(drFlowStep["执行条件"]));
            InitExpressMindPostIdList();
            // A DBNull value becomes 0; any other value is cast straight to EnumInsertNode, so it
            // must be stored as that enum's underlying integer type.
            this.isAbleInsertPre = drFlowStep["是否可插入前置节点"] is DBNull ? 0 : (EnumInsertNode)drFlowStep["是否可插入前置节点"];
            this.isAbleInsertAft = drFlowStep["是否可插入后续节点"] is DBNull ? 0 : (EnumInsertNode)drFlowStep["是否可插入后续节点"]; ;
            this._isCollateralApp = drFlowStep.EMGet<bool>("是否并行审批");
            this.appDataTime = drFlowStep.EMGet<int>("审批时限");
            this.appPeriod = drFlowStep["审批阶段"].ToString();
            // "是否一审" is read only when GetTranslatePage returns Normal; otherwise isFirstAppUser
            // stays false.
            if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.Normal)
            {
                isFirstAppUser = drFlowStep.EMGet<bool>("是否一审");
            }
            this.isPositionApp = drFlowStep.EMGet<bool>("是否岗位审批");
            this.isCanAgainst = drFlowStep.EMGet<bool>("是否可以否决");
            this.isCanChangeFlow = drFlowStep.EMGet<bool>("是否可更换流程");
            this.appReferensArea = drFlowStep.EMGet<int>("审批人部门参考类型");
            this.appPostArea = drFlowStep.EMGet<int>("审批人部门范围");
            this.isInsertAppNode = drFlowStep.EMGet<bool>("是否可插入审签节点");
            this.isMoveAppPerson = drFlowStep.EMGet<bool>("是否可移交审批人");
            this.isChangeWF = drFlowStep.EMGet<bool>("是否允许转换自由流");
            this.refSourceField = drFlowStep.EMGet<string>("参考来源字段", "");
            this.refSourceMode = drFlowStep.EMGet<int>("参考数据模式");
            this.submitSendEmail = drFlowStep.EMGet<bool>("提交时发邮件");
            this.submitSendMes = drFlowStep.EMGet<bool>("提交时发短信");
            this.feedbackSendEmail = drFlowStep.EMGet<bool>("回复时发邮件");
            // Assigns through the property, which has the same effect as setting feedbackMsg
            // directly.
            this.FeedbackMsg = drFlowStep.EMGet<bool>("回复时发短信");
            // Runs last because the shape depends on nodeType and approveType, which are set
            // earlier in this method.
            SetFlowNodeShape();
        }

        #endregion
    }
}
