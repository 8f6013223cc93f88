/*
 * Builds absolutely positioned HTML elements for one form field from a field-definition DataRow.
 * The static Create picks a concrete subclass by the row's EMImputType. The caller then sets
 * context such as Language, DVindicatorData, ControlFlag, AllowChecked and AllowModifyPrincipal
 * before calling ConstructControl, because ConstructControl and its ControlsState read them.
 * ConstructControl derives the ids, caption, current value, read-only state, visibility and
 * mandatory mark. Measure (automatic two-column layout) or GetCustomMeasure (stored coordinates,
 * which need the ids ConstructControl sets) then fills the label and input rectangles, and each
 * subclass's ToHtml adds the CreateDiv and CreateText output built from these shared fields to a
 * Panel.
 */
namespace MinoLix.ClientDesignControlCreator {
	using System;
	using System.Web.UI.WebControls;
	using System.Data;
	using System.Web.UI.HtmlControls;
	using MinoLix.Util.Str;
    using MinoLix.Util.DS;

	/// <summary>
	/// HtmlControl 的摘要说明。
	/// </summary>
	public abstract class HtmlControl {
        /// <summary>
        /// 必填控件标注（☆）
        /// </summary>
        private const string MandatoryFieldMarking = "(☆)";

		/// <summary>
		/// 默认的按钮左偏移。
		/// </summary>
		protected const int icmdDefalutLeft = 27;
		/// <summary>
		/// 顶部边距。
		/// </summary>
		private const int TopMargin = 20;
		/// <summary>
		/// 行间距。
		/// </summary>
		private const int RowSpacing = 10;
		/// <summary>
		/// 标题宽度（标签宽度）。
		/// </summary>
		private const int CaptionWidth = 100;
		/// <summary>
		/// 标题高度（标签高度）。
		/// </summary>
		private const int CaptionHeight = 20;
		/// <summary>
		/// 默认的宽度。
		/// </summary>
		private const int ControlWidth = 200;
		/// <summary>
		/// 单行输入控件的宽度。
		/// </summary>
		private const int SingleRowControlWidth = 560;
		/// <summary>
		/// 左边列的标题（标签）左边距。
		/// </summary>
		private const int LeftColumnCaptionLeft = 20;
		/// <summary>
		/// 右边列的标题（标签）左边距。
		/// </summary>
		private const int RightColumnCaptionLeft = 380;
		/// <summary>
		/// 左边列的控件左边距。
		/// </summary>
		private const int LeftColumnControlLeft = 120;
		/// <summary>
		/// 右边列的控件左边距。
		/// </summary>
		private const int RightColumnControlLeft = 480;

		//标签的位置与大小
		protected int iLabTop;
		/// <summary>
		/// Label rectangle in pixels, written by Measure or GetCustomMeasure and read by CreateDiv
		/// and Bottom.
		/// </summary>
		protected int iLabLeft;
		protected int iLabWidth;
		protected int iLabHeight;
		//输入控件的位置与大小
		protected int itxtTop;
		/// <summary>
		/// Input rectangle in pixels, set the same way and emitted by CreateText; under Measure,
		/// itxtHeight comes from the subclass's DefaultHeight.
		/// </summary>
		protected int itxtLeft;
		protected int itxtWidth;
		protected int itxtHeight;
		/// <summary>
		/// sControlID is the input's id and the default ActualControlID; divId is "lab_" plus it
		/// and names the caption div, so both position rows in ControlPositionDs are keyed from the
		/// field name.
		/// </summary>
		protected string sControlID;
		protected string divId;
		/// <summary>
		/// Inputs get this name, "SaveVal" unless the Main extension branch in ConstructControl
		/// switches it to "AssistantField"; caption divs get sNotSaveControlValName instead.
		/// </summary>
		protected string sControlName;
		protected string sNotSaveControlValName;
		protected string strFieldName;
		protected string strtxtCaptionName;
		protected string strFieldLength;
		protected bool sControlEvent;
		protected string strAttachCaptionName;
		protected string strSearchField;
		protected string controlBackColor;

		/// <summary>
		/// 输入控件定义
		/// </summary>
		private static Type[] controlTypes;

