using System; 
using System.Data.SqlClient; 
using MinoLix.DataBaseClient; 

namespace MinoLix.EntityClass.EntityWorkFlow 
{ 
	/// <summary> 
	/// 流程步骤
	/// </summary> 
	public class FlowStep
	{      
		#region 成员变量 
		///<summary> 
		/// 流程步骤编号
		///</summary> 
		private Int32 流程步骤编号_val = 0; 
		///<summary> 
		/// 流程编号
		///</summary> 
		private string 流程编号_val = ""; 
		///<summary> 
		/// 活动编号
		///</summary> 
		private string 活动编号_val = ""; 
		///<summary> 
		/// 审批方式
		///</summary> 
		private string 审批方式_val = ""; 
		///<summary> 
		/// 节点名称
		///</summary> 
		private string 节点名称_val = ""; 
		///<summary> 
		/// 节点类别
		///</summary> 
		private string 节点类别_val = ""; 
		///<summary> 
		/// 审批岗位编号
		///</summary> 
		private string 审批岗位编号_val = ""; 
		///<summary> 
		/// 审批岗位名称
		///</summary> 
		private string 审批岗位名称_val = ""; 
		///<summary> 
		/// 是否提醒
		///</summary> 
		private bool 是否提醒_val = false; 
		///<summary> 
		/// 修改步骤编号
		///</summary> 
		private Int32 修改步骤编号_val = 0; 
		///<summary> 
		/// 否决步骤编号
		///</summary> 
		private Int32 否决步骤编号_val = 0; 
		///<summary> 
		/// 是否可更改
		///</summary> 
		private bool 是否可更改_val = false; 
		///<summary> 
		/// 提交时发邮件
		///</summary> 
		private bool 提交时发邮件_val = false; 
		///<summary> 
		/// 提交时发短信
		///</summary> 
		private bool 提交时发短信_val = false; 
		///<summary> 
		/// 回复时发邮件
		///</summary> 
		private bool 回复时发邮件_val = false; 
		///<summary> 
		/// 回复时发短信
		///</summary> 
		private bool 回复时发短信_val = false; 
		///<summary> 
		/// 是否可插入前置节点
		///</summary> 
		private bool 是否可插入前置节点_val = false; 
		///<summary> 
		/// 是否可插入后续节点
		///</summary> 
		private bool 是否可插入后续节点_val = false; 
		///<summary> 
		/// 执行条件
		///</summary> 
		private Int32 执行条件_val = 0; 
		///<summary> 
		/// 内部流程步骤
		///</summary> 
		private string 内部流程步骤_val = ""; 
		///<summary> 
		/// 同步节点编号
		///</summary> 
		private Int32 同步节点编号_val = 0; 
		///<summary> 
		/// 会签后是否可返回修改
		///</summary> 
		private bool 会签后是否可返回修改_val = false; 
		///<summary> 
		/// 是否可征询意见
		///</summary> 
		private bool 是否可征询意见_val = false; 
		///<summary> 
		/// 是否并行审批
		///</summary> 
		private bool 是否并行审批_val = false; 
		///<summary> 
		/// 知会岗位编号
		///</summary> 
		private string 知会岗位编号_val = ""; 
		///<summary> 
		/// 审批时限
		///</summary> 
		private Int32 审批时限_val = 0; 
		///<summary> 
		/// 是否允许审批人修改
		///</summary> 
		private bool 是否允许审批人修改_val = false; 
		///<summary> 
		/// 审批阶段
		///</summary> 
		private string 审批阶段_val = ""; 
		///<summary> 
		/// 是否岗位审批
		///</summary> 
		private bool 是否岗位审批_val = false; 
		///<summary> 
		/// 是否可更换流程
		///</summary> 
		private bool 是否可更换流程_val = false; 
		///<summary> 
		/// 是否可以否决
		///</summary> 
		private bool 是否可以否决_val = false; 
		///<summary> 
		/// 参照节点编号
		///</summary> 
		private string 参照节点编号_val = ""; 
		///<summary> 
		/// 参照选人模式
		///</summary> 
		private string 参照选人模式_val = ""; 
		///<summary> 
		/// 是否可移交审批人
		///</summary> 
		private bool 是否可移交审批人_val = false; 
		///<summary> 
		/// 是否可插入审签节点
		///</summary> 
		private bool 是否可插入审签节点_val = false; 
		///<summary> 
		/// 是否可修改会签岗位
		///</summary> 
		private bool 是否可修改会签岗位_val = false; 
		///<summary> 
		/// 是否允许转换自由流
		///</summary> 
		private bool 是否允许转换自由流_val = false; 
		///<summary> 
		/// 参照来源字段
		///</summary> 
		private string 参照来源字段_val = ""; 
		///<summary> 
		/// 是否手动选择节点
		///</summary> 
		private bool 是否手动选择节点_val = false; 
		///<summary> 
		/// 节点条件
		///</summary> 
		private string 节点条件_val = ""; 
		///<summary> 
		/// 返回策略
		///</summary> 
		private string 返回策略_val = ""; 
		///<summary> 
		/// 返回后选人策略
		///</summary> 
		private string 返回后选人策略_val = ""; 
		///<summary> 
		/// 修改返回节点
		///</summary> 
		private string 修改返回节点_val = ""; 
		///<summary> 
		/// 是否允许终审
		///</summary> 
		private bool 是否允许终审_val = false; 
		///<summary> 
		/// 是否允许中止
		///</summary> 
		private bool 是否允许中止_val = false; 
		///<summary> 
		/// 修改流程走向
		///</summary> 
		private string 修改流程走向_val = ""; 
		///<summary> 
		/// 中止流程走向
		///</summary> 
		private string 中止流程走向_val = ""; 
		///<summary> 
		/// 中止返回节点
		///</summary> 
		private string 中止返回节点_val = ""; 
		///<summary> 
		/// 审签人员编号
		///</summary> 
		private string 审签人员编号_val = ""; 
		///<summary> 
		/// 审签人员字段列表
		///</summary> 
		private string 审签人员字段列表_val = ""; 
		///<summary> 
		/// 知会人员编号
		///</summary> 
		private string 知会人员编号_val = ""; 
		///<summary> 
		/// 知会人员字段列表
		///</summary> 
		private string 知会人员字段列表_val = ""; 
		///<summary> 
		/// 终审同意返回节点
		///</summary> 
		private string 终审同意返回节点_val = ""; 
		///<summary> 
		/// 是否允许返回修改
		///</summary> 
		private bool 是否允许返回修改_val = false; 
		#endregion 
 
