/*
 * Carries one record of workflow data as a plain mutable object. Each private field is paired with
 * a public property whose getter returns the field and whose setter stores the value unchanged. No
 * property validates, converts or updates another, so callers may fill them in any order, and the
 * class keeps no invariants of its own. Fields that are never set keep the language defaults: null
 * for strings and byte arrays, 0 for ints, false for bools and DateTime.MinValue for dates. Byte
 * array properties store and return the caller's own array rather than a copy.
 */
namespace MinoLix.EntityClass.EntityWorkFlow
{
    using System;

    public class ApprovalRecord
    {
        /// <summary>
        /// Backing store for 编号; it stays null until set, and no format, emptiness or uniqueness
        /// check is made here.
        /// </summary>
        private string id;
        private string flowId;
        /// <summary>
        /// Stays 0 until assigned, so this class alone cannot tell a step numbered 0 from a step
        /// that was never set.
        /// </summary>
        private int flowStepId;
        private string flowType;
        private string nodeCategory;
        private string sourceId;
        private string sourceType;
        private int functionId;
        private string responsiblePerson;
        private string submitPurpose;
        /// <summary>
        /// Reads as DateTime.MinValue until assigned, which is the only way this object shows that
        /// no time was filled in.
        /// </summary>
        private DateTime submitTime;
        private string approverId;
        private string approverName;
        private string approvalOpinion;
        private DateTime approvalTime;
        private string approvalResult;
        /// <summary>
        /// Stored by reference, so later writes by the caller into the array it passed in also show
        /// through 审批附件.
        /// </summary>
        private byte[] approvalAttachment;
        private string approvalDepartmentName;
        /// <summary>
        /// Independent of currentFlowSerialNumber; neither value is derived from the other here.
        /// </summary>
        private int serialNumber;
        private bool isRemind;
        private int currentFlowSerialNumber;
        private string postId;
        private int countersignGroupNumber;
        /// <summary>
        /// Same reference rule as approvalAttachment: the array given to 会签意见RTF is kept as is,
        /// with no copy and no check that it holds RTF.
        /// </summary>
        private byte[] countersignOpinionRtf;
        /// <summary>
        /// Held separately from description; setting one never fills or clears the other, so they
        /// can disagree.
        /// </summary>
        private byte[] rtfDescription;
        private string description;
        /// <summary>
        /// Not linked to approverId; this class never copies one into the other, so the caller must
        /// set both.
        /// </summary>
        private string originalApproverId;
        private bool isFinalApproval;
        private string flowStepStatus;
        private string signConclusion;
        private string approverTitle;
        private bool isParallelApproval;
        /// <summary>
        /// Stays DateTime.MinValue until set; nothing compares it with submitTime or approvalTime.
        /// </summary>
        private DateTime approvalDeadline;
        /// <summary>
        /// Kept apart from approvalAttachment; setting the bytes does not change the name and
        /// setting the name does not change the bytes, so the caller keeps them in step.
        /// </summary>
        private string approvalAttachmentFileName;
        private string flowInstanceId;
        private DateTime modifyDeadline;
        /// <summary>
        /// Plain int with no range check, so negative values are stored as given, and 0 means
        /// either unset or an explicit zero.
        /// </summary>
        private int modifyWorkHours;
        private int approvalWorkHours;
        private bool isApproverProxy;
        private string sourceSubject;
        private bool isPostApproval;
        private bool activityNumber;

        /// <summary>
        /// The getter returns the field and the setter stores the value with no null check or
        /// trimming. All the properties below follow the same pattern, so reading after a write
        /// always returns what was written.
        /// </summary>
        public string 编号
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string 流程编号
        {
            get
            {
                return this.flowId;
            }
            set
            {
                this.flowId = value;
            }
        }

        /// <summary>
        /// An int that is not tied to 流程编号; the pair is only as consistent as the caller makes it.
        /// </summary>
        public int 流程步骤编号
        {
            get
            {
                return this.flowStepId;
            }
            set
            {
                this.flowStepId = value;
            }
        }

        public string 流程类型
        {
            get
            {
                return this.flowType;
            }
            set
            {
                this.flowType = value;
            }
        }

        public string 节点类别
        {
            get
            {
                return this.nodeCategory;
            }
            set
            {
                this.nodeCategory = value;
            }
        }

        public string 来源编号
        {
            get
            {
                return this.sourceId;
            }
            set
            {
                this.sourceId = value;
            }
        }

        public string 来源类型
        {
            get
            {
                return this.sourceType;
            }
            set
            {
                this.sourceType = value;
            }
        }

        public int 功能编号
        {
            get
            {
                return this.functionId;
            }
            set
            {
                this.functionId = value;
            }
        }

        public string 责任人
        {
            get
            {
                return this.responsiblePerson;
            }
            set
            {
                this.responsiblePerson = value;
            }
        }

        public string 提交目的
        {
            get
            {
                return this.submitPurpose;
            }
            set
            {
                this.submitPurpose = value;
            }
        }

        /// <summary>
        /// The setter accepts any DateTime, including one whose Kind is Local, Utc or Unspecified,
        /// and does not convert it.
        /// </summary>
        public DateTime 提交时间
        {
            get
            {
                return this.submitTime;
            }
            set
            {
                this.submitTime = value;
            }
        }

        public string 审批人编号
        {
            get
            {
                return this.approverId;
            }
            set
            {
                this.approverId = value;
            }
        }

        public string 审批人姓名
        {
            get
            {
                return this.approverName;
            }
            set
            {
                this.approverName = value;
            }
        }

        public string 审批意见
        {
            get
            {
                return this.approvalOpinion;
            }
            set
            {
                this.approvalOpinion = value;
            }
        }