		/// <summary>
		/// 当前控件的所在显示区域的索引位置。
		/// 偶数表示左边区域，奇数表示右边区域。
		/// 位置的表示如下：
		///		偶数	奇数
		///	2k	lt	rt
		///	2k+1	lb	rb
		///  k = 0..上下区域内部控件的最大行数
		/// 当此字段的值 = 2 * k，k = 0..控件的最大行数时，此字段表示控件放于左边列。
		/// 当此字段的值 = 2 * k + 1，k = 0..控件的最大行数时，此字段表示控件放于右边列。
		/// 
		/// 在放置控件时，通过 CellIndex % 2 == 0 的计算，以判别当前控件是放于左边列还是右边列。
		/// </summary>
		private int cellIndex;
        /// <summary>
        /// 必填标志
        /// </summary>
        private bool isMandatory;

		private string ieVersion;
		/// <summary>
		/// Must equal a column name of the field row, because ConstructControl reads the caption
		/// from controlFieldDr[language].
		/// </summary>
		private string language;

		/// <summary>
		/// 界面与数据关系表。
		/// 加载时，需要通过此来取控件的坐标位置。
		/// </summary>
		private DataSet controlPositionDs;
		/// <summary>
		/// Field-definition row assigned by Create; ConstructControl and ControlsState read
		/// EMFieldName, EMImputType, the caption column and the flag columns from it.
		/// </summary>
		private DataRow controlFieldDr;
		private bool isExist;
        private DataSet dVindicatorDataSet;
		/// <summary>
		/// When true, ControlsState makes every input type except 16 read-only.
		/// </summary>
		private bool controlflag;
		private ClientDesignForm.CreateControlType createControlType;
		private IComboBoxData comboBox;
        private bool isEnable;

		/// <summary>
		/// 控件类型
		/// </summary>
		public abstract int ControlType {
			get;
		}

		/// <summary>
		/// 控件默认高度
		/// </summary>
		public abstract int DefaultHeight {
			get;
		}

		/// <summary>
		/// 添加控件
		/// </summary>
		/// <param name="tabpageControl"></param>
		public abstract void ToHtml(Panel tabpageControl);

		/// <summary>
		/// 是否独占一行
		/// </summary>
		public abstract bool IsOccupySingleRow {
			get;
		}

		/// <summary>
		/// Suffix appended to every size and offset in CreateDiv and CreateText, so 120 becomes
		/// "120px".
		/// </summary>
		protected string strUnit = "px";
		protected string sDisplay = "block";
		protected string sTitle = string.Empty;
		public string strKeyFieldName = string.Empty;
		protected string CiteGroupBy = "";
		/// <summary>
		/// Holds "false" until ControlsState or ConstructControl writes " true" or " true ";
		/// IsEnable treats any other non-empty value as read-only, and CreateText copies it into
		/// the disabled attribute.
		/// </summary>
		protected string strReadOnly = "false";
		/// <summary>
		/// Text of the field in the first data row, or the literal "System.Byte[]" for a non-empty
		/// binary value.
		/// </summary>
		public string ControlValue = "";

		#region 构造方法
		public HtmlControl() {

		}

