/*
 * Maps the SysEMGlobalConfig table, one entity per row, holding system-wide switches, version
 * numbers for several field tables, decimal precision, local currency, stock mode and offline
 * settings. Unlike the other configuration entities, its column names are in Chinese and differ
 * from the property names, so the Field attribute, not the property name, decides which column
 * each property reads and writes. ID is the indexed primary key, and CompareTo orders rows by it.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
	[Table(Name="SysEMGlobalConfig")]
	public class SysEMGlobalConfig : Entity<SysEMGlobalConfig>
	{
		/// <summary>
		/// Each private field backs exactly one property, and no setter checks its value, so null
		/// strings and any int, negative ones included, are stored unchanged.
		/// </summary>
		private int id;
		private bool allowEditAutoID;
		private bool allowChangReadOnlyContentBackgroup;
		private bool allowEditAutoPrincipal;
		private string softVersion;
		private int fieldCaptionVer;
		private int queryFieldTableVer;
		private int pageFieldTabSequenceVer;
		private bool allowProjectBugdetControl;
		private int decimalAccuracy;
		private string localCurrency;
		private string jsxh;
		private string mark;
		private string stockAndSellMode;
		private bool alreadyConfigedStockAndSellMode;
		private bool allowAudaitYouself;
		private bool allowEditFromAccessLog;
		private int allowForceRemandCycel; 
		private bool forceSaveHistoryVer; 
		private bool systemForceContraint; 
		private int autoUnLineDate;
		private string allowUseList;
		/// <summary>
		/// Runs once, before the type is first used, so RegisterType is called before any
		/// SysEMGlobalConfig row is handled.
		/// </summary>
		static SysEMGlobalConfig()
		{
			RegisterType();
		}

		public SysEMGlobalConfig()
		{
		}
		#region Model
		/// <summary>
		/// Field sits in one attribute list and PrimaryKey and Indexed in another; together they
		/// make ID the indexed key column.
		/// </summary>
		[Field(Name="编号")]
		[PrimaryKey,Indexed]
		public int ID
		{
			set{ id = value;}
			get{return id;}
		}
		[Field(Name="允许修改自动编号")]
		public bool AllowEditAutoID
		{
			set{ allowEditAutoID = value;}
			get{return allowEditAutoID;}
		}
		[Field(Name="允许只读内容背景改变")]
		public bool AllowChangReadOnlyContentBackgroup
		{
			set{ allowChangReadOnlyContentBackgroup = value;}
			get{return allowChangReadOnlyContentBackgroup;}
		}
		[Field(Name="允许修改自动责任人")]
		public bool AllowEditAutoPrincipal
		{
			set{ allowEditAutoPrincipal = value;}
			get{return allowEditAutoPrincipal;}
		}
		/// <summary>
		/// SoftVersion is a free string, while the three table version counters that follow are
		/// ints.
		/// </summary>
		[Field(Name="软件版本")]
		public string SoftVersion
		{
			set{ softVersion = value;}
			get{return softVersion;}
		}
		[Field(Name="字段标题表版本")]
		public int FieldCaptionVer
		{
			set{ fieldCaptionVer = value;}
			get{return fieldCaptionVer;}
		}
		[Field(Name="查找字段表版本")]
		public int QueryFieldTableVer
		{
			set{ queryFieldTableVer = value;}
			get{return queryFieldTableVer;}
		}

		[Field(Name="页面字段Tab顺序表版本")]
		public int PageFieldTabSequenceVer
		{
            set { pageFieldTabSequenceVer = value; }
            get { return pageFieldTabSequenceVer; }
		}
		[Field(Name="允许项目预算控制")]
		public bool AllowProjectBugdetControl
		{
			set{ allowProjectBugdetControl = value;}
			get{return allowProjectBugdetControl;}
		}
		[Field(Name="小数位数")]
		public int DecimalAccuracy
		{
			set{ decimalAccuracy = value;}
			get{return decimalAccuracy;}
		}
		[Field(Name="本位币")]
		public string LocalCurrency
		{
			set{ localCurrency = value;}
			get{return localCurrency;}
		}
		/// <summary>
		/// Jsxh is the only property here whose column name is a Latin word, matching the field
		/// name.
		/// </summary>
		[Field(Name="jsxh")]
		public string Jsxh
		{
			set{ jsxh = value;}
			get{return jsxh;}
		}
		[Field(Name="标志符")]
		public string Mark
		{
			set{ mark = value;}
			get{return mark;}
		}
        [Field(Name = "进销存模式")]
        public string StockAndSellMode {
            set { this.stockAndSellMode = value; }
            get { return stockAndSellMode; }
        
        }
        /// <summary>
        /// This flag is separate from StockAndSellMode, and setting the mode string does not change
        /// it.
        /// </summary>
        [Field(Name = "已经配置进销存模式")]
        public bool AlreadyConfigedStockAndSellMode {
            set { this.alreadyConfigedStockAndSellMode = value; }
            get { return this.alreadyConfigedStockAndSellMode; }
        
        }
        [Field(Name = "允许自行审核")]
        public bool AllowAudaitYouself {
            set { allowAudaitYouself = value; }
            get { return allowAudaitYouself; }
        }

        [Field(Name = "允许记录页面访问日志")]
        public bool AllowEditFromAccessLog {
            set { allowEditFromAccessLog = value; }
            get { return allowEditFromAccessLog; }
        
        }
        [Field(Name = "系统强制提醒周期")]
        public int AllowForceRemandCycel {
            set { allowForceRemandCycel = value; }
            get { return allowForceRemandCycel; }
        
        }
        [Field(Name = "系统强制保留记录版本")]
        public bool ForceSaveHistoryVer {
            set { forceSaveHistoryVer = value; }
            get { return forceSaveHistoryVer; }
        }
        [Field(Name = "系统强制约束")]
        public bool SystemForceContraint {
            set { systemForceContraint = value; }
            get { return systemForceContraint; }
        
        }
		/// <summary>
		/// Minutes after which an idle user goes offline; the same column the server's UnOnline form edits.
		/// </summary>
		[Field(Name="自动下线时间")]
		public int AutoUnLineDate
		{
			set{ autoUnLineDate = value;}
			get{return autoUnLineDate;}
		}
		/// <summary>
		/// The users (ids, comma-separated) besides admin who may force others offline (On_LineEmployee).
		/// The column name is inferred from the property's name, after the code's other lists of user ids (允许修改用户编号列表):
		/// no line of the code tells it.
		/// </summary>
		[Field(Name="允许使用用户编号列表")]
		public string AllowUseList
		{
			set{ allowUseList = value;}
			get{return allowUseList;}
		}
		#endregion Model

        /// <summary>
        /// Orders by ID through subtraction: ID 1 against ID 4 gives -3, so 1 sorts first. obj must
        /// be a SysEMGlobalConfig, or the cast throws.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return this.id - ((SysEMGlobalConfig)obj).id;
        }
	}
}
