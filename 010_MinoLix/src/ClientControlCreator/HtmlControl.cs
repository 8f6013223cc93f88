/*
 * Builds absolutely positioned HTML form fields for ASP.NET pages from a row of field settings.
 * `Create` picks a subclass by the row's input type and hands it that row. The caller then sets
 * the layout and data properties and calls `ConstructControl`, which reads the row into the shared
 * caption, ID, read-only, display and value fields. Coordinates come from `Measure`, which stacks
 * each control below the one before it, or from `GetCustomMeasure`/`GetCustomMeasure16`, which
 * read saved positions. Each subclass's `ToHtml` then calls `CreateDiv` and `CreateText` to emit a
 * caption div and an input styled from those coordinates. `HtmlMinMoneyBox` pairs a hidden raw
 * money value with a visible, comma-grouped copy.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using static MinoLix.ClientControlCreator.ClientForm;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// Base class for every generated field. Subclasses supply the type number, default height, row
    /// span and `ToHtml`; the protected fields below are filled by `ConstructControl` and the
    /// measuring methods before `ToHtml` reads them.
    /// </summary>
    public abstract class HtmlControl
    {
        #region 预配置的相关属性
        #region 字段

        private const string MandatoryFieldMarking = "*";
        protected const int icmdDefalutLeft = 27;
        private const int TopMargin = 20;  // 起始Y坐标
        private const int RowSpacing = 15; // 行间距
        private const int CaptionWidth = 100; // “标题”宽度
        private const int CaptionHeight = 20;  // “标题”高度
        private const int ControlWidth = 160; // 缺省的“内容”宽度
        private const int SingleRowControlWidth = 520; // 独占一行的“内容”宽度
        /// <summary>
        /// The left column puts its caption at 20 and its content at 120, leaving exactly
        /// `CaptionWidth` (100) for the caption. The right column repeats this at 380 and 480.
        /// </summary>
        private const int LeftColumnCaptionLeft = 20;
        private const int RightColumnCaptionLeft = 380;
        private const int LeftColumnControlLeft = 120;
        private const int RightColumnControlLeft = 480;

        /// <summary>
        /// Appended to every numeric size or position written into a style, so 160 becomes "160px".
        /// </summary>
        protected string strUnit = "px";

        /// <summary>
        /// Set to "none" when the field row marks the field invisible. `CreateDiv` then copies it
        /// onto the caption so the label hides along with the input.
        /// </summary>
        protected string sDisplay = "block";

        protected string sTitle = string.Empty;

        public string strKeyFieldName = string.Empty; //字段名称
  
        protected string CiteGroupBy = ""; //多栏明细中被引用的字段名

        /// <summary>
        /// Empty or "false" means editable. `ControlsState` and `ConstructControl` write " true" or
        /// " true " here, and `CreateText` emits the value as the input's readonly attribute once
        /// `IsEnable` reports it set.
        /// </summary>
        protected string strReadOnly = "false";



        /// <summary>
        /// Filled in `ConstructControl` from the first row of `DVindicatorData` when that data set
        /// has rows; otherwise it keeps whatever the caller assigned.
        /// </summary>
        public string ControlValue = "";

        private int _MaxMoneyNumeric = 4; //金额小数位数

        #endregion

        #region 属性

        /// <summary>
        ///  获取或设置最大的数字小数位数
        /// </summary>
        public int  MaxMoneyNumeric
        {
            get { return _MaxMoneyNumeric; }
            set { _MaxMoneyNumeric = value; }
        }

        //是否被核审过
        private bool allowChecked = false;

        /// <summary>
        ///  获取核审标识是否被修改
        /// </summary>
        public bool AllowChecked
        {
            get { return allowChecked; }
            set { allowChecked = value; }
        }


        private bool allowModifyPrincipal = false;

        /// <summary>
        ///  获取责任人是否被修改
        /// </summary>
        public bool AllowModifyPrincipal
        {
            get { return allowModifyPrincipal; }
            set { allowModifyPrincipal = value; }
        }

        /// <summary>
        /// -1 when the ShowSummaryType column is DBNull. A value of 1 makes `CreateDiv` attach the
        /// hover summary handlers to the caption.
        /// </summary>
        private int ShowSummaryType = -1;  //是否设置了显示汇总信息


        //标题显示值
        private string divCaptionDisplay = "block";


        /// <summary>
        /// 是否为扩展字段
        /// </summary>
        private bool IsExtFieldName = false;


        private IComboBoxData comboBox;
        /// <summary>
        /// ComboBox数据
        /// </summary>
        public IComboBoxData ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// 控件的类型
        /// </summary>
        public abstract int ControlType { get; }

        /// <summary>
        /// 控件默认高度
        /// </summary>
        public abstract int DefaultHeight { get; }

        public abstract void ToHtml(System.Web.UI.WebControls.Panel tabpageControl);

        protected int iLabTop;
        protected int iLabLeft;
        protected int iLabWidth;
        protected int iLabHeight;

        protected int itxtTop;
        protected int itxtLeft;
        protected int itxtWidth;
        protected int itxtHeight;

        protected string sControlID;
        protected string divId;
        protected string sControlName;
        protected string sNotSaveControlValName;

        protected string strFieldName;  //标题属性，对应DvformCiteControl的column字段

        protected string strtxtCaptionName;//标题属性，对应DvformCiteControl的column的EMchineseName字段
        protected string strFieldLength;
        
        protected bool sControlEvent;  //exit事件

        /// <summary>
        /// 是否参与计算条件
        /// </summary>
        protected bool AllowCalculate;
        /// <summary>
        /// 参与计算的公式组合
        /// </summary>
        protected string CalculateFieldList;
        /// <summary>
        /// 行汇总结果字段
        /// </summary>
        protected string CalculateResultField;


        
        /// <summary>
        /// 附标题属性，显示列的英文名（纯小写），对应DvformCiteControl的column的EMAttachLableCaption字段
        /// </summary>
        protected string strAttachCaptionName;

        /// <summary>
        /// 对应DvformCiteControl的column的ReferenceField字段（内部主键查找使用）
        /// </summary>
        protected string strSearchField;
        /// <summary>
        /// 控件显示的背景色
        /// </summary>
        protected string controlBackColor;


        /// <summary>
        /// Maps the EMImputType number of a field row to the class `Create` instantiates. Several
        /// numbers share `HtmlTextBox` or `HtmlTextBoxSingleRow`.
        /// </summary>
        private static Type[] controlTypes;

        /// <summary>
        /// Fills 32 slots. Slot 23 is never assigned, so only input types 0–22 and 24–31 resolve to
        /// a class.
        /// </summary>
        static HtmlControl()
        {
            controlTypes = new Type[32];

            controlTypes[0] = typeof(HtmlGroupBox);
            controlTypes[1] = typeof(HtmlTextBox);
            controlTypes[2] = typeof(HtmlNumberBox);
            controlTypes[3] = typeof(HtmlMoneyBox);
            controlTypes[4] = typeof(HtmlControlType4);
            controlTypes[5] = typeof(HtmlDateBox);
            controlTypes[6] = typeof(HtmlLongDateBox);
            controlTypes[7] = typeof(HtmlTextBox); //boolean
            controlTypes[8] = typeof(HtmlMemo);
            controlTypes[9] = typeof(HtmlTextBox);
            controlTypes[10] = typeof(HtmlBrowsableTextBox);
            controlTypes[11] = typeof(HtmlComboBox);
            controlTypes[12] = typeof(HtmlPictureBox);
            controlTypes[13] = typeof(HtmlControlType13);
            controlTypes[14] = typeof(HtmlTextBox); //null
            controlTypes[15] = typeof(HtmlTextBox);
            controlTypes[16] = typeof(HtmlControlType16);
            controlTypes[17] = typeof(HtmlControlType17);
            controlTypes[18] = typeof(HtmlControlType18);
            controlTypes[19] = typeof(HtmlBinaryFile);
            controlTypes[20] = typeof(HtmlControlType20);
            controlTypes[21] = typeof(HtmlTextBox); //TimeStart
            controlTypes[22] = typeof(HtmlControlType22);
            controlTypes[24] = typeof(HtmlControlType24);
            controlTypes[25] = typeof(HtmlControlType25);
            controlTypes[26] = typeof(HtmlControlType26);
            controlTypes[27] = typeof(HtmlBrowsableTextBox27);
            controlTypes[28] = typeof(HtmlTextBoxSingleRow);
            controlTypes[29] = typeof(HtmlTextBoxSingleRow);
            controlTypes[30] = typeof(HtmlTextBoxSingleRow);
            controlTypes[31] = typeof(HtmlMinMoneyBox);
        }

        
        #region 新界面设计布局相关

        #region 字段

        // 控件所在格的序号，偶数为左列，奇数为右列
        private int cellIndex;

        // 是否为“必须填写字段”
        private bool isMandatory;


        private string ieVersion;

        
        //窗体语言版本
        private string language;


        private DataSet controlPositionDs;

        // 控件信息
        private DataRow controlFieldDr;

        private bool isExist;

        //变化后的字段数据
        private DataSet dVindicatorDataSet;

        // 控件是否可编辑
        private bool controlflag;

        private CreateControlType createControlType;

        #endregion



        #region 属性

        private DataSet _SourceDataSet;

        /// <summary>
        /// 获取或设置控件所对应的数据集
        /// </summary>
        public DataSet SourceDataSet
        {
            get { return _SourceDataSet; }
            set { _SourceDataSet = value; }
        }


        /// <summary>
        /// 获取或设置控件所在的“格”，若为空，则该控件被认为是不存在于布局设计的，即是个隐藏控件
        /// </summary>
        public int CellIndex
        {
            get { return cellIndex; }
            set { cellIndex = value; }
        }

        /// <summary>
        /// 获取控件的列序号
        /// </summary>
        public int ColumnIndex
        {
            // Even cells give 0 (left column), odd cells give 1 (right column). Cell 5 therefore
            // lands in the right column; a negative odd index yields -1, which `Measure` also
            // treats as the right column because it only tests for 0.
            get { return cellIndex % 2; }
        }

        /// <summary>
        /// 获取或设置该控件是否为“必填字段”
        /// </summary>
        public bool IsMandatory
        {
            get { return isMandatory; }
            set { isMandatory = value; }
        }

        public string IEVersion{
            get { return ieVersion; }
            set { ieVersion = value; }
        }

        public string Language {
            get { return language; }
            set { language = value; }
        }

        public DataSet ControlPositionDs{
            get { return controlPositionDs; }
            set { controlPositionDs = value; }
        }

        public DataRow ControlFieldDr{
            get { return controlFieldDr; }
            set { controlFieldDr = value; }
        }

        public bool IsExist{
            get { return isExist; }
            set { isExist = value; }
        }


        /// <summary>
        /// 变化后的字段数据
        /// </summary>
        public DataSet DVindicatorData {
            get { return dVindicatorDataSet; }
            set { dVindicatorDataSet = value; }
        }

        /// <summary>
        /// 判断当前控件数据是否可编辑
        /// </summary>
        public bool ControlFlag {
            get { return controlflag; }
            set { controlflag = value; }
        }

        /// <summary>
        /// 获取控件在布局格式里占用的底线Y坐标
        /// </summary>
        public int Bottom
        {
            get 
            { 
                 // Lowest edge of caption or content. Example: caption top 20 and height 20 ends
                 // at 40, content top 20 and height 60 ends at 80, so Bottom is 80.
                 return  Math.Max(iLabTop + iLabHeight, itxtTop + itxtHeight); 

            }

             
                 
        }
        /// <summary>
        /// For single-row controls this equals `Bottom`. For others it returns only the larger of
        /// the two top coordinates, ignoring their heights.
        /// </summary>
        public int HideBottom
        {
            get
            {
                if (IsOccupySingleRow)
                {
                    return Math.Max(iLabTop + iLabHeight, itxtTop + itxtHeight);
                 }else
                {
                    return  Math.Max(iLabTop  , itxtTop );
                    
                }
                 
            }
        }

        //判断重算类型
        public CreateControlType CreateControlType {
            get { return createControlType; }
            set { createControlType = value; }
        }

        public virtual string ActualControlID {
            get { return sControlID; }
        }

        /// <summary>
        /// 是否单独占据一行
        /// </summary>
        public abstract bool IsOccupySingleRow { get; }
        #endregion


        #region 方法
        /// <summary>
        /// 根据上一个控件计算，出控件在布局格式里的坐标
        /// </summary>
        /// <param name="lastRowControl"></param>
        public void Measure(HtmlControl lastRowControl)
        {
            // 计算
            int top = (lastRowControl == null) ? TopMargin : lastRowControl.Bottom + RowSpacing;

            // 标题的坐标
            iLabLeft = (ColumnIndex == 0) ? LeftColumnCaptionLeft : RightColumnCaptionLeft;
            // `Measure` starts the first control at `TopMargin` (20) and each later one 15 below
            // the previous control's `Bottom`. Example: a previous Bottom of 40 gives top 55, so
            // caption and content share y = 55. The x positions follow the column from
            // `ColumnIndex`.
            iLabTop = top;
            iLabWidth = CaptionWidth;
            iLabHeight = CaptionHeight;

            // 内容的坐标
            itxtLeft = (ColumnIndex == 0) ? LeftColumnControlLeft : RightColumnControlLeft;
            itxtTop = top;
            // Single-row controls span 520, which reaches from the left content start at 120 out
            // to 640. Others use the two-column width of 160.
            itxtWidth = IsOccupySingleRow ? SingleRowControlWidth : ControlWidth;
            // Height comes from the subclass, so a memo-style control can be taller than the 20px
            // caption.
            itxtHeight = DefaultHeight;
        }




        /// <summary>
        /// Reports whether `strReadOnly` holds a value other than empty or "false". Once this has
        /// returned true, the backing field stays true for the object's lifetime, even if
        /// `strReadOnly` later changes.
        /// </summary>
        protected bool IsEnable {
            get {
                if (!(string.IsNullOrEmpty(strReadOnly) || strReadOnly == "false"))
                {
                    isEnable = true;
                }
                return isEnable;
            }
        }

        private bool isEnable = false;

        #endregion


        #region 工厂方法

        /// <summary>
        /// Overrides coordinates with a saved layout. Both lookups need `divId` and
        /// `ActualControlID`, so `ConstructControl` must have run, and `ControlPositionDs` must be
        /// set. If no row matches, the coordinates from an earlier `Measure` stay; if several rows
        /// match, only the first is used. Non-numeric cells make `int.Parse` throw.
        /// </summary>
        public void GetCustomMeasure(int emgnid)
        {
            //计算标题
            DataRow[] controlPosition;
            // The caption div is stored under "lab_" plus the control ID, within the given form
            // id.
            controlPosition = controlPositionDs.Tables[0].Select("EMGNID=" + emgnid + " and ControlID= '" + divId + "'");

            if (controlPosition != null && controlPosition.Length > 0)
            {
                DataRow drControlPosition = controlPosition[0];
                iLabLeft = int.Parse(drControlPosition["ControlLeft"].ToString());
                iLabTop = int.Parse(drControlPosition["ControlTop"].ToString());
                iLabWidth = int.Parse(drControlPosition["ControlWidth"].ToString());
                iLabHeight = int.Parse(drControlPosition["ControlHeight"].ToString());
            }



            //计算内容
            DataRow[] controlPosition1;
            // The content uses `ActualControlID`, which subclasses may override to point at a
            // different element than `sControlID`.
            controlPosition1 = this.ControlPositionDs.Tables[0].Select("EMGNID=" + emgnid + " and ControlID='" + this.ActualControlID + "'");

            if (controlPosition1 != null && controlPosition1.Length > 0)
            {
                DataRow drControlPosition = controlPosition1[0];
                itxtLeft = int.Parse(drControlPosition["ControlLeft"].ToString());
                itxtTop = int.Parse(drControlPosition["ControlTop"].ToString());
                itxtWidth = int.Parse(drControlPosition["ControlWidth"].ToString());
                itxtHeight = int.Parse(drControlPosition["ControlHeight"].ToString());
            }

        }


        /// <summary>
        /// Same as `GetCustomMeasure` for the caption. For the content, it drops the last four
        /// characters of `ActualControlID` before looking up the saved position.
        /// </summary>
        public void GetCustomMeasure16(int emgnid)
        {
            //计算标题
            DataRow[] controlPosition;
            controlPosition = controlPositionDs.Tables[0].Select("EMGNID=" + emgnid + " and ControlID= '" + divId + "'");

            if (controlPosition != null && controlPosition.Length > 0)
            {
                DataRow drControlPosition = controlPosition[0];
                iLabLeft = int.Parse(drControlPosition["ControlLeft"].ToString());
                iLabTop = int.Parse(drControlPosition["ControlTop"].ToString());
                iLabWidth = int.Parse(drControlPosition["ControlWidth"].ToString());
                iLabHeight = int.Parse(drControlPosition["ControlHeight"].ToString());
            }



            //计算内容
            DataRow[] controlPosition1;
            // Example: a 10-character ID is looked up by its first 6 characters. An ID shorter
            // than 4 characters makes `Substring` throw.
            controlPosition1 = this.ControlPositionDs.Tables[0].Select("EMGNID=" + emgnid + " and ControlID='" + this.ActualControlID.Substring(0, this.ActualControlID.Length - 4) + "'");

            if (controlPosition1 != null && controlPosition1.Length > 0)
            {
                DataRow drControlPosition = controlPosition1[0];
                itxtLeft = int.Parse(drControlPosition["ControlLeft"].ToString());
                itxtTop = int.Parse(drControlPosition["ControlTop"].ToString());
                itxtWidth = int.Parse(drControlPosition["ControlWidth"].ToString());
                itxtHeight = int.Parse(drControlPosition["ControlHeight"].ToString());
            }

        }

        /// <summary>
        /// 构建单据控件
        /// </summary>
        public void ConstructControl()
        {

            // Stays "" unless the changed-data set supplies the column's type name. This matters
            // for the mandatory marker below, which is skipped only for "Boolean".
            string sType = "";

            //控件信息

            sControlID = Spell.GetAllChar(controlFieldDr["EMFieldName"].ToString()); //获取控件ID
            strFieldName = controlFieldDr["EMFieldName"].ToString().Trim();//控件对应的列名   



            // The caption div ID is derived from the control ID. `GetCustomMeasure` relies on this
            // same "lab_" form to find saved caption positions.
            divId = "lab_" + sControlID; //给divID赋值
            // "SaveVal" names the inputs whose values are collected on save; captions and
            // display-only copies use "NotSaveVal" so they are left out.
            sControlName = "SaveVal";
            sNotSaveControlValName = "NotSaveVal";
            



            // When changed data exists, its column type and first-row value for this field take
            // precedence. Any exception, such as the column being absent, is swallowed, leaving
            // `sType` empty and `ControlValue` unchanged.
            if (!DataSetUtil.IsEmptyRows(this.dVindicatorDataSet))
            {
                try
                {//根据列名来判断变化后的值，并赋给响应控件

                    // Read before the row-count check, so the column type is known even when there
                    // are no rows.
                    sType = DVindicatorData.Tables[0].Columns[strFieldName].DataType.Name;
                    if (this.dVindicatorDataSet.Tables[0].Rows.Count > 0)
                    {
                        this.ControlValue = this.dVindicatorDataSet.Tables[0].Rows[0][strFieldName].ToString();
                    }
                }catch
                { ;}

                //关键控件查找列
                strSearchField = (controlFieldDr["SponsorTableReferenceField"] == null) ? string.Empty : controlFieldDr["SponsorTableReferenceField"].ToString().Trim();
                
            }


            //多栏明细的CiteGroup校验
            CiteGroupBy = controlFieldDr["EMLinkKeyField"].ToString();
            
            // `Language` names the column of the field row holding the caption for the current
            // language, so it must be set to a valid column name before this call.
            sTitle = controlFieldDr[language].ToString();
            // Taken before the red mandatory marker is appended to `sTitle`, so the CaptionName
            // attribute carries the plain caption.
            strtxtCaptionName = (sTitle == null ? string.Empty : sTitle.Trim());

            // Defaults to `int.MaxValue` as the maxLength attribute. For string columns of the
            // source data, the column's own MaxLength replaces it.
            strFieldLength = int.MaxValue.ToString();

            //求控件的最大录入文本长度
            if (!DataSetUtil.IsEmpty(_SourceDataSet))
            {
                if (_SourceDataSet.Tables[0].Columns.Contains(strFieldName))
                {
                    if (_SourceDataSet.Tables[0].Columns[strFieldName].DataType.Name.ToLower() == "string")
                    {
                        strFieldLength = _SourceDataSet.Tables[0].Columns[strFieldName].MaxLength.ToString();
                    }
                }

            }

            //求OnExit

            if (controlFieldDr["EMHasExitEvent"] == null || string.IsNullOrEmpty(controlFieldDr["EMHasExitEvent"].ToString()))
            {
                sControlEvent = false;
            }
            else
            {
                // A non-empty cell is unboxed directly, so it must hold a bool.
                sControlEvent = (bool)controlFieldDr["EMHasExitEvent"];
            }

            //求是否参与计算
            if (controlFieldDr["IsJoinCalculate"] == null || string.IsNullOrEmpty(controlFieldDr["IsJoinCalculate"].ToString()))
            {
                AllowCalculate = false;
            }
            else
            {
                AllowCalculate = (bool)controlFieldDr["IsJoinCalculate"];
            }

            // DBNull maps to -1. Any other value is parsed as an integer, so text that is not a
            // number throws here.
            ShowSummaryType = controlFieldDr["ShowSummaryType"] == System.DBNull.Value ? -1 : int.Parse(controlFieldDr["ShowSummaryType"].ToString());

            //获得控件计算的公式
            CalculateFieldList = controlFieldDr["CalculateFieldList"].ToString();
            CalculateResultField = controlFieldDr["CalculateResultField"].ToString();


            //判断是否置灰和可读操作
            ControlsState();


            // Runs after `ControlsState`, so on main forms the extension-field read-only setting
            // and the "AssistantField" name override whatever `ControlsState` decided.
            if (CreateControlType == CreateControlType.Main)
            {
                //判断是否为扩展字段
                if (controlFieldDr["IsExtensionControl"].ToString().ToLower() == "true")
                {
                    strReadOnly = " true ";
                    IsExtFieldName = true;
                    sControlName = "AssistantField";

                }
            }

            //是否可见
            if (controlFieldDr["EMFieldVisible"] != null && controlFieldDr["EMFieldVisible"] != System.DBNull.Value && !(bool)controlFieldDr["EMFieldVisible"])
            {
                // Only an explicit false hides the field; DBNull leaves it shown.
                sDisplay = "none";
            }


            //是否显示标题
            if (controlFieldDr["EMCaptionVisible"] != System.DBNull.Value)
            {
                if (!(bool)controlFieldDr["EMCaptionVisible"])
                {
                    divCaptionDisplay = "none";
                }
                else
                {
                    divCaptionDisplay = "block";
                }
            }
            else
            {
                divCaptionDisplay = "block";

            }



            //附标题  为扩展属性
            strAttachCaptionName = controlFieldDr["EMAttachLableCaption"] == null ? string.Empty : controlFieldDr["EMAttachLableCaption"].ToString().Trim().ToLower();
            // A DBNull in EMMustFillMark counts as not mandatory.
            isMandatory = controlFieldDr["EMMustFillMark"] != null && controlFieldDr["EMMustFillMark"] != System.DBNull.Value && (bool)controlFieldDr["EMMustFillMark"];

            // Appends a red asterisk to the caption HTML for required fields, except when the
            // changed data shows the column as Boolean.
            if (isMandatory && sType != "Boolean")
            {
                sTitle += "<font color='red'>*</font>";
            }

        }

        //判断是否置灰和可读操作
        private void ControlsState()
        {
            // Decides read-only state and background colour. It must run after `strFieldName` is
            // set, and after the caller sets `ControlFlag`, `AllowChecked` and
            // `AllowModifyPrincipal`, because it reads them. An explicit read-only mark wins and
            // greys the input with #ECEBE8. Otherwise the later checks can each overwrite the
            // earlier ones.
            if (controlFieldDr["EMReadOnlyMark"] != null && controlFieldDr["EMReadOnlyMark"] != System.DBNull.Value && (bool)controlFieldDr["EMReadOnlyMark"])
            {

                strReadOnly = " true";
                controlBackColor = "#ECEBE8";
            }else
            {
                // The input type is unboxed as an int, so the column must hold an integer.
                int type = (int)controlFieldDr["EMImputType"];
                // When `ControlFlag` is set, every input type except 16 becomes read-only with a
                // light background.
                if (controlflag && type != 16)
                {
                    strReadOnly = " true ";
                    controlBackColor = "#fafafa";

                }

                if (controlflag && type == 8)
                {
                    strReadOnly = " true ";

                }

                // The two named fields are locked with a darker grey unless the caller has granted
                // `AllowChecked` or `AllowModifyPrincipal` respectively.
                if (strFieldName == "审核标志")
                {
                    if (!allowChecked)
                    {
                        strReadOnly = " true";
                        controlBackColor = "#D4D0C8"; 
                    }
                }

                if (strFieldName == "责任人")
                {
                    if (!allowModifyPrincipal)
                    {
                        strReadOnly = " true";
                        controlBackColor = "#D4D0C8";
                    }
                }



            }

        
        
        }

        #region 公共方法

        #region 静态方法

        /// <summary>
        /// 请使用本方法来创建控件
        /// </summary>
        /// <param name="formInputUIControl"></param>
        /// <returns></returns>
        public static HtmlControl Create(DataRow formInputUIControl)
        {
            // Chooses the subclass by the row's EMImputType through `controlTypes`. A value
            // outside 0–31 throws `IndexOutOfRangeException`; slot 23 holds null, which
            // `Activator.CreateInstance` rejects.
            HtmlControl ctrl = (HtmlControl)Activator.CreateInstance(controlTypes[(int)formInputUIControl["EMImputType"]]);

            // Only the field row is attached here. Layout, data and language properties must still
            // be set before `ConstructControl`.
            ctrl.controlFieldDr = formInputUIControl;

            return ctrl;
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region 方法

        #region 受保护的方法

        //创建Div
        protected HtmlGenericControl CreateDiv()
        {
            // Builds the caption as an absolutely positioned DIV, using `sTitle` as raw HTML
            // (including any mandatory asterisk) and the iLab* coordinates.
            HtmlGenericControl div = new HtmlGenericControl();
            div.ID = divId;
            div.TagName = "DIV";
            div.InnerHtml = sTitle;
            div.Attributes.Add("name", sNotSaveControlValName);
            div.Attributes.Add("oncontextmenu", "return false");
            // Summary type 1 styles the caption and wires hover handlers, passing the field name,
            // cited form id and link key from the field row.
            if (ShowSummaryType == 1)
            {
                div.Attributes.Add("class", "RelationFunLableStyle");
                div.Attributes.Add("onmouseover", "lab_showSummaryInfo(event,'" + ControlFieldDr["EMFieldName"] + "','" + ControlFieldDr["EMciteGNID"] + "','" + ControlFieldDr["EMLinkKeyField"] + "')");
                div.Attributes.Add("onmouseout", "lab_HideSummaryInfo()");
            }

            // Hiding the whole field also overwrites `divCaptionDisplay`, so the caption stays
            // hidden on any later call.
            if (sDisplay == "none")
            {
                divCaptionDisplay = sDisplay;
            }

            div.Style.Add("display", divCaptionDisplay);
            div.Style.Add("Height", iLabHeight + strUnit);
            div.Style.Add("Width", iLabWidth + strUnit);
            div.Style.Add("POSITION", "absolute");
            div.Style.Add("LEFT", iLabLeft + strUnit);
            div.Style.Add("TOP", iLabTop + strUnit);
            return div;

        }

        //创建text
        protected EMHtmlInputControl CreateText()
        {
            //判断字段长度
            EMHtmlInputControl txt = new EMHtmlInputControl("text");

            // The input carries the field metadata as custom attributes (key field, group-by,
            // mandatory flag, column and caption names) for client script. It is named "SaveVal"
            // unless it is an extension field.
            txt.ID = sControlID;
            txt.Name = sControlName;//属性名为"SaveVal" 用于保存时取得控件值
            txt.Attributes.Add("maxLength", strFieldLength);
            txt.Attributes.Add("KeyFieldName", strKeyFieldName);
            txt.Attributes.Add("CiteGourpBy", CiteGroupBy);
            txt.Attributes.Add("IsMustField", IsMandatory.ToString());
            txt.Attributes.Add("FieldName", strFieldName);
            txt.Attributes.Add("CaptionName", strtxtCaptionName);
            txt.Attributes.Add("class", "txtline");

            //给输入框加右键菜单（为生成日期时间类型的控件不加右键）
            if (ControlType != 5)
            {                
                // Control type 5 gets no custom context menu; every other type routes right-click
                // to the client handler with this control's ID.
                txt.Attributes.Add("oncontextmenu", "oncontextmenuEnabled(event,'" + sControlID + "')");
            }

            // Adds the readonly attribute and key handler only once `strReadOnly` has been set to
            // something other than empty or "false".
            if (IsEnable)
            {
                txt.Attributes.Add("readonly", strReadOnly);
                txt.Attributes.Add("onKeyDown", "cm_txt_keyDown(this)");
            }

            //阻止DragStart 
            txt.Attributes.Add("ondrag", "return false");

            if (IsExtFieldName)  //如果是扩展字段 
            {
                // The z-index is the sum of the geometry numbers. Example: height 20, top 55, left
                // 120 and width 160 give 355, and 455 for an extension field with `CaptionWidth`
                // added.
                txt.Style.Add("z-index", (itxtHeight + itxtTop + itxtLeft + itxtWidth + CaptionWidth).ToString());

            }else
            {
                txt.Style.Add("z-index", (itxtHeight + itxtTop + itxtLeft + itxtWidth).ToString());
            }
            txt.Style.Add("display", sDisplay);
            txt.Style.Add("Height", itxtHeight + strUnit);
            txt.Style.Add("Width", itxtWidth + strUnit);
            txt.Style.Add("POSITION", "absolute");
            txt.Style.Add("LEFT", itxtLeft + strUnit);
            txt.Style.Add("TOP", itxtTop + strUnit);
            txt.Style.Add("Background-Color", controlBackColor);

            return txt;

        }

        //格式化金额显示
        protected string getControlValueByMoneyNumeric(string ControlValue, int MaxMoneyNumeric)
        {
            // Rounds a numeric string to `MaxMoneyNumeric` decimals and pads with zeros. Example
            // with 4: "12.34567" rounds to 12.3457, giving "12.3457".
            string strReturn = "0";

            decimal d = 0;

            string d_zero_str = "";

            for (int i = 0; i < MaxMoneyNumeric; i++)
            {
                d_zero_str += "0";
            }

            // A string that fails to parse leaves d at 0, so unparsable input and a true zero both
            // return "0".
            decimal.TryParse(ControlValue, out d);

            if (d != 0)
            {
                // The format string has exactly `MaxMoneyNumeric` zero placeholders after the
                // point, so "12.5" with 4 prints "12.5000".
                strReturn = System.Math.Round(d, MaxMoneyNumeric).ToString("0." + d_zero_str);
            }

            return strReturn;
        
        }

        #endregion

        #endregion


    }

    /// <summary>
    /// Money field of input type 31. It renders a hidden input holding the raw value under the save
    /// name, plus a visible formatted copy that is not saved.
    /// </summary>
    class HtmlMinMoneyBox : HtmlControl
    {
        public override int ControlType
        {
            get { return 31; }
        }

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int width = itxtWidth;
            int left = itxtLeft;

            // The caption div is added before the two inputs, so it comes first in the panel's
            // child order.
            tabpageControl.Controls.Add(CreateDiv());

            // This first input keeps the control ID and the "SaveVal" name, so it is the one
            // submitted.
            EMHtmlInputControl txt = CreateText();

            txt.Attributes.Add("class", "strip");
            txt.Style.Add("Width", width + strUnit);

            txt.Style.Add("ime-mode", "disabled");
            txt.Attributes.Add("onblur", "formatMoney(this)");

            // Holds the unformatted `ControlValue`. `formatMoney` runs on blur.
            txt.Attributes.Add("value", ControlValue);

            txt.Attributes.Add("maxlength", 16 + strUnit);
            txt.Attributes.Add("ControlType", "money");
            txt.Attributes.Add("onpaste", "return false");
            // Turning the saved input into a hidden one leaves only the formatted copy visible at
            // the same coordinates.
            txt.Attributes.Add("type", "hidden");

            // The second `CreateText` call starts with the same ID and name as the first. Both are
            // replaced below so the two inputs do not collide.
            EMHtmlInputControl txtNotSave = CreateText();

            txtNotSave.Style.Add("ime-mode", "disabled");
            txtNotSave.Attributes.Add("class", "auto");
            // Gets a "format_" prefix on the ID and the "NotSaveVal1" name, so client script can
            // find it from the control ID while keeping it out of the saved values.
            txtNotSave.ID = "format_" + sControlID;

            txtNotSave.Style.Add("Width", width + strUnit);            

            // Shows the grouped, padded form of the raw value produced by `GetFormatMoney`.
            txtNotSave.Attributes.Add("value", GetFormatMoney(ControlValue));
            txtNotSave.Attributes.Add("ControlType", "money");

            txtNotSave.Name = sNotSaveControlValName + "1";

            // Only fields marked to take part in calculation get the change handler, which
            // receives the formula field list and the result field.
            if (AllowCalculate)
            {
                txtNotSave.Attributes.Add("onchange", "NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }

            tabpageControl.Controls.Add(txt);
            tabpageControl.Controls.Add(txtNotSave);

        }

        public override bool IsOccupySingleRow
        {
            get { return false; }
        }

        public override int DefaultHeight
        {
            get { return 20; }
        }

        //格式化金额数据  显示
        private string GetFormatMoney(string moneyValue)
        {
            // Groups the integer part in threes and fixes the decimals at `MaxMoneyNumeric`,
            // working on the text without parsing it. Example with 4: "-1234567.5" becomes
            // "-1,234,567.5000". An empty or null input returns "".
            string reValue = string.Empty;

            if (!string.IsNullOrEmpty(moneyValue))
            {
                string val = string.Empty; //分割
                string back = string.Empty; //转换后

                string[] vals = moneyValue.Split('.');

                string strValue = "";

                if (vals.Length > 1)
                {
                    string deciaml = vals[1].ToString();
                    int decLen = deciaml.Length;
                    // Short decimals are padded with zeros first, so the `Substring` below always
                    // has enough characters.
                    if (decLen < this.MaxMoneyNumeric)
                    {
                        for (int i = 0; i < (this.MaxMoneyNumeric - decLen);i++ )
                        {
                            deciaml += "0";
                        }
                    }
                    // Longer decimals are cut, not rounded: "1.234567" with 4 becomes "1.2345".
                    strValue = vals[0].ToString() + "." + deciaml.Substring(0, this.MaxMoneyNumeric);
                    
                }
                else
                {
                    strValue = moneyValue;                 
                }

                int index = strValue.IndexOf('.');

                // A value with no point, such as "1000", keeps an empty decimal part and becomes
                // "1,000".
                if(index>0){
                    val=strValue.Substring(0,index);
                    back=strValue.Substring(index,strValue.Length-index);                    
                }
                else
                {
                    val=strValue; 
                }

                string sign = string.Empty;
                // The minus sign is removed before grouping so it is never counted as a digit,
                // then put back in front.
                if (val.StartsWith("-"))
                {
                    sign = "-";
                    val = val.Substring(1);
                }

                // Takes three digits at a time from the right, each prefixed by a comma: "1234567"
                // yields ",567", then ",234", leaving "1" as the lead.
                while (val.Length > 3)
                {
                    string ch = val.Substring(val.Length - 3, 3);

                    ch = ch.Insert(0, ",");

                    reValue = reValue.Insert(0, ch);

                    val = val.Substring(0, val.Length - 3);
                }

                // Rebuilds the result as sign, leading digits, grouped digits, then the decimal
                // part.
                reValue = reValue.Insert(0, sign + val);

                reValue += back;
            }

            return reValue;
        }




        
    }
}