        static HtmlControl()
        {
			//基本(字段)控件
			controlTypes = new Type[32];
			// The array index is the EMImputType value that Create looks up, so several input
			// types share HtmlTextBox; a value of 32 or more makes Create throw
			// IndexOutOfRangeException.
			controlTypes[0] = typeof(HtmlGroupBox);
			controlTypes[1] = typeof(HtmlTextBox);//文本
			controlTypes[2] = typeof(HtmlNumberBox);//数字
			controlTypes[3] = typeof(HtmlMoneyBox);//金额
			controlTypes[4] = typeof(HtmlControlType4);//日期时间（这个不要了）
			controlTypes[5] = typeof(HtmlDateBox);//日期
			controlTypes[6] = typeof(HtmlLongDateBox);//长日期
			controlTypes[7] = typeof(HtmlTextBox);//小时:分钟
			controlTypes[8] = typeof(HtmlMemo);//备注性文本
			controlTypes[9] = typeof(HtmlTextBox);//即时计算控件

			//引用控件
			controlTypes[10] = typeof(HtmlBrowsableTextBox);	//引用性普通文本字段控件（单行可浏览文本框）
			controlTypes[11] = typeof(HtmlComboBox);			//引用性ComboBox字段控件
			controlTypes[12] = typeof(HtmlPictureBox);			//图片型字段控件
			controlTypes[13] = typeof(HtmlControlType13);		//多行引用性小备注字段控件
			controlTypes[14] = typeof(HtmlTextBox);				//多行引用性大备注字段控件
			controlTypes[15] = typeof(HtmlTextBox);             //可扩展容器控件


			controlTypes[16] = typeof(HtmlControlType16);		//常规计算型字段控件
			controlTypes[17] = typeof(HtmlControlType17);		//基本表统计计算型字段控件
			controlTypes[18] = typeof(HtmlControlType18);		//外部引用统计计算型Combo
            controlTypes[19] = typeof(HtmlBinaryFile);		    //二进制文件
			controlTypes[20] = typeof(HtmlControlType20);		//外部引用统计计算型
			controlTypes[21] = typeof(HtmlTextBox);				//内部单次计算型
			controlTypes[22] = typeof(HtmlControlType22);		//自动编号型字段控件
			controlTypes[24] = typeof(HtmlControlType24);		//简单计算型字段控件
			controlTypes[25] = typeof(HtmlControlType25);		//复合引用型
            controlTypes[26] = typeof(HtmlControlType26);		//浏览选择框（金格字段控件）
            controlTypes[27] = typeof(HtmlTextBox);				//组合引用型单行，组合引用型多行，引用基本资料型单行，引用基本资料型多行         
            controlTypes[28] = typeof(HtmlTextBox);				//常规引用型
            controlTypes[29] = typeof(HtmlTextBox);             //引用计算型
            controlTypes[30] = typeof(HtmlTextBoxSingleRow);    //单次计算型控件
            controlTypes[31] = typeof(HtmlMinMoneyBox);         //小型货币控件
        }
		#endregion
		/// <summary>
		/// 获取或设置网格列索引。
		/// </summary>
		public int CellIndex {
			get {
				return cellIndex;
			}
			set {
				cellIndex = value;
			}
		}

        /// <summary>
        /// 获取列索引（左右列）。
        /// </summary>
        public int ColumnIndex
        {
            get {
                // An even cell index gives 0 (left column) and an odd one gives 1 (right); for
                // example, 4 gives 0 and 7 gives 1. A negative odd index yields -1, which Measure
                // also treats as the right column because it only tests for 0.
                return cellIndex % 2;
            }
        }
        /// <summary>
        /// 必填标志
        /// </summary>
        public bool IsMandatory {
            get {
                return isMandatory;
            }
            set {
                isMandatory = value;
            }
        }

		/// <summary>
		/// IE版本。
		/// </summary>
		public string IEVersion {
			get {
				return ieVersion;
			}
			set {
				// '5.50' '6.0'
				ieVersion = value;
			}
		}

		///<summary>
		///语言。
		///取值为：
		///	Chinese，
		///	English，
		///	Japanese，
		///	TraditionalChinese，
		///	Korean
		///</summary>
		public string Language {
			get {
				return language;
			}
			set {
				language = value;
			}
		}
		/// <summary>
		/// 界面与数据关系表。
		/// 加载时，需要通过此来取控件的坐标位置。
		/// </summary>
		public DataSet ControlPositionDs {
			get {	
				return controlPositionDs;
			}
			set {
				controlPositionDs = value;
			}
		}

		public DataRow ControlFieldDr {
			get {
				return controlFieldDr;
			}
			set {
				controlFieldDr = value;
			}
		}

		public bool IsExist {
			get {
				return isExist;
			}
			set {
				isExist = value;
			}
		}
		/// <summary>
		/// 控件的数据集
		/// </summary>
		public DataSet DVindicatorData {
			get {
				return dVindicatorDataSet;
			}
			set {
				dVindicatorDataSet = value;
			}
		}
        /// <summary>
        /// 表示数据集字段名称和控件显示名称不一致
        /// </summary>
		public bool ControlFlag {
			get {
				return controlflag;
			}
			set {
				controlflag = value;
			}
		}
		/// <summary>
		/// 当前控件的下方坐标。
		/// 获取控件两个部分（标签与输入部分）的最大 top 加上其 Height 的值。
		/// </summary>
		public int Bottom {
			get {
				// Example: a label at top 50 with height 20 and an input at top 50 with height 60
				// give max(70, 110) = 110, so Measure starts the next row at 120.
				return Math.Max(iLabTop + iLabHeight, itxtTop + itxtHeight);
			}
		}