		#region 属性 
		/// <summary> 
		/// 流程步骤编号
		/// </summary> 
		public Int32 流程步骤编号 
		{     
			get{ return 流程步骤编号_val ;} 
			// The setter stores any value with no range check, so zero, negative and duplicate
			// step numbers are all accepted; the field starts at 0 until something assigns it.
			set{ 流程步骤编号_val = value;} 
		}
		/// <summary> 
		/// 流程编号
		/// </summary> 
		public string 流程编号 
		{     
			get{ return 流程编号_val ;} 
			// A new instance holds an empty string here rather than null, but the setter passes
			// null through unchanged, so readers of any string property should be ready for both.
			set{ 流程编号_val = value;} 
		}
		/// <summary> 
		/// 活动编号
		/// </summary> 
		public string 活动编号 
		{     
			get{ return 活动编号_val ;} 
			set{ 活动编号_val = value;} 
		}
		/// <summary> 
		/// 审批方式
		/// </summary> 
		public string 审批方式 
		{     
			get{ return 审批方式_val ;} 
			set{ 审批方式_val = value;} 
		}
		/// <summary> 
		/// 节点名称
		/// </summary> 
		public string 节点名称 
		{     
			get{ return 节点名称_val ;} 
			set{ 节点名称_val = value;} 
		}
		/// <summary> 
		/// 节点类别
		/// </summary> 
		public string 节点类别 
		{     
			get{ return 节点类别_val ;} 
			set{ 节点类别_val = value;} 
		}
		/// <summary> 
		/// 审批岗位编号
		/// </summary> 
		public string 审批岗位编号 
		{     
			get{ return 审批岗位编号_val ;} 
			// Setting the position number does not update 审批岗位名称, and setting the name does not
			// update this number; the caller has to keep the pair consistent.
			set{ 审批岗位编号_val = value;} 
		}
		/// <summary> 
		/// 审批岗位名称
		/// </summary> 
		public string 审批岗位名称 
		{     
			get{ return 审批岗位名称_val ;} 
			set{ 审批岗位名称_val = value;} 
		}
		/// <summary> 
		/// 是否提醒
		/// </summary> 
		public bool 是否提醒 
		{     
			get{ return 是否提醒_val ;} 
			set{ 是否提醒_val = value;} 
		}
		/// <summary> 
		/// 修改步骤编号
		/// </summary> 
		public Int32 修改步骤编号 
		{     
			get{ return 修改步骤编号_val ;} 
			// This number and the string 修改返回节点 are separate fields with no link between them, so
			// changing one leaves the other as it was.
			set{ 修改步骤编号_val = value;} 
		}
		/// <summary> 
		/// 否决步骤编号
		/// </summary> 
		public Int32 否决步骤编号 
		{     
			get{ return 否决步骤编号_val ;} 
			// Defaults to 0 and takes any Int32 without validation, the same as 修改步骤编号.
			set{ 否决步骤编号_val = value;} 
		}
		/// <summary> 
		/// 是否可更改
		/// </summary> 
		public bool 是否可更改 
		{     
			get{ return 是否可更改_val ;} 
			set{ 是否可更改_val = value;} 
		}
		/// <summary> 
		/// 提交时发邮件
		/// </summary> 
		public bool 提交时发邮件 
		{     
			get{ return 提交时发邮件_val ;} 
			set{ 提交时发邮件_val = value;} 
		}
		/// <summary> 
		/// 提交时发短信
		/// </summary> 
		public bool 提交时发短信 
		{     
			get{ return 提交时发短信_val ;} 
			set{ 提交时发短信_val = value;} 
		}
		/// <summary> 
		/// 回复时发邮件
		/// </summary> 
		public bool 回复时发邮件 
		{     
			get{ return 回复时发邮件_val ;} 
			set{ 回复时发邮件_val = value;} 
		}
		/// <summary> 
		/// 回复时发短信
		/// </summary> 
		public bool 回复时发短信 
		{     
			get{ return 回复时发短信_val ;} 
			set{ 回复时发短信_val = value;} 
		}
		/// <summary> 
		/// 是否可插入前置节点
		/// </summary> 
		public bool 是否可插入前置节点 
		{     
			get{ return 是否可插入前置节点_val ;} 
			set{ 是否可插入前置节点_val = value;} 
		}
		/// <summary> 
		/// 是否可插入后续节点
		/// </summary> 
		public bool 是否可插入后续节点 
		{     
			get{ return 是否可插入后续节点_val ;} 
			set{ 是否可插入后续节点_val = value;} 
		}
		/// <summary> 
		/// 执行条件
		/// </summary> 
		public Int32 执行条件 
		{     
			get{ return 执行条件_val ;} 
			// An Int32 that defaults to 0; the accessor places no limit on which values may be
			// stored.
			set{ 执行条件_val = value;} 
		}
		/// <summary> 
		/// 内部流程步骤
		/// </summary> 
		public string 内部流程步骤 
		{     
			get{ return 内部流程步骤_val ;} 
			set{ 内部流程步骤_val = value;} 
		}
		/// <summary> 
		/// 同步节点编号
		/// </summary> 
		public Int32 同步节点编号 
		{     
			get{ return 同步节点编号_val ;} 
			// Defaults to 0 and is stored exactly as given; nothing here checks it against 流程步骤编号
			// or any other field.
			set{ 同步节点编号_val = value;} 
		}
		/// <summary> 
		/// 会签后是否可返回修改
		/// </summary> 
		public bool 会签后是否可返回修改 
		{     
			get{ return 会签后是否可返回修改_val ;} 
			set{ 会签后是否可返回修改_val = value;} 
		}
		/// <summary> 
		/// 是否可征询意见
		/// </summary> 
		public bool 是否可征询意见 
		{     
			get{ return 是否可征询意见_val ;} 
			set{ 是否可征询意见_val = value;} 
		}
		/// <summary> 
		/// 是否并行审批
		/// </summary> 
		public bool 是否并行审批 
		{     
			get{ return 是否并行审批_val ;} 
			set{ 是否并行审批_val = value;} 
		}
		/// <summary> 
		/// 知会岗位编号
		/// </summary> 
		public string 知会岗位编号 
		{     
			get{ return 知会岗位编号_val ;} 
			// Stored as one string as given; this class does not split, trim or deduplicate its
			// contents.
			set{ 知会岗位编号_val = value;} 
		}
		/// <summary> 
		/// 审批时限
		/// </summary> 
		public Int32 审批时限 
		{     
			get{ return 审批时限_val ;} 
			// Defaults to 0 and accepts negative values, because the setter assigns whatever it
			// receives.
			set{ 审批时限_val = value;} 
		}
		/// <summary> 
		/// 是否允许审批人修改
		/// </summary> 
		public bool 是否允许审批人修改 
		{     
			get{ return 是否允许审批人修改_val ;} 
			set{ 是否允许审批人修改_val = value;} 
		}
		/// <summary> 
		/// 审批阶段
		/// </summary> 
		public string 审批阶段 
		{     
			get{ return 审批阶段_val ;} 
			set{ 审批阶段_val = value;} 
		}
		/// <summary> 
		/// 是否岗位审批
		/// </summary> 
		public bool 是否岗位审批 
		{     
			get{ return 是否岗位审批_val ;} 
			set{ 是否岗位审批_val = value;} 
		}
		/// <summary> 
		/// 是否可更换流程
		/// </summary> 
		public bool 是否可更换流程 
		{     
			get{ return 是否可更换流程_val ;} 
			set{ 是否可更换流程_val = value;} 
		}
		/// <summary> 
		/// 是否可以否决
		/// </summary> 
		public bool 是否可以否决 
		{     
			get{ return 是否可以否决_val ;} 
			set{ 是否可以否决_val = value;} 
		}
		/// <summary> 
		/// 参照节点编号
		/// </summary> 
		public string 参照节点编号 
		{     
			get{ return 参照节点编号_val ;} 
			// Kept independent of 参照选人模式 and 参照来源字段; setting any one of the three leaves the other
			// two unchanged.
			set{ 参照节点编号_val = value;} 
		}
		/// <summary> 
		/// 参照选人模式
		/// </summary> 
		public string 参照选人模式 
		{     
			get{ return 参照选人模式_val ;} 
			set{ 参照选人模式_val = value;} 
		}
		/// <summary> 
		/// 是否可移交审批人
		/// </summary> 
		public bool 是否可移交审批人 
		{     
			get{ return 是否可移交审批人_val ;} 
			set{ 是否可移交审批人_val = value;} 
		}
		/// <summary> 
		/// 是否可插入审签节点
		/// </summary> 
		public bool 是否可插入审签节点 
		{     
			get{ return 是否可插入审签节点_val ;} 
			set{ 是否可插入审签节点_val = value;} 
		}
		/// <summary> 
		/// 是否可修改会签岗位
		/// </summary> 
		public bool 是否可修改会签岗位 
		{     
			get{ return 是否可修改会签岗位_val ;} 
			set{ 是否可修改会签岗位_val = value;} 
		}
		/// <summary> 
		/// 是否允许转换自由流
		/// </summary> 
		public bool 是否允许转换自由流 
		{     
			get{ return 是否允许转换自由流_val ;} 
			set{ 是否允许转换自由流_val = value;} 
		}
		/// <summary> 
		/// 参照来源字段
		/// </summary> 
		public string 参照来源字段 
		{     
			get{ return 参照来源字段_val ;} 
			set{ 参照来源字段_val = value;} 
		}
		/// <summary> 
		/// 是否手动选择节点
		/// </summary> 
		public bool 是否手动选择节点 
		{     
			get{ return 是否手动选择节点_val ;} 
			set{ 是否手动选择节点_val = value;} 
		}
		/// <summary> 
		/// 节点条件
		/// </summary> 
		public string 节点条件 
		{     
			get{ return 节点条件_val ;} 
			set{ 节点条件_val = value;} 
		}
		/// <summary> 
		/// 返回策略
		/// </summary> 
		public string 返回策略 
		{     
			get{ return 返回策略_val ;} 
			set{ 返回策略_val = value;} 
		}
		/// <summary> 
		/// 返回后选人策略
		/// </summary> 
		public string 返回后选人策略 
		{     
			get{ return 返回后选人策略_val ;} 
			set{ 返回后选人策略_val = value;} 
		}
		/// <summary> 
		/// 修改返回节点
		/// </summary> 
		public string 修改返回节点 
		{     
			get{ return 修改返回节点_val ;} 
			// The string return targets (this one, 中止返回节点 and 终审同意返回节点) are stored without any
			// check that they match an existing step.
			set{ 修改返回节点_val = value;} 
		}
		/// <summary> 
		/// 是否允许终审
		/// </summary> 
		public bool 是否允许终审 
		{     
			get{ return 是否允许终审_val ;} 
			// Like every bool in this class it starts false, so a freshly built instance has all
			// of these options switched off until they are set.
			set{ 是否允许终审_val = value;} 
		}
		/// <summary> 
		/// 是否允许中止
		/// </summary> 
		public bool 是否允许中止 
		{     
			get{ return 是否允许中止_val ;} 
			// Setting this flag does not change 中止流程走向 or 中止返回节点; each is assigned on its own.
			set{ 是否允许中止_val = value;} 
		}
		/// <summary> 
		/// 修改流程走向
		/// </summary> 
		public string 修改流程走向 
		{     
			get{ return 修改流程走向_val ;} 
			set{ 修改流程走向_val = value;} 
		}
		/// <summary> 
		/// 中止流程走向
		/// </summary> 
		public string 中止流程走向 
		{     
			get{ return 中止流程走向_val ;} 
			set{ 中止流程走向_val = value;} 
		}
		/// <summary> 
		/// 中止返回节点
		/// </summary> 
		public string 中止返回节点 
		{     
			get{ return 中止返回节点_val ;} 
			set{ 中止返回节点_val = value;} 
		}
		/// <summary> 
		/// 审签人员编号
		/// </summary> 
		public string 审签人员编号 
		{     
			get{ return 审签人员编号_val ;} 
			// Stored verbatim with no parsing, so any separator or duplicate entries are kept
			// exactly as supplied.
			set{ 审签人员编号_val = value;} 
		}
		/// <summary> 
		/// 审签人员字段列表
		/// </summary> 
		public string 审签人员字段列表 
		{     
			get{ return 审签人员字段列表_val ;} 
			// Holds a single string and is independent of 审签人员编号; either one may be set while the
			// other stays empty.
			set{ 审签人员字段列表_val = value;} 
		}
		/// <summary> 
		/// 知会人员编号
		/// </summary> 
		public string 知会人员编号 
		{     
			get{ return 知会人员编号_val ;} 
			// Stored verbatim like 审签人员编号, with an empty string as the starting value.
			set{ 知会人员编号_val = value;} 
		}
		/// <summary> 
		/// 知会人员字段列表
		/// </summary> 
		public string 知会人员字段列表 
		{     
			get{ return 知会人员字段列表_val ;} 
			// Independent of 知会人员编号 and of 知会岗位编号; no setter here combines or clears them.
			set{ 知会人员字段列表_val = value;} 
		}
		/// <summary> 
		/// 终审同意返回节点
		/// </summary> 
		public string 终审同意返回节点 
		{     
			get{ return 终审同意返回节点_val ;} 
			set{ 终审同意返回节点_val = value;} 
		}
		/// <summary> 
		/// 是否允许返回修改
		/// </summary> 
		public bool 是否允许返回修改 
		{     
			get{ return 是否允许返回修改_val ;} 
			// Separate from 会签后是否可返回修改 and 是否允许审批人修改; assigning one of these flags never alters
			// the others.
			set{ 是否允许返回修改_val = value;} 
		}
		#endregion 
	} 
} 
