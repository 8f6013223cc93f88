/*
 * Exposes one workflow approval record as typed properties over the string-keyed store of
 * EMDataModelBase, each reading and writing one entry whose key is a Chinese column name.
 * CopyFromDataRow and CopyToDataRow match entries to DataColumn names, so these keys must equal
 * the column names of the table used; a key with no matching column is never filled from a row nor
 * written back. Getters go through the base indexer, which yields null for a missing key or a
 * DBNull value, then convert with EMToString or EMTo<T>; setters store under the same key, turning
 * DBNull.Value into null.
 */
using System;
using System.Drawing;
using System.Data;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 审批记录数据模型
    /// </summary>
    public class ApproveRecord : EMDataModelBase
    {
        /// <summary>
        /// ApproveRecord 默认构造函数
        /// <remarks>
        /// 除了调用基类的无参构造函数之外，别无他物
        /// </remarks>
        /// </summary>
        public ApproveRecord()
            : base()
        {
        }

        /// <summary>
        /// ApproveRecord 带参构造函数
        /// <remarks>
        /// 除了调用基类的带参构造函数之外，别无他物
        /// </remarks>
        /// </summary>
        /// <param name="dr">DataRow实例</param>
        public ApproveRecord(DataRow dr)
            : base(dr)
        {
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string ID
        {
            // ApproveRecord adds no override of initDefaultValues, so before a row is loaded or
            // the key is set the indexer passes null to EMToString here.
            get { return this["编号"].EMToString(); }
            // The base setter adds the key when it is absent and replaces it otherwise; it does
            // not check the value's type, and the getter only converts it when read.
            set { this["编号"] = value; }
        }

        /// <summary>
        /// 流程编号
        /// </summary>
        public string WorkFlowTemplateID
        {
            // Unlike the other string properties, this one passes string.Empty as an explicit
            // argument to EMTo<string>.
            get { return this["流程编号"].EMTo<string>(string.Empty); }
            set { this["流程编号"] = value; }
        }

        /// <summary>
        /// 流程步骤编号
        /// </summary>
        public int FlowNodeID
        {
            // The int properties (this one, Gnid, Num, CurrentFlowNum, MootGroupNum,
            // AppMootTimeLimit and EditTimeLimit) call EMTo<int>() with no argument, so what a
            // missing or null entry reads as is left to that extension.
            get { return this["流程步骤编号"].EMTo<int>(); }
            set { this["流程步骤编号"] = value; }
        }

        /// <summary>
        /// 流程类型
        /// </summary>
        public string FlowType
        {
            get { return this["流程类型"].EMToString(); }
            set { this["流程类型"] = value; }
        }

        /// <summary>
        /// 节点类型
        /// </summary>
        public string NodeType
        {
            // The key is 节点类别, so the table needs a column of exactly that name for this value to
            // be loaded or saved.
            get { return this["节点类别"].EMToString(); }
            set { this["节点类别"] = value; }
        }

        /// <summary>
        /// 来源编号
        /// </summary>
        public string SourceID
        {
            get { return this["来源编号"].EMToString(); }
            set { this["来源编号"] = value; }
        }

        /// <summary>
        /// 来源类型
        /// </summary>
        public string SourceType
        {
            get { return this["来源类型"].EMToString(); }
            set { this["来源类型"] = value; }
        }

        /// <summary>
        /// 功能编号
        /// </summary>
        public int Gnid
        {
            get { return this["功能编号"].EMTo<int>(); }
            set { this["功能编号"] = value; }
        }

        /// <summary>
        /// 责任人
        /// </summary>
        public string LanucherID
        {
            // Stored under 责任人, an entry separate from 数据责任人 used by SourceDataZrrCode; setting
            // one does not change the other.
            get { return this["责任人"].EMTo<string>(); }
            set { this["责任人"] = value; }
        }

        /// <summary>
        /// 提交目的
        /// </summary>
        public string SubmitPurpose
        {
            get { return this["提交目的"].EMTo<string>(); }
            set { this["提交目的"] = value; }
        }

        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime SubmitTime
        {
            // SubmitTime, ApproveTime, AppMootDeadline, EditDeadline and WorkHoursElapseBegin all
            // read through EMTo<DateTime>(), so an unset time shows whatever that extension gives
            // for null.
            get { return this["提交时间"].EMTo<DateTime>(); }
            set { this["提交时间"] = value; }
        }

        /// <summary>
        /// 审批人编号
        /// </summary>
        public string ApproverID
        {
            get { return this["审批人编号"].EMTo<string>(); }
            set { this["审批人编号"] = value; }
        }

        /// <summary>
        /// 审批人姓名
        /// </summary>
        public string ApproverName
        {
            get { return this["审批人姓名"].EMTo<string>(); }
            set { this["审批人姓名"] = value; }
        }

        /// <summary>
        /// 审批意见
        /// </summary>
        public string MindOfApprover
        {
            get { return this["审批意见"].EMTo<string>(); }
            set { this["审批意见"] = value; }
        }

        /// <summary>
        /// 审批时间
        /// </summary>
        public DateTime ApproveTime
        {
            get { return this["审批时间"].EMTo<DateTime>(); }
            set { this["审批时间"] = value; }
        }

        /// <summary>
        /// 审签结论
        /// </summary>
        public string AppMootVerdict
        {
            get { return this["审签结论"].EMTo<string>(); }
            set { this["审签结论"] = value; }
        }

        /// <summary>
        /// 审批结果
        /// </summary>
        public string AppResult
        {
            get { return this["审批结果"].EMTo<string>(); }
            set { this["审批结果"] = value; }
        }

        /// <summary>
        /// 审批附件
        /// </summary>
        public byte[] ApproveAttachDoc
        {
            // The setter stores the array reference itself in the dictionary, so later changes to
            // that array are seen through this property.
            get { return this["审批附件"].EMTo<byte[]>(); }
            set { this["审批附件"] = value; }
        }

        /// <summary>
        /// 审批附件文件名
        /// </summary>
        public string AnnexName
        {
            // The file name is kept under its own key beside 审批附件; nothing here keeps the two in
            // step.
            get { return this["审批附件文件名"].EMTo<string>(); }
            set { this["审批附件文件名"] = value; }
        }

        /// <summary>
        /// 审批部门名称
        /// </summary>
        public string ApproveDepartment
        {
            get { return this["审批部门名称"].EMTo<string>(); }
            set { this["审批部门名称"] = value; }
        }

        /// <summary>
        /// 数据责任人
        /// </summary>
        public string SourceDataZrrCode
        {
            get { return this["数据责任人"].EMTo<string>(); }
            set { this["数据责任人"] = value; }
        }

        /// <summary>
        /// 数据责任人姓名
        /// </summary>
        public string SourceDataZrrName
        {
            get { return this["数据责任人姓名"].EMTo<string>(); }
            set { this["数据责任人姓名"] = value; }
        }
        
        /// <summary>
        /// 序号
        /// </summary>
        public int Num
        {
            get { return this["序号"].EMTo<int>(); }
            set { this["序号"] = value; }
        }

        /// <summary>
        /// 本次流程序号
        /// </summary>
        public int CurrentFlowNum
        {
            get { return this["本次流程序号"].EMTo<int>(); }
            set { this["本次流程序号"] = value; }
        }

        /// <summary>
        /// 岗位编号
        /// </summary>
        public string PostID
        {
            get { return this["岗位编号"].EMTo<string>(); }
            set { this["岗位编号"] = value; }
        }

        /// <summary>
        /// 会签组号
        /// </summary>
        public int MootGroupNum
        {
            get { return this["会签组号"].EMTo<int>(); }
            set { this["会签组号"] = value; }
        }

        /// <summary>
        /// 会签意见
        /// </summary>
        public Image MootMindRTF
        {
            // The entry keyed 会签意见RTF is converted with EMTo<Image>() only when read;
            // CopyFromDataRow copies the row's value in unconverted.
            get { return this["会签意见RTF"].EMTo<Image>(); }
            set { this["会签意见RTF"] = value;}
        }

        /// <summary>
        /// 审签意见
        /// </summary>
        public Image RTFComment
        {
            // Read the same way as MootMindRTF, from the entry keyed RTF说明.
            get { return this["RTF说明"].EMTo<Image>(); }
            set { this["RTF说明"] = value; }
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
        /// 最初审批人编号
        /// </summary>
        public string FirstApproverID
        {
            get { return this["最初审批人编号"].EMTo<string>(); }
            set { this["最初审批人编号"] = value; }
        }

        /// <summary>
        /// 流程步骤状态
        /// </summary>
        public string FlowStepState
        {
            get { return this["流程步骤状态"].EMTo<string>(); }
            set { this["流程步骤状态"] = value; }
        }

        /// <summary>
        /// 终审标志
        /// </summary>
        public bool IsFinishedApprove
        {
            // The bool flags (IsFinishedApprove, SupplyFlag, IsConcurrentApp and IsPositionApp)
            // convert with EMTo<bool>(), so an unset flag reads as that extension returns for
            // null.
            get { return this["终审标志"].EMTo<bool>(); }
            set { this["终审标志"] = value; }
        }

        /// <summary>
        /// 来源主题
        /// </summary>
        public string SubjectOfSource
        {
            get { return this["来源主题"].EMTo<string>(); }
            set { this["来源主题"] = value; }
        }

        /// <summary>
        /// 审批人职务
        /// </summary>
        public string AppMootDuty
        {
            get { return this["审批人职务"].EMTo<string>(); }
            set { this["审批人职务"] = value; }
        }

        /// <summary>
        /// 审批人代理标志
        /// </summary>
        public bool SupplyFlag
        {
            get { return this["审批人代理标志"].EMTo<bool>(); }
            set { this["审批人代理标志"] = value; }
        }

        /// <summary>
        /// 审批时限
        /// </summary>
        public DateTime AppMootDeadline
        {
            get { return this["审批时限"].EMTo<DateTime>(); }
            set { this["审批时限"] = value; }
        }

        /// <summary>
        /// 审批工时
        /// </summary>
        public int AppMootTimeLimit
        {
            get { return this["审批工时"].EMTo<int>(); }
            set { this["审批工时"] = value; }
        }

        /// <summary>
        /// 流程实例编号
        /// </summary>
        public string WFInstanceID
        {
            // The instance number uses key 流程实例编号, distinct from 流程编号 read by WorkFlowTemplateID.
            get { return this["流程实例编号"].EMTo<string>(); }
            set { this["流程实例编号"] = value; }
        }
        /// <summary>
        /// 修改工时
        /// </summary>
        public int EditTimeLimit
        {
            get { return this["修改工时"].EMTo<int>(); }
            set { this["修改工时"] = value; }
        }

        /// <summary>
        /// 修改时限
        /// </summary>
        public DateTime EditDeadline
        {
            get { return this["修改时限"].EMTo<DateTime>(); }
            set { this["修改时限"] = value; }
        }

        /// <summary>
        /// 是否并行审批
        /// </summary>
        public bool IsConcurrentApp
        {
            get { return this["是否并行审批"].EMTo<bool>(); }
            set { this["是否并行审批"] = value; }
        }

        /// <summary>
        /// 是否岗位审批
        /// </summary>
        public bool IsPositionApp
        {
            get { return this["是否岗位审批"].EMTo<bool>(); }
            set { this["是否岗位审批"] = value; }
        }

        /// <summary>
        /// 计时开始时间
        /// </summary>
        public DateTime WorkHoursElapseBegin
        {
            get { return this["计时开始时间"].EMTo<DateTime>(); }
            set { this["计时开始时间"] = value; }
        }
        /// <summary>
        /// 已耗工时
        /// </summary>
        public double ElapsedWorkHours
        {
            // ElapsedWorkHours and OverflowWorkHours are doubles while the work-hour limits are
            // ints; no property here derives any of them from WorkHoursElapseBegin or from one
            // another.
            get { return this["已耗工时"].EMTo<double>(); }
            set { this["已耗工时"] = value; }
        }

        /// <summary>
        /// 超出工时
        /// </summary>
        public double OverflowWorkHours
        {
            get { return this["超出工时"].EMTo<double>(); }
            set { this["超出工时"] = value; }
        }
    }
}