		/// <summary>
		/// 创建或修改时，控件的创建类型。
		/// </summary>
		public ClientDesignForm.CreateControlType CreateControlType {
			get {
				return createControlType;
			}
			set {
				createControlType = value;
			}
		}
        /// <summary>
        /// 表示添加到表单的控件ID
        /// </summary>
        public virtual string ActualControlID {
			get {
				return sControlID;
			}
		}


		/// <summary>
		/// 是否允许审核标志
		/// </summary>
		private bool allowChecked = false;
		public bool AllowChecked {
			get {
				return allowChecked;
			}
			set {
				allowChecked=value;
			}
		}

		/// <summary>
		/// 是否允许修改责任人
		/// </summary>
		private bool allowModifyPrincipal = false;
		public bool AllowModifyPrincipal {
			get {
				return allowModifyPrincipal;
			}
			set {
				allowModifyPrincipal=value;
			}
		}

		/// <summary>
		/// Combox控件的缓冲数据
		/// </summary>
		public IComboBoxData ComboBox {		    
			get {
				return comboBox;
			}
			set {
				comboBox = value;
			}
		}
		/// <summary>
		/// 计算控件显示的坐标位置。
		/// </summary>
		/// <param name="lastRowControl">最后一行第一个控件的对象</param>
		public void Measure(HtmlControl lastRowControl) {
			//得到最后一个控件的底部
			int topOffset = lastRowControl == null ? TopMargin : (lastRowControl.Bottom + RowSpacing);

            //左边列
            //计算当前控件的标题（标签）左边距
            iLabLeft = ColumnIndex == 0 ? LeftColumnCaptionLeft : RightColumnCaptionLeft;
			//和顶部距离
			iLabTop = topOffset;
			//标签的宽度,
			iLabWidth = CaptionWidth;
			// Worked example: the first control (lastRowControl null) with CellIndex 1 gets
			// topOffset 20, a label at left 380 sized 100x20, and an input at left 480 whose width
			// is 200, or 560 if IsOccupySingleRow, and whose height is DefaultHeight.
			iLabHeight = CaptionHeight;

			//控件的左边距
			itxtLeft = ColumnIndex == 0 ? LeftColumnControlLeft : RightColumnControlLeft;
			//和顶部距离
			itxtTop = topOffset;
			//宽度
            itxtWidth = IsOccupySingleRow ? SingleRowControlWidth : ControlWidth;
			//高度
            itxtHeight = DefaultHeight;
		}


		/// <summary>
		/// 计算控件显示的坐标位置。
		/// </summary>
		/// <param name="emgnid">功能ID</param>
		public void GetCustomMeasure(int emgnid) {
			//读取标题的定义
			DataRow[] dr = controlPositionDs.Tables[0].Select("EMGNID="+emgnid + " and ControlID= '"+ divId +"'");
			// The label row is matched on EMGNID and divId. When no row matches, the label keeps
			// whatever Measure or the defaults left, so label and input are overridden
			// independently.
			if (dr!=null && dr.Length>0) {
				DataRow tdr = dr[0];
				//标题左边距
				iLabLeft = int.Parse(tdr["ControlLeft"].ToString());
				//和顶部距离
				iLabTop = int.Parse(tdr["ControlTop"].ToString());
				//标签的宽度,
				iLabWidth = int.Parse(tdr["ControlWidth"].ToString());
				// Each stored value goes through int.Parse on its text, so a DBNull or non-numeric
				// cell throws FormatException.
				iLabHeight = int.Parse(tdr["ControlHeight"].ToString());
			}
				//左边距离
			dr = controlPositionDs.Tables[0].Select("EMGNID="+ emgnid + " and ControlID='"+ ActualControlID +"'");
			// The input row is keyed on ActualControlID, which subclasses may override so that it
			// differs from sControlID.
			if (dr!=null && dr.Length>0) {
				DataRow tdr = dr[0];
				//控件的左边距
				itxtLeft = int.Parse(tdr["ControlLeft"].ToString());
				//和顶部距离
				itxtTop = int.Parse(tdr["ControlTop"].ToString());
				//宽度
				itxtWidth = int.Parse(tdr["ControlWidth"].ToString());
				//高度
				itxtHeight = int.Parse(tdr["ControlHeight"].ToString());
			} 
		}