        /// <summary>
        /// Not checked against 提交时间, so an approval time earlier than the submit time is stored
        /// unchanged.
        /// </summary>
        public DateTime 审批时间
        {
            get
            {
                return this.approvalTime;
            }
            set
            {
                this.approvalTime = value;
            }
        }

        public string 审批结果
        {
            get
            {
                return this.approvalResult;
            }
            set
            {
                this.approvalResult = value;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller that edits the returned bytes also changes
        /// this record's attachment.
        /// </summary>
        public byte[] 审批附件
        {
            get
            {
                return this.approvalAttachment;
            }
            set
            {
                this.approvalAttachment = value;
            }
        }

        public string 审批部门名称
        {
            get
            {
                return this.approvalDepartmentName;
            }
            set
            {
                this.approvalDepartmentName = value;
            }
        }

        public int 序号
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// False until set, so a record that was never given this flag reads the same as one
        /// explicitly set to false.
        /// </summary>
        public bool 是否提醒
        {
            get
            {
                return this.isRemind;
            }
            set
            {
                this.isRemind = value;
            }
        }

        /// <summary>
        /// Backed by currentFlowSerialNumber, separate from 序号 above; setting either leaves the
        /// other unchanged.
        /// </summary>
        public int 本次流程序号
        {
            get
            {
                return this.currentFlowSerialNumber;
            }
            set
            {
                this.currentFlowSerialNumber = value;
            }
        }

        public string 岗位编号
        {
            get
            {
                return this.postId;
            }
            set
            {
                this.postId = value;
            }
        }

        public int 会签组号
        {
            get
            {
                return this.countersignGroupNumber;
            }
            set
            {
                this.countersignGroupNumber = value;
            }
        }

        /// <summary>
        /// Getter and setter pass the same array reference, so two records assigned the same array
        /// share its contents.
        /// </summary>
        public byte[] 会签意见RTF
        {
            get
            {
                return this.countersignOpinionRtf;
            }
            set
            {
                this.countersignOpinionRtf = value;
            }
        }

        /// <summary>
        /// Shares its array with the caller in the same way as 会签意见RTF, and is independent of the
        /// string in 说明.
        /// </summary>
        public byte[] RTF说明
        {
            get
            {
                return this.rtfDescription;
            }
            set
            {
                this.rtfDescription = value;
            }
        }

        public string 说明
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Holds originalApproverId, which is not filled from 审批人编号 here, even when that one
        /// changes.
        /// </summary>
        public string 最初审批人编号
        {
            get
            {
                return this.originalApproverId;
            }
            set
            {
                this.originalApproverId = value;
            }
        }

        /// <summary>
        /// False by default; several records can carry true at once because nothing here compares
        /// them.
        /// </summary>
        public bool 终审标志
        {
            get
            {
                return this.isFinalApproval;
            }
            set
            {
                this.isFinalApproval = value;
            }
        }

        public string 流程步骤状态
        {
            get
            {
                return this.flowStepStatus;
            }
            set
            {
                this.flowStepStatus = value;
            }
        }

        public string 审签结论
        {
            get
            {
                return this.signConclusion;
            }
            set
            {
                this.signConclusion = value;
            }
        }

        public string 审批人职务
        {
            get
            {
                return this.approverTitle;
            }
            set
            {
                this.approverTitle = value;
            }
        }

        public bool 是否并行审批
        {
            get
            {
                return this.isParallelApproval;
            }
            set
            {
                this.isParallelApproval = value;
            }
        }

        /// <summary>
        /// No check ties this to 提交时间 or 审批时间; a deadline earlier than either is stored as given.
        /// </summary>
        public DateTime 审批时限
        {
            get
            {
                return this.approvalDeadline;
            }
            set
            {
                this.approvalDeadline = value;
            }
        }

        public string 审批附件文件名
        {
            get
            {
                return this.approvalAttachmentFileName;
            }
            set
            {
                this.approvalAttachmentFileName = value;
            }
        }

        public string 流程实例编号
        {
            get
            {
                return this.flowInstanceId;
            }
            set
            {
                this.flowInstanceId = value;
            }
        }

        /// <summary>
        /// Like 审批时限, it defaults to DateTime.MinValue and is not compared with any other date in
        /// this class.
        /// </summary>
        public DateTime 修改时限
        {
            get
            {
                return this.modifyDeadline;
            }
            set
            {
                this.modifyDeadline = value;
            }
        }

        public int 修改工时
        {
            get
            {
                return this.modifyWorkHours;
            }
            set
            {
                this.modifyWorkHours = value;
            }
        }

        /// <summary>
        /// Accepts any int, including negatives, and is not summed with or checked against 修改工时.
        /// </summary>
        public int 审批工时
        {
            get
            {
                return this.approvalWorkHours;
            }
            set
            {
                this.approvalWorkHours = value;
            }
        }

        /// <summary>
        /// False until set; it is not derived from 最初审批人编号 differing from 审批人编号, so the caller sets
        /// it.
        /// </summary>
        public bool 审批人代理标志
        {
            get
            {
                return this.isApproverProxy;
            }
            set
            {
                this.isApproverProxy = value;
            }
        }

        public string 来源主题
        {
            get
            {
                return this.sourceSubject;
            }
            set
            {
                this.sourceSubject = value;
            }
        }

        public bool 是否岗位审批
        {
            get
            {
                return this.isPostApproval;
            }
            set
            {
                this.isPostApproval = value;
            }
        }

        public bool 活动编号
        {
            get
            {
                return this.activityNumber;
            }
            set
            {
                this.activityNumber = value;
            }
        }
    }
}
