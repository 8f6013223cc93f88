/*
 * Builds the body table of an editable or read-only grid as server-side HTML controls from the
 * first DataTable of SourceData. The constructor only creates the table and applies
 * browser-dependent styling. CreateTableContentHtml does the rendering, after SourceData,
 * WidthInfoList, ID and, depending on the mode, ControlHeadStyleSet or CellControlEventList have
 * been set. Each data row becomes a table row with an optional leading checkbox cell, then one
 * cell per data column built by AddCellByAllowEdit or AddCellByNotAllowEdit, then blank filler
 * cells up to the length of WidthInfoList. In edit mode a column becomes a checkbox, drop-down,
 * input box or plain text, chosen by its data type and the RuleSet entry for its column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MelsaNia;
using MelsaNia.EMGrid.Rule;

namespace MilaVan
{
    /// <summary>
    /// 生成EMGrid内容层的控制类
    /// </summary>
    public class DrataFenContentOperator
    {
        /// <summary>
        /// 编辑表格编号获得或设置
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 支持多行获得或设置
        /// </summary>
        public bool DrataFenSupportMultiRow
        {
            // When true, each row starts with an extra checkbox cell, so every data column's width
            // is read from WidthInfoList one position later.
            get { return _DrataFenSupportMultiRow; }
            set { _DrataFenSupportMultiRow = value; }
        }

        /// <summary>
        /// EMGrid需要展示的数据源获得或设置
        /// </summary>
        public DataSet SourceData
        {
            get { return _SourceData; }
            set { _SourceData = value; }
        }

        /// <summary>
        /// 表格头控件样式集获得或设置
        /// </summary>
        public ControlStyleSet ControlHeadStyleSet
        {
            // Looked up by column name only for read-only cells, so it must be non-null when
            // IsEditGrid is false.
            get { return _ControlHeadStyleSet; }
            set { _ControlHeadStyleSet = value; }
        }

        /// <summary>
        /// 当前EMGrid是否支持编辑获得或设置
        /// </summary>
        public Boolean IsEditGrid
        {
            // Chooses between AddCellByAllowEdit and AddCellByNotAllowEdit for every data cell;
            // the backing field starts as true.
            get { return _IsEditGrid; }
            set { _IsEditGrid = value; }
        }

        /// <summary>
        /// 内容层表格获得或设置
        /// </summary>
        public HtmlTable ContentTable
        {
            // Assigning a new table here skips SetContentTabStyle, which the constructor runs only
            // on the table it creates.
            get { return _TableContentHtml; }
            set { _TableContentHtml = value; }
        }

        /// <summary>
        /// EMGrid各列宽度信息获得或设置
        /// </summary>
        public string[] WidthInfoList
        {
            // One width string per rendered cell, including the checkbox cell in multi-row mode.
            // Edit cells need a plain number with an optional "px" suffix, because AddInputControl
            // converts the width to an integer.
            get { return _widthInfoList; }
            set { _widthInfoList = value; }
        }

        /// <summary>
        /// EMGrid控件创建规则对象集合获得或设置
        /// </summary>
        public ControlCreateRuleSet RuleSet
        {
            // May be null; the lookups in AddInputControl and SetControlDisabledByRules are
            // skipped in that case.
            get { return _RuleSet; }
            set { _RuleSet = value; }
        }

        /// <summary>
        /// 当前EMGrid的内容行高度
        /// </summary>
        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; }
        }


        /// <summary>
        /// 单元格控件化事件集获得或设置
        /// </summary>
        public EMGridCellControlEventSet CellControlEventList
        {
            // Keyed by column name and read for every edit-mode control, so it must be non-null
            // when IsEditGrid is true.
            get { return _cellControlEventList; }
            set { _cellControlEventList = value; }
        }

        /// <summary>
        /// 表头列编号列表获得或设置
        /// </summary>
        public List<string> HeadColumnIdList
        {
            get { return _headColumnIdList; }
            set { _headColumnIdList = value; }
        }

        /// <summary>
        /// 用户拉动列头后保存的调整信息获得或设置
        /// </summary>
        public System.Xml.XmlDocument WidthInfoDom
        {
            get { return _widthInfoDom; }
            set { _widthInfoDom = value; }
        }

        /// <summary>
        /// 是否允许进行列的拉动操作获得或设置
        /// </summary>
        public bool ColumnResizeable
        {
            get { return columnResizeable; }
            set { columnResizeable = value; }
        }

        #region  Private Variable
        /// <summary>
        /// Used as a prefix for the client function names written into the row and checkbox
        /// attributes, for example "g1FnChangedRow(this)" when ID is "g1".
        /// </summary>
        private string _ID;

        /// <summary>
        /// 是否支持多行
        /// </summary>
        private Boolean _DrataFenSupportMultiRow = false;

        /// <summary>
        /// 当前DataGrid呈现的数据
        /// </summary>
        private DataSet _SourceData;

        /// <summary>
        /// 当前EMGrid的头控件样式集合
        /// </summary>
        private ControlStyleSet _ControlHeadStyleSet;

        /// <summary>
        /// 是否编辑
        /// </summary>
        private Boolean _IsEditGrid = true;

        /// <summary>
        /// EMGrid内容层的Html表格控件
        /// </summary>
        private HtmlTable _TableContentHtml;

        /// <summary>
        /// EMGrid的列宽度信息
        /// </summary>
        private string[] _widthInfoList;

        /// <summary>
        /// EMGrid控件创建规则对象集合
        /// </summary>
        private ControlCreateRuleSet _RuleSet;

        /// <summary>
        /// EMGrid内容层行高
        /// </summary>
        private int _RowHeight;

        /// <summary>
        /// 单元格控件化事件集
        /// </summary>
        private EMGridCellControlEventSet _cellControlEventList;

        /// <summary>
        /// 表头列编号列表
        /// </summary>
        private List<string> _headColumnIdList;

        /// <summary>
        /// 用于记录用户拉动列头后保存的调整信息
        /// </summary>
        private System.Xml.XmlDocument _widthInfoDom;

        /// <summary>
        /// 是否允许进行列的拉动操作
        /// </summary>
        private bool columnResizeable;

        /// <summary>
        /// Read only by SetContentTabStyle during construction, so changing IEType afterwards does
        /// not change the existing table's padding.
        /// </summary>
        private BrowserType _ietype;

        private System.Web.HttpBrowserCapabilities _browser;
        #endregion

        /// <summary>
        /// 构造初始化EMGrid内容层控制对象
        /// </summary>
        /// <param name="contentTabID">EMGrid的内容层表格编号</param>
        public DrataFenContentOperator(string contentTabID, bool colResizeable, bool SuppportMultiRow, BrowserType ietype, System.Web.HttpBrowserCapabilities browser)
        {
            _browser = browser;
            this.columnResizeable = colResizeable;
            // IEType must be assigned before SetContentTabStyle runs below, because the padding
            // choice switches on it.
            this.IEType = ietype;
            _DrataFenSupportMultiRow = SuppportMultiRow;
            // The table ID comes from the constructor argument and is separate from the ID
            // property used for client function names.
            ContentTable = new HtmlTable();
            ContentTable.ID = contentTabID;
            //设置表格的属性
            SetContentTabStyle( ContentTable );
        }

        /// <summary>
        /// 设置EMGrid内容层表格的样式
        /// </summary>
        /// <param name="TableContentHtml">EMGrid内容层表格</param>
        private void SetContentTabStyle( HtmlTable TableContentHtml )
        {
            // Only IE8 gets zero cell padding; every other BrowserType value, including the
            // default 0 (IE6), gets 4.
            switch ( IEType )
            {
                case BrowserType.IE8:
                    TableContentHtml.CellPadding = 0;
                   break;
                default:
                    TableContentHtml.CellPadding = 4;
                    break;
            }
            TableContentHtml.CellSpacing = 0;
            TableContentHtml.Border = 1;
            
            // With a fixed layout, column widths come from the widths set on the cells rather than
            // from their content; the two word-break rules let long unbroken text wrap inside
            // those fixed widths.
            ContentTable.Style.Add( "table-layout", "fixed" );
            ContentTable.Style.Add( "word-break", "break-all" );
            ContentTable.Style.Add( "word-wrap", "break-word" );
        }

        /// <summary>
        /// 得到浏览器类型
        /// </summary>
        public BrowserType IEType
        {
            get
            {
                return _ietype;
            }
            set
            {
                _ietype = value;
            }
        }

        public System.Web.HttpBrowserCapabilities Browser
        {
            get { return _browser; }
            set { _browser = value; }
        }

        public string ClientInstanceName
        {
            get { return _ClientInstanceName; }
            set { _ClientInstanceName = value; }
        }
        private string _ClientInstanceName;


        /// <summary>
        /// 根据EMGrid数据源的属性创建EMGrid体样式表格
        /// </summary>
        public void CreateTableContentHtml( bool IsAppendDbClickEvent , bool zebraCrossing)
        {
            ContentTable.Attributes[ "class" ] = "norightbottomborder";

            // Only the first table of SourceData is rendered, so SourceData must be non-null and
            // hold at least one table; an empty table yields a table with no rows.
            for ( int i = 0; i < SourceData.Tables[ 0 ].Rows.Count; i++ )
            {      
                //EMGrid数据源的每条数据行
                DataRow tr = SourceData.Tables[ 0 ].Rows[ i ];

                //EMGrid体表格行
                HtmlTableRow ContentTabRow = new HtmlTableRow();

                //支持多行则添加被选择单元格
                if ( DrataFenSupportMultiRow )
                {
                    // The selection checkbox cell is added before the data cells, which is why
                    // WidthInfoList is read one index ahead whenever DrataFenSupportMultiRow is
                    // true.
                    HtmlInputCheckBox CheckBox = new HtmlInputCheckBox();
                    CheckBox.Checked = false;

                    //创建并初始化单元格
                    HtmlTableCell TbCell = new HtmlTableCell();
                    TbCell.Align = "center";
                    TbCell.Style[ "width" ] = "40px";
                    TbCell.Attributes[ "EMFieldName" ] = "";
                    TbCell.Controls.Add( CheckBox );    //选择按钮

                    //添加行
                    ContentTabRow.Cells.Add( TbCell );
                }
                // The row's name attribute is its zero-based index, so the third data row gets
                // "2".
                ContentTabRow.Attributes.Add( "name" , i.ToString() );
                // A zero or negative RowHeight leaves the height unset, so the browser sizes the
                // row.
                if ( RowHeight > 0 )
                {
                    ContentTabRow.Style[ "height" ] = RowHeight + "px";
                }

                if ( zebraCrossing == true )
                {
                    // Indexing starts at 0, so the first row is classed "evenRow", the second
                    // "oddRow", and so on; without zebraCrossing no row class is set.
                    if ( i % 2 == 0 )
                    {
                        ContentTabRow.Attributes[ "class" ] = "evenRow";
                    }
                    else
                    {
                        ContentTabRow.Attributes[ "class" ] = "oddRow";
                    }
                }
              
                //添加EMGrid体内的单元格到行内
                AddRow( tr , ContentTabRow , i , ClientInstanceName ,IsAppendDbClickEvent );

                //添加该行到表格内
                ContentTable.Rows.Add( ContentTabRow );
            }
        }


        /// <summary>
        /// Every row gets a click handler named from ID. When IsAppendDbClick is true it also gets
        /// a double-click handler that passes the row index; for example, row 3 of grid "g1" gets
        /// "g1FndbClickRow(3,this)".
        /// </summary>
        private void AddRow( DataRow tr , HtmlTableRow ContentTabRow , int RowIndex , string ClientInstanceName ,bool IsAppendDbClick )
        {
            string clientSideMethodName = ID + "FnChangedRow";
            ContentTabRow.Attributes.Add( "onclick" , clientSideMethodName + "(this)" );

            if ( IsAppendDbClick )
            {
                ContentTabRow.Attributes.Add( "ondblclick" , this.ID + "FndbClickRow(" + RowIndex + ",this)" );
            }

            //添加EMGrid体内的单元格到行内
            for ( int j = 0; j < SourceData.Tables[ 0 ].Columns.Count; j++ )
            {
                HtmlTableCell InputTableCell = new HtmlTableCell();

                // The cell's name attribute is the data column index, which is not shifted by the
                // checkbox cell.
                InputTableCell.Attributes[ "name" ] = j.ToString();

                //支持编辑
                if ( IsEditGrid )
                {
                    AddCellByAllowEdit( ContentTabRow , tr , InputTableCell , j , RowIndex );
                }
                //不支持编辑
                else
                {
                    AddCellByNotAllowEdit( ContentTabRow , tr , InputTableCell , j , RowIndex );
                }
            }

            // Filler cells start after the data cells, plus one for the checkbox cell. Example: 5
            // data columns with multi-row on give idxA 6; a WidthInfoList of length 8 then adds
            // blank cells at indices 6 and 7, and a shorter list adds none.
            int idxA = SourceData.Tables[ 0 ].Columns.Count;
            if ( DrataFenSupportMultiRow )
            {
                idxA += 1;
            }
            for ( int j = idxA; j < WidthInfoList.Length; j++ )
            {
                HtmlTableCell InputTableCell = new HtmlTableCell();
                InputTableCell.Width = WidthInfoList[ j ];

                // The non-breaking space keeps the filler cell from rendering as an empty,
                // borderless cell.
                InputTableCell.InnerHtml = "&nbsp;";
                ContentTabRow.Cells.Add( InputTableCell );
                InputTableCell.Attributes[ "class" ] = "EMGridContentRowCellCss";
            }
        }

        /// <summary>
        /// Renders a read-only cell. A column without an entry in ControlHeadStyleSet uses the
        /// type-based defaults.
        /// </summary>
        private void AddCellByNotAllowEdit( HtmlTableRow ContentTabRow , DataRow tr , HtmlTableCell cell , int idxCol , int RowIndex )
        {
            // The column's style entry, or null when the column name has no entry; a null here
            // means the number formatting and the align and class overrides below are not applied.
            ControlStyle cs = ControlHeadStyleSet.ContainsKey( SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ) ? ControlHeadStyleSet[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ] : null;

            if ( DrataFenSupportMultiRow )
            {
                // Skips the checkbox cell's width at position 0 of WidthInfoList.
                cell.Width = WidthInfoList[ idxCol + 1 ];
            }
            else
            {
                cell.Width = WidthInfoList[ idxCol ];
            }

            // Only the exact string "0px" hides the cell; a width written as "0" stays visible.
            if ( cell.Width == "0px" )
            {
                cell.Style.Add( "display" , "none" );
            }

            // DBNull and values whose text is empty both take this branch; boolean columns still
            // get a state class and a hidden input, while any other type renders an empty cell.
            if ( tr[ idxCol ] == DBNull.Value || string.IsNullOrEmpty( tr[ idxCol ].ToString() ) )
            {
                switch ( SourceData.Tables[ 0 ].Columns[ idxCol ].DataType.ToString() )
                {
                    //是boolean类型，但为null 
                    case "System.Boolean":

                        if ( tr[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ] == DBNull.Value )
                        {
                            // A null boolean is shown through the "nullcheck" class, and the
                            // hidden input carries an empty value alongside it.
                            cell.Attributes[ "class" ] = "nullcheck";
                            HtmlInputHidden hidden_null = new HtmlInputHidden();
                            hidden_null.Value = "";
                            cell.Controls.Add( hidden_null );
                        }
                        else
                        {
                            // Boolean.ToString gives "True" or "False", so lowercasing makes these
                            // cases match; the class and the hidden value record the state.
                            switch ( tr[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ].ToString().ToLower() )
                            {
                                case "true":
                                    cell.Attributes[ "class" ] = "checked";
                                    HtmlInputHidden hidden_true = new HtmlInputHidden();
                                    hidden_true.Value = "true";
                                    cell.Controls.Add( hidden_true );
                                    break;

                                case "false":
                                    cell.Attributes[ "class" ] = "unchecked";
                                    HtmlInputHidden hidden_false = new HtmlInputHidden();
                                    hidden_false.Value = "false";
                                    cell.Controls.Add( hidden_false );
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    default:
                        cell.InnerHtml = "";
                        cell.Attributes[ "class" ] = "EMGridContentRowCellCss";
                        break;
                }
            }
            else
            {
                switch ( SourceData.Tables[ 0 ].Columns[ idxCol ].DataType.ToString() )
                {
                    //为boolean类型,且不为空
                    case "System.Boolean":

                        if ( tr[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ] == DBNull.Value )
                        {
                            cell.Attributes[ "class" ] = "nullcheck";
                            HtmlInputHidden hidden_null = new HtmlInputHidden();
                            hidden_null.Value = "";
                            cell.Controls.Add( hidden_null );
                        }
                        else
                        {
                            switch ( tr[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ].ToString().ToLower() )
                            {
                                case "true":
                                    cell.Attributes[ "class" ] = "checked";
                                    HtmlInputHidden hidden_true = new HtmlInputHidden();
                                    hidden_true.Value = "true";
                                    cell.Controls.Add( hidden_true );
                                    break;

                                case "false":
                                    cell.Attributes[ "class" ] = "unchecked";
                                    HtmlInputHidden hidden_false = new HtmlInputHidden();
                                    hidden_false.Value = "false";
                                    cell.Controls.Add( hidden_false );
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;

                    //数字类型 靠右显示
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Single":
                    case "System.Decimal":
                        // Numbers are right-aligned. FormatNum is applied only when the column has
                        // a style entry with NumFormat set; otherwise the raw ToString text is
                        // shown.
                        cell.InnerText = cs != null && cs.NumFormat ? FormatNum( tr[ idxCol ].ToString() ) : tr[ idxCol ].ToString();
                        cell.Align = "right";
                        cell.Attributes[ "class" ] = "EMGridContentRowCellCss";
                        break;

                    //时间类型 时分秒均为0时只显示日期部分
                    case "System.DateTime":
                        // The value's text is parsed again with DateTime.Parse. When hour, minute
                        // and second are all zero, only the short date is shown; otherwise the
                        // original text is kept. Milliseconds are not checked here.
                        cell.Align = "center";
                        cell.Attributes[ "class" ] = "EMGridContentRowCellCss";
                        if ( !string.IsNullOrEmpty( tr[ idxCol ].ToString() ) )
                        {
                            DateTime dt = DateTime.Parse( tr[ idxCol ].ToString() );
                            if ( dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0 )
                            {
                                cell.InnerHtml = dt.ToShortDateString();
                            }
                            else
                            {
                                cell.InnerText = tr[ idxCol ].ToString();
                            }
                        }
                        else
                        {
                            cell.InnerText = "";
                        }
                        break;

                    default:
                        // Any other type is shown as plain text, with overflow hidden so that long
                        // values are clipped to the fixed column width.
                        cell.InnerText = tr[ idxCol ].ToString();
                        cell.Attributes[ "class" ] = "EMGridContentRowCellCss";
                        cell.Style[ "overflow" ] = "hidden";
                        break;
                }
            }
            // These overrides run after the type-based choices, so they win. For example, a
            // numeric column with CellAlign "center" ends up centered, and a CssClass replaces the
            // "checked" or "EMGridContentRowCellCss" class set above.
            if ( cs != null && !string.IsNullOrEmpty( cs.CellAlign ) )
            {
                cell.Align = cs.CellAlign;
            }


            if ( cs != null && !string.IsNullOrEmpty( cs.CssClass ) )
            {
                cell.Attributes[ "class" ] = cs.CssClass;
            }

            //将该单元格添加到行
            ContentTabRow.Cells.Add( cell );
        }

        /// <summary>
        /// 格式化显示数字（小数点后四位，添加千分号）
        /// </summary>
        /// <param name="number">数字</param>
        /// <returns>返回处理后的数字</returns>
        public string FormatNum( string number )
        {
            // Only the exact text "0" skips parsing; "0.00" is parsed and becomes "0.0000". Text
            // that Decimal.Parse cannot read throws a FormatException.
            if ( number.Equals( "0" ) )
            {
                return "0";
            }
            else
            {
                // The pattern groups thousands, keeps at least one integer digit and shows four to
                // sixteen decimals, so 1234.5 becomes "1,234.5000" under a culture that uses comma
                // grouping and a point decimal separator. The parsing and separators follow the
                // current culture.
                return Decimal.Parse( number ).ToString( "###,##0.0000############" );
            }
        }

        /// <summary>
        /// 获取时间的缩写部分：时间部分为0时只返回日期
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns>返回缩写部分值如：2010-08-09</returns>
        private string GetShortDt( string dt )
        {
            DateTime tmpdt = DateTime.Parse( dt );
            if ( tmpdt.Hour == 0 && tmpdt.Minute == 0 && tmpdt.Second == 0 && tmpdt.Millisecond == 0 )
            {
                return tmpdt.ToShortDateString();
            }
            return tmpdt.ToString();
        }

        /// <summary>
        /// 添加支持编辑的单元格
        /// </summary>
        /// <param name="InputTableCell">EMGrid体表格单元格</param>
        private void AddCellByAllowEdit( HtmlTableRow ContentTabRow , DataRow tr , HtmlTableCell InputTableCell , int idxCol , int RowIndex )
        {
            // The index is shifted only to read the width past the checkbox cell, then restored
            // below so that the data column and the client call use the unshifted index. Example:
            // data column 0 in multi-row mode reads WidthInfoList[1].
            if ( DrataFenSupportMultiRow )
            {
                idxCol++;
            }
            InputTableCell.Width = WidthInfoList[ idxCol ];
            if ( InputTableCell.Width == "0px" )
            {
                InputTableCell.Style.Add( "display" , "none" );
            }
            if ( DrataFenSupportMultiRow )
            {
                idxCol--;
            }

            string fieldName = SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName;

            switch ( SourceData.Tables[ 0 ].Columns[ idxCol ].DataType.ToString() )
            {
                //布尔类型
                case "System.Boolean":
                    // The checkbox's onclick passes the row index and the unshifted column index,
                    // for example "g1CellClick(2,0,this)".
                    InputTableCell.Align = "center";

                    HtmlInputCheckBox CB = new HtmlInputCheckBox();
                    CB.Attributes[ "onclick" ] = ID + "CellClick(" + RowIndex + "," + idxCol + ",this)";
                    // AddCheckBox can replace this onclick if the column's event list holds an
                    // onclick entry, because that list is applied afterwards.
                    AddCheckBox( InputTableCell , tr , CB , idxCol );

                    break;
                default:
                    //处理复杂类型的控件创建工作
                    AddInputControl( tr , idxCol , InputTableCell , fieldName , RowIndex );
                    break;
            }

            // Set after either branch, so every edit cell carries this class.
            InputTableCell.Attributes[ "class" ] = "EMGridContentRowCellCss";

            //添加单元格
            ContentTabRow.Cells.Add( InputTableCell );
        }

        /// <summary>
        /// 添加复选框
        /// </summary>
        private void AddCheckBox( HtmlTableCell tc , DataRow tr , HtmlInputCheckBox CB , int idxCol )
        {
            // DBNull and other text match neither case, so the new checkbox stays unchecked.
            switch ( tr[ SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName ].ToString().ToLower() )
            {
                case "true":
                    CB.Checked = true;
                    break;
                case "false":
                    CB.Checked = false;
                    break;
                default:
                    break;
            }

            //添加控件的禁用
            SetControlDisabledByRules( idxCol , CB );

            //添加控件的绑定事件
            //获得当前单元格的绑定事件列表
            string colFieldName = SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName;
            // A column without an entry gets no event attributes. Each attribute name is the event
            // enum's member name, so a later entry of the same type replaces an earlier one.
            List<EMGridCellControlEvent> cellControlEvent = CellControlEventList.ContainsKey( colFieldName ) ? CellControlEventList[ colFieldName ] : null;

            if ( cellControlEvent != null )
            {
                foreach ( EMGridCellControlEvent evt in cellControlEvent )
                {
                    CB.Attributes[ evt.CellEventType.ToString() ] = evt.CellEventName;
                }
            }

            tc.Controls.Add( CB );
        }

        /// <summary>
        /// 创建规则中定义的类型控件
        /// </summary>
        private void AddInputControl( DataRow tr , int idx , HtmlTableCell InputTableCell , string fieldName , int RowIndex )
        {
            // The cell width must be a number with an optional "px" suffix: "120px" gives 120,
            // while a value such as "50%" makes Convert.ToInt32 throw. The number is used only for
            // the drop-down width.
            int width = Convert.ToInt32( InputTableCell.Width.Replace( "px" , "" ) );

            //是Select控件
            bool isDropDown = false;

            //创建input输入框
            bool isInputControl = true;

            //指定控件显示规则信息
            ControlCreateRule ctl = null;

            // A drop-down is made only when the column has a rule, that rule's SelControl holds
            // the same field name, and its value is ControlType.Select. Any other value, such as
            // ComboxForText, falls through to the text or input path.
            if ( RuleSet != null )
            {
                if ( RuleSet.ContainsKey( fieldName ) )
                {
                    ctl = RuleSet[ fieldName ];

                    if ( ctl != null )
                    {
                        if ( ctl.SelControl.ContainsKey( fieldName ) )
                        {
                            if ( ctl.SelControl[ fieldName ] == ControlType.Select )
                            {
                                isDropDown = true;
                            }
                        }

                        // This is read even for drop-down columns, but the drop-down branch is
                        // checked first and so takes precedence.
                        isInputControl = ctl.IsCreateInputControl;
                    }
                }
            }

            //是Select控件
            if ( isDropDown )
            {
                //控件信息列表
                List<ListItem> ctrlInfoList = ctl.CtrlInfo[ fieldName ];

                // When the item list is null, the cell is left with no control and no text.
                if ( ctrlInfoList != null )
                {
                    AddSelControl( tr , idx , InputTableCell , width , ctrlInfoList , RowIndex , fieldName );
                }
            }
            //是EMGrid中created规则定义的desc类型元素
            else if ( isInputControl == false )
            {
                // Text-only cells get no readonly handling and no event attributes.
                InputTableCell.InnerText = tr[ idx ].ToString();
            }
            //创建input输入框
            else
            {
                //添加input控件
                HtmlInputText TB = new HtmlInputText();

                // DBNull gives an empty value. The full-width, borderless box fills the cell; the
                // readonly rule and the column's events are applied after it.
                TB.Value = tr[ idx ].ToString();			//值
                TB.Style.Add( "width" , "100%" );
                TB.Style.Add( "border" , "0" );
               
                //添加控件的禁用
                SetControlDisabledByRules( idx , TB );

                //添加控件的web事件的绑定
                //获得当前单元格的web事件绑定
                string colFieldName = SourceData.Tables[ 0 ].Columns[ idx ].ColumnName;
                List<EMGridCellControlEvent> cellControlEvent = CellControlEventList.ContainsKey( colFieldName ) ? CellControlEventList[ colFieldName ] : null;

                if ( cellControlEvent != null )
                {
                    foreach ( EMGridCellControlEvent evt in cellControlEvent )
                    {
                        TB.Attributes[ evt.CellEventType.ToString() ] = evt.CellEventName;
                    }
                }
                InputTableCell.Controls.Add( TB );
            }
        }

        /// <summary>
        /// Builds a drop-down from the rule's items. The items are copied in order, so Items[i] is
        /// the item just added, and each item whose Value equals the cell's text is marked
        /// selected; if none matches, none is marked.
        /// </summary>
        private void AddSelControl( DataRow tr , int idx , HtmlTableCell InputTableCell , int width , List<ListItem> ctrlInfoList , int RowIndex , string fieldName )
        {
            HtmlSelect sel = new HtmlSelect();

            for ( int i = 0; i < ctrlInfoList.Count; i++ )
            {
                sel.Items.Add( new ListItem( ctrlInfoList[ i ].Text , ctrlInfoList[ i ].Value ) );                        //处理为针对每个列表框创建两个字段

                if ( ctrlInfoList[ i ].Value == tr[ idx ].ToString() )
                {
                    sel.Items[ i ].Selected = true;
                }
            }

            // The select is made 2px narrower than the cell, so a 120px cell gives "118px".
            sel.Style.Add( "width" , ( width - 2 ) + "px" );

            //添加控件的web事件的绑定
            //获得当前单元格的web事件的绑定
            string colFieldName = SourceData.Tables[ 0 ].Columns[ idx ].ColumnName;
            List<EMGridCellControlEvent> cellControlEvent = CellControlEventList.ContainsKey( colFieldName ) ? CellControlEventList[ colFieldName ] : null;

            if ( cellControlEvent != null )
            {
                foreach ( EMGridCellControlEvent evt in cellControlEvent )
                {
                    sel.Attributes[ evt.CellEventType.ToString() ] = evt.CellEventName;
                }
            }
            InputTableCell.Controls.Add( sel );
        }

        /// <summary>
        /// 根据规则设置控件禁用状态
        /// </summary>
        /// <param name="idxCol">列索引号</param>
        /// <param name="itc">需要设置的控件</param>
        private void SetControlDisabledByRules( int idxCol , HtmlControl itc )
        {
            // Only a column with a rule whose IsReadOnly is true is changed. The attribute is
            // written as "True" from bool.ToString, and the white background keeps the control
            // looking like an editable one.
            string colFieldName = SourceData.Tables[ 0 ].Columns[ idxCol ].ColumnName;
            if ( RuleSet != null )
            {
                bool isControlSetReadOnly = ContainsRuleKey( colFieldName ) ? RuleSet[ colFieldName ].IsReadOnly : false;
                if ( isControlSetReadOnly )
                {
                    itc.Attributes[ "readonly" ] = isControlSetReadOnly.ToString();
                    //设置控件背景色为白色
                    itc.Style[ HtmlTextWriterStyle.BackgroundColor ] = "white";
                }
            }
        }

        /// <summary>
        /// 判断规则集合中是否有相同的键
        /// </summary>
        /// <param name="Key">需要判断是否存在的键</param>
        /// <returns>返回true存在，false不存在</returns>
        public bool ContainsRuleKey( string Key )
        {
            // Compares every key with == and returns true if any equals Key; RuleSet must be
            // non-null when this is called.
            Boolean ret = false;
            foreach ( string key in RuleSet.Keys )
            {
                if ( key == Key )
                {
                    ret = true;
                }
            }
            return ret;
        }

    }
}