		/// <summary>
		/// 计算控件显示的坐标位置。
		/// </summary>
		/// <param name="emgnid">功能ID</param>
		public void GetCustomMeasure16(int emgnid) {
			//读取标题的定义
			DataRow[] dr = controlPositionDs.Tables[0].Select("EMGNID="+emgnid + " and ControlID= '"+ divId +"'");
			// The label lookup is identical to GetCustomMeasure; only the input lookup below
			// differs.
			if (dr!=null && dr.Length>0) {
				DataRow tdr = dr[0];
				//标题左边距
				iLabLeft = int.Parse(tdr["ControlLeft"].ToString());
				//和顶部距离
				iLabTop = int.Parse(tdr["ControlTop"].ToString());
				//标签的宽度,
				iLabWidth = int.Parse(tdr["ControlWidth"].ToString());
				iLabHeight = int.Parse(tdr["ControlHeight"].ToString());
			}
			//左边距离
            dr = controlPositionDs.Tables[0].Select("EMGNID=" + emgnid + " and ControlID='" + ActualControlID.Substring(0,ActualControlID.Length - 4) + "'");
			if (dr!=null && dr.Length>0) {
				DataRow tdr = dr[0];
				//控件的左边距
				itxtLeft = int.Parse(tdr["ControlLeft"].ToString());
				//和顶部距离
				itxtTop = int.Parse(tdr["ControlTop"].ToString());
				//宽度
				itxtWidth = int.Parse(tdr["ControlWidth"].ToString());
				//高度
				itxtHeight = int.Parse(tdr["ControlHeight"].ToString());
			} 
		}

		/// <summary>
		/// 构造单个控件。
		/// </summary>
		public void ConstructControl() {
			// strType stays empty unless DVindicatorData yields the column type, and an empty
			// strType lets the mandatory mark be appended.
			string strType = "";
			// The id is built from the untrimmed field name, while strFieldName below is trimmed.
			sControlID = Spell.GetAllChar(controlFieldDr["EMFieldName"].ToString());
			strFieldName = controlFieldDr["EMFieldName"].ToString().Trim();
			divId = "lab_" + sControlID;
			sControlName = "SaveVal";
			sNotSaveControlValName = "NotSaveVal";//不需要保存字段


			// Value and type come only from the first data row. Any exception in this block, such
			// as the NullReferenceException from a field name missing in Tables[0].Columns, is
			// swallowed and leaves strType and ControlValue unchanged.
			if (!DataSetUtil.IsEmptyRows(dVindicatorDataSet)) {
				try {
					strType = DVindicatorData.Tables[0].Columns[strFieldName].DataType.Name;
					if (dVindicatorDataSet.Tables[0].Rows.Count > 0) {
						if (dVindicatorDataSet.Tables[0].Rows[0][strFieldName] is byte[]) {
							if (((byte[])dVindicatorDataSet.Tables[0].Rows[0][strFieldName]).Length>0) {
								// Binary cells are not rendered as text: a non-empty one becomes
								// the literal "System.Byte[]" and an empty one an empty string.
								ControlValue = "System.Byte[]";
							}else {
								ControlValue = string.Empty;
							}
						}else {
							ControlValue = dVindicatorDataSet.Tables[0].Rows[0][strFieldName].ToString();
						}
					} 
				} catch  {}

				// Read only inside this branch, so strSearchField stays unset when DVindicatorData
				// has no rows.
				strSearchField = controlFieldDr["SponsorTableReferenceField"] == null ? string.Empty : controlFieldDr["SponsorTableReferenceField"].ToString().Trim();
			}
			//是否为小明细表需要处理的字段
			CiteGroupBy = controlFieldDr["EMLinkKeyField"].ToString();
			//获取标题
			sTitle = controlFieldDr[language].ToString();
			//标题字符串
			strtxtCaptionName = sTitle == null ? string.Empty : sTitle.Trim();
			//取字段长度
            strFieldLength = int.MaxValue.ToString();

			//是否控件触发出口事件
            if (controlFieldDr["EMHasExitEvent"] == null || string.IsNullOrEmpty(controlFieldDr["EMHasExitEvent"].ToString()))
            {
				sControlEvent = false;
			}else {
				// A non-empty value must be a boxed bool; the cast throws InvalidCastException for
				// any other type, such as a string.
				sControlEvent = (bool)controlFieldDr["EMHasExitEvent"];
			}
           

			//是否只读
			ControlsState();
							
			//外发单据头部 以及 编辑页面时 需要设置允许编辑的字段
			if (createControlType == ClientDesignForm.CreateControlType.Main) {
				// Only for CreateControlType.Main: an extension field becomes read-only and gets
				// the "AssistantField" name, overriding whatever ControlsState set.
				if (controlFieldDr["IsExtensionControl"].ToString().ToLower() == "true") {
					strReadOnly = " true ";
					sControlName = "AssistantField";
				}
			}

            // Only an explicit false hides the control. DBNull counts as visible.
            sDisplay = (controlFieldDr["EMFieldVisible"] == null || controlFieldDr["EMFieldVisible"] == DBNull.Value || (bool)controlFieldDr["EMFieldVisible"]) ? sDisplay : "none";  

            //单位后标签
            strAttachCaptionName = controlFieldDr["EMAttachLableCaption"] == null ? string.Empty : controlFieldDr["EMAttachLableCaption"].ToString().Trim().ToLower();
            
            //必填标志
            isMandatory = controlFieldDr["EMMustFillMark"] != null && controlFieldDr["EMMustFillMark"] != DBNull.Value && (bool)controlFieldDr["EMMustFillMark"];
            // The mark goes on sTitle, shown in the caption div, after strtxtCaptionName was
            // taken, so the input's CaptionName and value attributes carry no mark. Boolean
            // columns skip it, but strType is only "Boolean" when DVindicatorData supplied the
            // column.
            if (isMandatory && strType != "Boolean") {
                sTitle += MandatoryFieldMarking;
            }

		}

		/// <summary>
        /// 输入字段控件控制设置（包括暂存后修改，使字段控件不可编辑）
		/// </summary>
		private void ControlsState() {
			// An explicit read-only mark wins and returns at once, so the controlflag and
			// field-name checks below cannot change its colour.
			if (controlFieldDr["EMReadOnlyMark"] != null && controlFieldDr["EMReadOnlyMark"] != DBNull.Value && (bool)controlFieldDr["EMReadOnlyMark"]) {
				strReadOnly = " true";
				controlBackColor = "#fdfdfd";
				return;
			}
			// The cast requires a boxed int in EMImputType.
			int EMImputType = (int)controlFieldDr["EMImputType"];
            // With controlflag set, every type except 16 becomes read-only with #fafafa; type 8 is
            // already covered here, and type 16 stays editable.
            if (controlflag && EMImputType != 16)
            {
                //非常规计算型控件
                strReadOnly = " true ";
                controlBackColor = "#fafafa";
            }

            if (controlflag && (EMImputType == 8)) {
                //引用基本资料型单行面板
                strReadOnly = " true ";
            }

			// Both field names are compared exactly with the trimmed strFieldName. The flags are
			// read at call time, so AllowChecked and AllowModifyPrincipal must be set before
			// ConstructControl.
			if (strFieldName == "审核标志" && !allowChecked) {
				strReadOnly = " true";
				controlBackColor = "#fdfdfd";				
			}

			if (strFieldName == "责任人" && !allowModifyPrincipal) {
				strReadOnly = " true";
				controlBackColor = "#fdfdfd";
			}			
		}

		#region 公开的方法
		/// <summary>
		/// 根据驱动表的定义数据行创建一个实例。
		/// </summary>
		/// <param name="formInputUIControl"></param>
		/// <returns></returns>
		public static HtmlControl Create(DataRow formInputUIControl) {
			// EMImputType indexes controlTypes directly, so 5 yields HtmlDateBox and 7 yields
			// HtmlTextBox. The row is stored here but not read until ConstructControl runs.
			HtmlControl control = (HtmlControl)Activator.CreateInstance(controlTypes[(int)formInputUIControl["EMImputType"]]);
			control.controlFieldDr = formInputUIControl;
			return control;
		}
		#endregion

		#region 受保护的方法
        /// <summary>
        /// 显示控件标题的DIV的对象化
        /// </summary>
        /// <returns></returns>
		protected HtmlGenericControl CreateDiv() {
			// Caption div placed from the label rectangle; sTitle may already include the
			// mandatory mark.
			HtmlGenericControl divTitle = new HtmlGenericControl();
			divTitle.ID = divId;
			divTitle.TagName = "DIV";
			divTitle.InnerText = sTitle;
			divTitle.Attributes.Add("class", "NotSaveDivStyle");
			//每个控件的name设置都是一致的, EMUpdate 可一起更新，而不是一个个更新。

			divTitle.Attributes.Add("name", sNotSaveControlValName);//不需要保存字段
			divTitle.Attributes.Add("oncontextmenu", "return false"); 
			// The display value comes from ConstructControl, so a hidden field hides its caption
			// and input together.
			divTitle.Style.Add("display", sDisplay);
			divTitle.Style.Add("Height", iLabHeight + strUnit);
			divTitle.Style.Add("Width", iLabWidth + strUnit);
			divTitle.Style.Add("POSITION", "absolute");
			divTitle.Style.Add("LEFT", iLabLeft + strUnit);
			divTitle.Style.Add("TOP", iLabTop + strUnit);
			return divTitle;
		}
        protected bool IsEnable
        {
            get
            {
                // Any non-empty value other than "false" counts, so " true" and " true " both
                // qualify; once isEnable becomes true, later reads never reset it.
                if (!string.IsNullOrEmpty(strReadOnly) && strReadOnly != "false")
                {
                    isEnable=true;
                }
                return isEnable;
            }
        }

		/// <summary>
		/// text控件
		/// </summary>
		/// <returns></returns>
		protected EMHtmlInputControl CreateText() {
			// The value attribute is preset to the caption text, not to ControlValue.
			EMHtmlInputControl emHtmlInput = new EMHtmlInputControl("text");
			emHtmlInput.ID = sControlID;
			emHtmlInput.Name = sControlName;
			emHtmlInput.Attributes.Add("maxLength", strFieldLength);
            //sKeyFiledName主键属性
			emHtmlInput.Attributes.Add("KeyFieldName", strKeyFieldName);
            //CiteGourpBy 字段属性，由于组合引用型控件和名称引用型控件使用同一个模板，表单的定义器里面规划是组合引用型控件用1标识，名称引用控件用2标识
            //但是控件生成的时候组合引用控件取到的值是1,名称引用控件里取得值还是1 ，js处理的时候无法区分。为了区分设置名称引用型控件的CiteGourpBy为2
            emHtmlInput.Attributes.Add("CiteGourpBy", CiteGroupBy);
            // bool.ToString writes "True" or "False" here.
            emHtmlInput.Attributes.Add("IsMustField", IsMandatory.ToString());
			emHtmlInput.Attributes.Add("FieldName", strFieldName);
			emHtmlInput.Attributes.Add("CaptionName", strtxtCaptionName);
			emHtmlInput.Attributes.Add("class", "txtline");
			//在标题上单击,值添加到框中
			emHtmlInput.Attributes.Add("value", strtxtCaptionName);
			//只读状态
            if (IsEnable)
            {
                // disabled receives the strReadOnly text itself, for example " true".
                emHtmlInput.Attributes.Add("disabled", strReadOnly);  
            }
            ///拖拽功能
            emHtmlInput.Attributes.Add("ondrag", "return false");

			emHtmlInput.Style.Add("display", sDisplay);
			emHtmlInput.Style.Add("Height", itxtHeight.ToString() + strUnit);
			emHtmlInput.Style.Add("Width", itxtWidth.ToString() + strUnit);
			emHtmlInput.Style.Add("POSITION", "absolute");
			emHtmlInput.Style.Add("LEFT", itxtLeft.ToString() + strUnit);
			emHtmlInput.Style.Add("TOP", itxtTop.ToString() + strUnit);
			// controlBackColor is set only by the read-only rules in ControlsState.
			emHtmlInput.Style.Add("Background-Color", controlBackColor);
			return emHtmlInput;
		}
		#endregion
	}
}
