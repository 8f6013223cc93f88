/*
 * Builds a scrollable, column-resizable HTML grid on the server from the first table of a DataSet,
 * and produces the jQuery-based client script that drives it. A caller sets ID, SourceData and the
 * layout and rule properties, then calls Create. Create fills FatherDiv with an optional hidden
 * resize marker, a head div holding the table made by EMGridHeadOperator, a content div holding
 * the table made by DrataFenContentOperator, and a bottom div that supplies the horizontal
 * scrollbar. GetEMGridJs and RegScrollJs emit script whose element IDs and function names all
 * derive from ID, so they work only against markup that Create built with the same ID.
 * ControlHeadStyleSet, ColumnEventSet, RuleSet and CellControlEventList are handed to the head and
 * content builders, and the SourceData and WidthInfo setters both rewrite ControlHeadStyleSet, so
 * SourceData must be assigned before WidthInfo and before any per-column styles.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using MelsaNia;
using MelsaNia.EMGrid;
using MelsaNia.DrataFen.Rule;
using MelsaNia.EMGrid.Rule;
using System.Web;

namespace MilaVan
{
    public class EMGrid
    {  
            #region fields
       
            private int ColumnIndex = 0;
            //注册客户端绑定函数的ClientSctipt
            private System.Web.UI.ClientScriptManager clientScript;
            /// <summary>
            /// Root container that Create fills; it is created in the constructor because the ID
            /// setter writes its ID as ID + "_FatherDiv".
            /// </summary>
            private HtmlGenericControl _FatherDiv;

            /// <summary>
            /// When true, Create adds the resize marker div and the drag handlers on the head and
            /// content divs, and GetEMGridJs emits the drag scripts, including the multi-row select
            /// function, which is emitted only along that path.
            /// </summary>
            private bool _columnResizeable = true;
            private bool _zebraCrossing = false;
            /// <summary>
            /// Context-menu switch and handler statement; when the handler string is null or empty,
            /// the generated script calls a page function named EMGrid + ID + ContextMenu instead.
            /// </summary>
            private bool _EMGridContxtMenu = false;
            private string _EMGridContxtMenuEvent = "";
            /// <summary>
            /// Multi-row selection flag, forwarded to the head and content builders and to several
            /// script helpers; it also adds the EMGrid + ID + findCkeck function when column
            /// resizing is on.
            /// </summary>
            private bool _EMGridSupportMultiRow = false;

            private string _ID;
            private DataSet _SourceData;
            /// <summary>
            /// Visible width in pixels of the head, content and bottom divs; the tables inside may
            /// be wider and then scroll horizontally.
            /// </summary>
            private int _Width = 300;
            /// <summary>
            /// Head row height in pixels; CreateEMHead raises any value of 20 or less to 20px.
            /// </summary>
            private int _HeadRowHeight;
            private int _RowHeight;
            /// <summary>
            /// Chooses between the editable and read-only variants of the data and cell-value
            /// scripts, and is passed to the content builder.
            /// </summary>
            private bool _IsEditGrid = true;
            private int _ContentHeight;
            private ControlStyleSet _ControlHeadStyleSet;
            /// <summary>
            /// Per-field edit control rules, filled by AddControlRuleSet and read by the content
            /// builder and by the column JSON script.
            /// </summary>
            private ControlCreateRuleSet _RuleSet;
            /// <summary>
            /// GetEMGridJs returns an empty string when this is null or empty; otherwise it names
            /// the global JavaScript object that the script creates.
            /// </summary>
            private string _ClientInstanceName;
            /// <summary>
            /// Key field name handed to the focus-row, global-info and row-key scripts.
            /// </summary>
            private string _KeyFieldName;
            /// <summary>
            /// Read only when the hidden page-count input is appended after the content table
            /// markup.
            /// </summary>
            private int _PageCount = 1; // 表格默认的页数为1
            /// <summary>
            /// Passed to CreateTableContentHtml together with ZebraCrossing when the content table
            /// is built.
            /// </summary>
            private bool _IsAppendDbClick;
            private bool _isSupportSort;
            /// <summary>
            /// Raw width XML as assigned; _widthInfoDom holds its parsed form, and that parsed form
            /// is what the builders and width lookups read.
            /// </summary>
            private string _widthInfo;
            private XmlDocument _widthInfoDom;
            /// <summary>
            /// Per-field lists of cell control events, appended by AddCellControlEvent and handed
            /// to the content builder.
            /// </summary>
            private EMGridCellControlEventSet _cellControlEventList;
            /// <summary>
            /// Head cell IDs taken from the head builder during Create and given to the content
            /// builder, so that data cells match head cells.
            /// </summary>
            private List<string> _headColumnIdList;

            /// <summary>
            /// Keyed by column name; the SourceData setter stores a fresh entry for every column.
            /// </summary>
            private ControlColumnEventOpSet columnEventSet; // 表头的鼠标事件

            #endregion
            #region property


            /// <summary>
            /// Page script manager, used only by RegScrollJs; reading it before it is assigned
            /// throws a plain Exception rather than returning null.
            /// </summary>
            public ClientScriptManager ClientScript
            {
                get
                {
                    if (clientScript == null)
                    {
                        throw new System.Exception("ClientScript 不能为空!");
                    }
                    return clientScript;
                }
                set
                {
                    clientScript = value;
                }
            }
            /// <summary>
            /// Outer div that Create fills with the grid markup; it exists from construction on,
            /// unless a caller assigns null here.
            /// </summary>
            public HtmlGenericControl FatherDiv
            {
                get
                {
                    return _FatherDiv;
                }
                set
                {
                    _FatherDiv = value;
                }
            }
            /// <summary>
            /// 是否能调整宽度
            /// </summary>
            public bool ColumnResizeable
            {
                get
                {
                    return _columnResizeable;
                }
                set
                {
                    _columnResizeable = value;
                }
            }
            /// <summary>
            /// Alternating-row styling flag, passed to the content builder and to the add-row and
            /// delete-row scripts.
            /// </summary>
            public bool ZebraCrossing
            {
                get
                {
                    return _zebraCrossing;
                }
                set
                {
                    _zebraCrossing = value;
                }
            }
            public bool EMGridContxtMenu
            {
                get
                {
                    return _EMGridContxtMenu;
                }
                set
                {
                    _EMGridContxtMenu = value;
                }
            }
            /// <summary>
            /// JavaScript statement run on right-click over the content div; it is pasted into the
            /// handler followed by a semicolon, with the jQuery event object in scope as e.
            /// </summary>
            public string EMGridContxtMenuEvent
            {
                get
                {
                    return _EMGridContxtMenuEvent;
                }
                set
                {
                    _EMGridContxtMenuEvent = value;
                }
            }
            public bool EMGridSupportMultiRow
            {
                get
                {
                    return _EMGridSupportMultiRow;
                }
                set
                {
                    _EMGridSupportMultiRow = value;
                }
            }
            /// <summary>
            /// Grid的名字
            /// </summary>
            public string ID
            {
                get
                {
                    return _ID;
                }
                set
                {
                    // Besides storing the ID, this names the root div. ID is the prefix of every
                    // element ID and script name: for example, ID "g1" yields g1_HeadDiv,
                    // g1HeadTab and g1_ContentDiv, and globals such as EMGridg1startX.
                    _ID = value;
                    this._FatherDiv.ID = value + "_FatherDiv";
                }
            }
            /// <summary>
            /// 需要输出的数据集
            /// </summary>
            public DataSet SourceData
            {
                get
                {
                    return _SourceData;
                }
                set
                {
                    // 给数据源赋值
                    _SourceData = value;

                    // Null only clears the field. Otherwise Tables[0] must exist, and each of its
                    // columns gets a new ControlStyle with Width -1 and a new
                    // ControlColumnEventOp, replacing any entry already stored under that column
                    // name. A style added earlier for column Name is therefore lost once a DataSet
                    // containing Name is assigned.
                    if (SourceData != null)
                    {
                        foreach (DataColumn Col in SourceData.Tables[0].Columns)
                        {
                            ControlStyle CtrlStyle = new ControlStyle();
                            CtrlStyle.Width = -1;
                            if (!ControlHeadStyleSet.ContainsKey(Col.ColumnName))
                            {
                                ControlHeadStyleSet.Add(Col.ColumnName, CtrlStyle);
                            }
                            else
                            {
                                ControlHeadStyleSet[Col.ColumnName] = CtrlStyle;
                            }

                            // 让表格产生列事件
                            ControlColumnEventOp CCEO = new ControlColumnEventOp();
                            if (!columnEventSet.ContainsKey(Col.ColumnName))
                            {
                                columnEventSet.Add(Col.ColumnName, CCEO);
                            }
                            else
                            {
                                columnEventSet[Col.ColumnName] = CCEO;
                            }
                        }
                    }
                }
            }
            public int Width
            {
                get
                {
                    return _Width;
                }
                set
                {
                    _Width = value;
                }
            }
            /// <summary>
            /// 表头行的高度
            /// </summary>
            public int HeadRowHeight
            {
                get
                {
                    return _HeadRowHeight;
                }
                set
                {
                    _HeadRowHeight = value;
                }
            }
            public int RowHeight
            {
                get
                {
                    return _RowHeight;
                }
                set
                {
                    _RowHeight = value;
                }
            }
            /// <summary>
            /// 当前Grid是否可编辑，缺省为true
            /// </summary>
            public bool IsEditGrid
            {
                get
                {
                    return _IsEditGrid;
                }
                set
                {
                    _IsEditGrid = value;
                }
            }
            /// <summary>
            /// 内容表格的高度
            /// </summary>
            public int ContentHeight
            {
                get
                {
                    return _ContentHeight;
                }
                set
                {
                    _ContentHeight = value;
                }
            }
            /// <summary>
            /// 表头字段控制， Key是字段名，
            /// </summary>
            public ControlStyleSet ControlHeadStyleSet
            {
                get
                {
                    return _ControlHeadStyleSet;
                }
                set
                {
                    // The constructor's assignment stores the set itself. Every later assignment
                    // merges the given keys into that same set, overwriting matches and never
                    // removing keys, so the builders keep seeing one instance.
                    if (_ControlHeadStyleSet == null)
                    {
                        _ControlHeadStyleSet = value;
                    }
                    else
                    {
                        foreach (String key in value.Keys)
                        {
                            _ControlHeadStyleSet[key] = value[key];
                        }
                    }
                }
            }
            /// <summary>
            /// 编辑控件创建规则集
            /// </summary>
            public ControlCreateRuleSet RuleSet
            {
                get
                {
                    return _RuleSet;
                }
                set
                {
                    _RuleSet = value;
                }
            }
            /// <summary>
            /// 表格的客户端实例名称
            /// </summary>
            public string ClientInstanceName
            {
                get
                {
                    return _ClientInstanceName;
                }
                set
                {
                    _ClientInstanceName = value;
                }
            }
            public string KeyFieldName
            {
                get
                {
                    return _KeyFieldName;
                }
                set
                {
                    _KeyFieldName = value;
                }
            }
            public int PageCount
            {
                get
                {
                    return _PageCount;
                }
                set
                {
                    _PageCount = value;
                }
            }
            public bool IsAppendDbClick
            {
                get
                {
                    return _IsAppendDbClick;
                }
                set
                {
                    _IsAppendDbClick = value;
                }
            }
            /// <summary>
            /// 当前的Grid是否支持排序
            /// </summary>
            public bool IsSupportSort
            {
                get
                {
                    return _isSupportSort;
                }
                set
                {
                    _isSupportSort = value;
                }
            }
            /// <summary>
            /// 表格的宽度信息，一个Xml字符串
            /// </summary>
            public string WidthInfo
            {
                get
                {
                    return _widthInfo;
                }
                set
                {

                    // A non-empty value is parsed at once, so malformed XML throws here.
                    // SetWidthByXmlDom then applies the widths; it reads SourceData.Tables[0]
                    // whenever the XML lists a field, so SourceData must be assigned first.
                    _widthInfo = value;
                    // 给WidthDom赋值
                    if (!String.IsNullOrEmpty(WidthInfo))
                    {
                        WidthInfoDom = new XmlDocument();
                        WidthInfoDom.LoadXml(WidthInfo);
                    }
                    SetWidthByXmlDom();
                }
            }
            /// <summary>
            /// Parsed width XML, read by the head and content builders and by the width lookups in
            /// SetHeadWidthByXmlDom, SetDataContentTabWidthByXmlDom and RecordColWidthToSourceDS.
            /// </summary>
            public XmlDocument WidthInfoDom
            {
                get
                {
                    return _widthInfoDom;
                }
                set
                {
                    _widthInfoDom = value;
                }
            }
            public EMGridCellControlEventSet CellControlEventList
            {
                get
                {
                    return _cellControlEventList;
                }
                set
                {
                    _cellControlEventList = value;
                }
            }
            public List<string> HeadColumnIdList
            {
                get
                {
                    return _headColumnIdList;
                }
                set
                {
                    _headColumnIdList = value;
                }
            }
            public ControlColumnEventOpSet ColumnEventSet
            {
                get
                {
                    return columnEventSet;
                }
                set
                {
                    // The constructor fills the field directly, so every assignment through this
                    // property merges the given keys into the existing set rather than replacing
                    // it.
                    if (columnEventSet == null)
                    {
                        columnEventSet = value;
                    }
                    else
                    {
                        foreach (String key in value.Keys)
                        {
                            columnEventSet[key] = value[key];
                        }
                    }
                }
            }

            #endregion
            /// <summary>
            /// Browser kind used to vary the generated script and markup; it stays at the enum
            /// default unless IEType is set or Browser reports IE 8.0.
            /// </summary>
            private BrowserType _ietype;
            private System.Web.HttpBrowserCapabilities _browser;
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
                get
                {
                    return _browser;
                }
                set
                {
                    
                    // Only an IE browser whose Version string is exactly "8.0" sets IE8; any other
                    // browser leaves IEType as it was rather than resetting it.
                    if (value != null && value.IsBrowser("IE") == true)
                    {
                        if (value.Version == "8.0")
                        {
                            _ietype = BrowserType.IE8;
                        }
                    }
                    _browser = value;
                }
            }
        /// <summary>
        /// Creates the root div and the empty shared collections before any property is set, so the
        /// ID setter has a div to name and the style and event setters take their merge path.
        /// </summary>
        public EMGrid()
        {
            _FatherDiv = new HtmlGenericControl(); //这个表的所有者也应该是当前的控件 
            RuleSet = new ControlCreateRuleSet();
            // _ControlHeadStyleSet is still null here, so the setter stores this instance instead
            // of merging into it.
            ControlHeadStyleSet = new ControlStyleSet();
            columnEventSet = new ControlColumnEventOpSet();
            _cellControlEventList = new EMGridCellControlEventSet();
            _headColumnIdList = new List<string>();
            // 表格的宽度信息，一个Xml字符串
            if (!String.IsNullOrEmpty(WidthInfo))
            {
                SetWidthByXmlDom();
             }
        }
        /// <summary>
        /// Applies the parsed width XML to ControlHeadStyleSet. It reparses WidthInfo and reads the
        /// FieldName, width and isVisible elements by position, so the i-th FieldName, the i-th
        /// width and the i-th child of the root must all describe the same column.
        /// </summary>
        private void SetWidthByXmlDom()
        {
            // Returns when no width XML has been parsed yet.
            if (WidthInfoDom == null)
                return;
            WidthInfoDom = new XmlDocument();
            WidthInfoDom.LoadXml(WidthInfo);
            XmlNodeList fieldNameList = WidthInfoDom.GetElementsByTagName("FieldName");
            XmlNodeList widthList = WidthInfoDom.GetElementsByTagName("width");
            XmlNodeList visibleList = WidthInfoDom.GetElementsByTagName("isVisible");
            for (int i = 0; i < fieldNameList.Count; i++)
            {
                // 格式：<colEMGridVentas2007><FieldName>EMGridVentas2007</FieldName><width>0px</width></colEMGridVentas2007>
                string name = fieldNameList[i].InnerXml;
                // 把宽度字符串变成整型 如： "200px" ---> 200
                int width = int.Parse(widthList[i].InnerXml.Replace("px", ""));
                // 列是否可视
                bool isVisible = ((XmlElement)WidthInfoDom.DocumentElement.ChildNodes[i]).GetElementsByTagName("isVisible").Count > 0 ? bool.Parse(((XmlElement)WidthInfoDom.DocumentElement.ChildNodes[i]).GetElementsByTagName("isVisible")[0].InnerXml) : true;
                // int.Parse above throws FormatException on values such as "auto" or "12.5px". A
                // missing isVisible element counts as visible, and a width string of exactly "0px"
                // hides the column whatever isVisible says:
                // <width>0px</width><isVisible>true</isVisible> gives Width 0 and Visible false.
                ControlStyle style = new ControlStyle();
                style.Width = width;
                style.Visible = widthList[i].InnerXml.Equals("0px") ? false : isVisible;

                // Fields not present in the first source table are ignored. New fields get the
                // fresh style; existing entries keep their other settings and have only Width and
                // Visible overwritten.
                if(this.SourceData.Tables[0].Columns.Contains(name))
                {
                    if (!this.ControlHeadStyleSet.ContainsKey(name))
                    {
                        this.ControlHeadStyleSet.Add(name, style);
                    }
                    else
                    {
                        this.ControlHeadStyleSet[name].Width = width;
                        this.ControlHeadStyleSet[name].Visible = widthList[i].InnerXml.Equals("0px") ? false : isVisible;
                    }
                }
            }
        }


        // 为事件列表中增加一个事件
        public void AddCellControlEvent(string fieldName, DrataFenEventType eventType, string eventFunName)
        {
            // Events accumulate per field name in call order, and a duplicate is appended again.
            // The list reaches the content builder only through Create, so events must be added
            // before Create runs.
            EMGridCellControlEvent CellControlEvent = new EMGridCellControlEvent(eventType, eventFunName);
            List<EMGridCellControlEvent> events;
            if (!this.CellControlEventList.ContainsKey(fieldName))
            {
                events = new List<EMGridCellControlEvent>();
                events.Add(CellControlEvent);
                this.CellControlEventList.Add(fieldName, events);
            }
            else
            {
                events = this.CellControlEventList[fieldName];
                events.Add(CellControlEvent);
                this.CellControlEventList[fieldName] = events;
            }
        }

        /// <summary>
        /// 注册表格的右键菜单事件
        /// </summary>
        /// <param name="ContextEvent"></param>
        /// <returns></returns>
        private string GetClientRegisterOnContextMenuScriptJs(string ContextEvent)
        {
            string funcBodyName;
            StringBuilder sb;

            // In both branches the handler is bound on document ready to ID_ContentDiv only, and
            // it returns false to suppress the browser menu. With no handler given, it calls a
            // page-supplied function: ID "g1" gives EMGridg1ContextMenu().
            if (ContextEvent == "" || ContextEvent == null)
            {
                funcBodyName = "EMGrid" + this.ID;
                sb = new StringBuilder();
                sb.Append("$(document).ready(function() {");
                sb.Append("$(\"#" + this.ID + "_ContentDiv\").bind(\"contextmenu\",function(){");
                sb.Append(funcBodyName + "ContextMenu();");
                sb.Append("return false;");
                sb.Append("});");
                sb.Append("});");
                return sb.ToString();
            }
            else
            {
                sb = new StringBuilder();
                sb.Append("$(document).ready(function() {");
                // Here the handler takes the event parameter e, so the supplied statement can use
                // it.
                sb.Append("$(\"#" + this.ID + "_ContentDiv\").bind(\"contextmenu\",function(e){");
                sb.Append(ContextEvent + ";");
                sb.Append("return false;");
                sb.Append("});");
                sb.Append("});");
                return sb.ToString();
            }
        }
        /// <summary>
        /// 这个方法仍然发送到客户端
        /// </summary>
        /// <returns></returns>
        private string GetClientRegisterResizeColumnScriptJs()
        {
            // Concatenates the drag-resize script in order: the per-grid globals first, then the
            // mouse-down function, the document mouseup binding, and the move and release
            // functions, which all share those globals.
            StringBuilder sb = new StringBuilder();
            sb.Append(GetResizeColumnGlobalJs());
            sb.Append(GetResizeColumnMouseDown());
            sb.Append(GetResizeColumnDocumentRegister());
            sb.Append(GetResizeColumnMouseIng());
            sb.Append(GetResizeColumnMouseEnd());
            // The multi-row select function rides along here, so it is emitted only when
            // GetEMGridJs also emits the resize script.
            if (this.EMGridSupportMultiRow)
            {
                sb.Append(RegisterMultiSelRowEvent());
            }
            return sb.ToString();
        }
        /// <summary>
        /// 当表格支持多行选择的时点击表头的复选框选择表格的全部行
        /// </summary>
        /// <returns></returns>
        private string RegisterMultiSelRowEvent()
        {
            string strScript = "";
            StringBuilder sb = new StringBuilder();
            // Defines EMGrid + ID + findCkeck(tdObj), which copies the checked state of the first
            // input inside tdObj onto the first input of the first cell of every row in
            // ID_ContentTab.
            string funcBodyName = "EMGrid" + ID;
            sb.Append("function " + funcBodyName + "findCkeck(tdObj)");
            sb.Append(" {");
            sb.Append("$(\"tr\",\"#" + ID + "_ContentTab\").each(function(){");
            sb.Append("  $(this).find(\"td:first input:first\").attr(\"checked\",$(\"input\",$(tdObj)).attr(\"checked\"));});");
            sb.Append("  }");
            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 字段名称：GetResizeColumnGlobalJs 中文描述：全局js变量
        /// </summary>
        /// <returns></returns>
        private string GetResizeColumnGlobalJs()
        {
            string strScript = "";
            StringBuilder sb = new StringBuilder();
            // Globals are prefixed with EMGrid + ID so two grids on one page keep separate drag
            // state. startX, CurrentColIdX and focuseTDWidth capture the pointer, column and width
            // at mouse-down, Resizing marks a drag in progress, and the two rs_meditgrid values
            // place the marker.
            string funcBodyName = "EMGrid" + ID;
            //注册全局变量
            sb.Append(" var " + funcBodyName + "startX = 0; ");
            sb.Append(" var " + funcBodyName + "endX = 0; ");
            sb.Append(" var " + funcBodyName + "Resizing = false; ");
            sb.Append(" var " + funcBodyName + "CurrentColIdX = -1; ");
            sb.Append(" var " + funcBodyName + "focuseTDWidth = 0; ");
            sb.Append(" var " + funcBodyName + "MouseMoveAreaWidth = 0; ");
            sb.Append(" var " + funcBodyName + "CurrentLeft = 0; ");
            sb.Append(" var " + funcBodyName + "rs_meditgrid_height = 0; ");
            sb.Append(" var " + funcBodyName + "rs_meditgrid_top = 0; ");

            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 字段名称：GetResizeColumnMouseDown 中文描述：鼠标按下事件
        /// </summary>
        /// <returns></returns>
        private string GetResizeColumnMouseDown()
        {
            string strScript = "";
            StringBuilder sb = new StringBuilder();
            string funcBodyName = "EMGrid" + ID;
            // Emits EMGrid + ID + SpMouseDown(et, colIdx), which starts a drag on head cell colIdx
            // of row 0 in ID + HeadTab. It records the start pointer X and the cell's current CSS
            // width, sets Resizing, and shows the marker from the head div's top over the combined
            // head and content height.
            sb.Append("  function " + funcBodyName + "SpMouseDown(et,colIdx) ");
            sb.Append("   { ");
            sb.Append("        " + funcBodyName + "MouseMoveAreaWidth = $(\"#" + this.ID + "_HeadDiv\").width(); ");
            sb.Append("     " + funcBodyName + "CurrentLeft = $($(\"#" + this.ID + "HeadTab\")[0].rows[0].cells[colIdx]).position().left; ");
            //设置可移动标记
            sb.Append("    " + funcBodyName + "Resizing = true; ");
            // The event argument falls back to the global event object when the browser does not
            // pass one to the handler.
            sb.Append("    var et = et || event; ");
            sb.Append("     " + funcBodyName + "rs_meditgrid_top = $(\"#" + this.ID + "_HeadDiv\").position().top;");
            sb.Append("   " + funcBodyName + "rs_meditgrid_height = parseInt($(\"#" + this.ID + "_HeadDiv\").css(\"height\"))+parseInt($(\"#" + this.ID + "_ContentDiv\").css(\"height\")); ");
            sb.Append("   " + funcBodyName + "startX = et.clientX; ");


            sb.Append("   " + funcBodyName + "CurrentColIdX = colIdx; ");
            sb.Append("   " + funcBodyName + "focuseTDWidth = parseInt($($(\"#" + this.ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\")); ");

            // The marker ID EMGrid + ID + rs_meditgrid must match the div that Create adds when
            // ColumnResizeable is true.
            sb.Append("    $(\"#" + funcBodyName + "rs_meditgrid\").css({ display: \"block\", left: et.clientX, top: " + funcBodyName + "rs_meditgrid_top, height: " + funcBodyName + "rs_meditgrid_height +\"px\" });");

            // Text selection stays disabled until hDivdragEnd restores it, which it does in both
            // its normal path and its catch path.
            sb.Append("    document.onselectstart=new Function(\"return false;\"); ");
            sb.Append(" } ");
            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 字段名称：GetResizeColumnDocumentRegister 中文描述：注册事件
        /// </summary>
        /// <returns></returns>
        private string GetResizeColumnDocumentRegister()
        {
            string strScript = "";
            string funcBodyName = "EMGrid" + ID;
            StringBuilder sb = new StringBuilder();
            sb.Append(" $(document).ready(function() { ");
            // Binding mouseup on the whole document ends a drag even when the button is released
            // outside the grid. The head and content divs also call hDivdragEnd directly; the
            // second call during the same release does nothing, because Resizing is already false.
            sb.Append("             $(document).bind(\"mouseup\",function(evet){  " + funcBodyName + "hDivdragEnd(evet); });  ");
            sb.Append(" }); ");
            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 字段名称：GetResizeColumnMouseIng 中文描述：活动
        /// </summary>
        /// <returns></returns>
        private string GetResizeColumnMouseIng()
        {
            string strScript = "";
            string funcBodyName = "EMGrid" + ID;
            StringBuilder sb = new StringBuilder();
            // Emits EMGrid + ID + hDivdragIng(et), which moves the marker only while Resizing is
            // true. The minimum width is 12 px per character of header text: header "Amount" gives
            // 72, so from a 100 px start a move of -40 (to 60) leaves the marker in place.
            sb.Append(" function " + funcBodyName + "hDivdragIng(et) { ");
            sb.Append("   if (" + funcBodyName + "Resizing) { ");
            sb.Append("      var et = et || event; ");
            sb.Append("        var currentX = et.clientX; ");
            sb.AppendLine("    var CurrentCellTest = $($(\"#" + this.ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).text(); ; ");
            sb.AppendLine("    var CurrentCellTestLen = CurrentCellTest.length;  var MinCurrentLen=CurrentCellTestLen * 12; //45;CurrentCellTestLen * 18; ");

            sb.Append("       var diff = et.clientX - " + funcBodyName + "startX; ");
            // The marker also stays still for the whole drag when the column already started below
            // its minimum width.
            sb.Append("      if ((" + funcBodyName + "focuseTDWidth + diff) < MinCurrentLen || " + funcBodyName + "focuseTDWidth <MinCurrentLen ) { ");
            sb.Append("      } ");
            sb.Append("       else { ");
            sb.Append("               $(\"#" + funcBodyName + "rs_meditgrid\").css({ display: \"block\", left: currentX, top: " + funcBodyName + "rs_meditgrid_top, height: " + funcBodyName + "rs_meditgrid_height }); ");
            sb.Append("             } ");
            sb.Append("     } ");
            sb.Append("   } ");
            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 字段名称：GetResizeColumnMouseEnd 中文描述：鼠标释放之后
        /// </summary>
        /// <returns></returns>
        private string GetResizeColumnMouseEnd()
        {
            string strScript = "";
            string funcBodyName = "EMGrid" + ID;
            StringBuilder sb = new StringBuilder();
            // Emits EMGrid + ID + hDivdragEnd(et). On release it hides the marker, clears
            // Resizing, restores text selection, and applies the pointer distance diff to the
            // column in the head table and in every row of ID_ContentTab.
            sb.Append("  function " + funcBodyName + "hDivdragEnd(et) { ");
            sb.Append("  try ");
            sb.Append("  { ");
            sb.Append("  if (" + funcBodyName + "Resizing) { ");
            sb.Append("  $(\"#" + funcBodyName + "rs_meditgrid\").css({ display: \"none\" }); ");
            sb.Append("  " + funcBodyName + "Resizing = false; ");
            sb.Append("    document.onselectstart=new Function(\"return true;\"); ");
            sb.Append("    var diff = et.clientX - " + funcBodyName + "startX; ");


            sb.AppendLine("    var CurrentCellTest = $($(\"#" + this.ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).text(); ; ");
            sb.AppendLine("    var CurrentCellTestLen = CurrentCellTest.length;  var MinCurrentLen=CurrentCellTestLen * 12; //45;//CurrentCellTestLen * 18; ");

            // diff is clamped so the column lands exactly on the minimum: width 100, minimum 72
            // and diff -40 become diff -28, for a new width of 72. A column that was already below
            // the minimum and is being widened gets diff 0 and stays unchanged.
            sb.Append("    if ((" + funcBodyName + "focuseTDWidth + diff) < MinCurrentLen) { ");
            sb.Append("         diff = -(" + funcBodyName + "focuseTDWidth - MinCurrentLen); ");
            sb.Append("     } ");
            sb.Append("     else { ");
            sb.Append("         if (" + funcBodyName + "focuseTDWidth < MinCurrentLen) { ");
            sb.Append("            diff = 0; ");
            sb.Append("         } ");
            sb.Append("     } ");
            sb.Append("     var oldTbWidth = parseInt($(\"#" + ID + "HeadTab\").css(\"width\")); ");
            sb.Append("    var ooldwidth = parseInt($($(\"#" + ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\"));   ");
            sb.Append("    var Newidth = ooldwidth + diff; ");

            sb.Append("      var NewTbWidth = oldTbWidth + diff; ");
            sb.Append("     var CellLength =$(\"#" + ID + "HeadTab\")[0].rows[0].cells.length; ");
            // The second-to-last head cell acts as a filler column whose width absorbs or supplies
            // the change; CellRetrieveWidth is its current width.
            sb.Append("      var Cellindex = parseInt(CellLength)-2;");
            sb.Append("      var CellRetrieveWidth = $(\"tr:first td\",\"#" + ID + "HeadTab\").eq(Cellindex).width();");
            // When the filler is already under 2 px and the column grows, the column, both tables
            // and the bottom scroll child all widen by diff. The content and bottom divs are then
            // scrolled to the head div's position.
            sb.Append("   if(CellRetrieveWidth<2 && diff>0) {");

            sb.Append("      $($(\"#" + ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("     $(\"#" + ID + "HeadTab\").css(\"width\", NewTbWidth + \"px\"); ");
            
            sb.Append("    for(var ctRow=0;ctRow<$(\"#" + ID + "_ContentTab\")[0].rows.length;ctRow++) ");
            sb.Append("      { ");
            sb.Append("        $($(\"#" + ID + "_ContentTab\")[0].rows[ctRow].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("      } ");

            sb.Append("      $(\"#" + ID + "_ContentTab\").css(\"width\", NewTbWidth + \"px\"); ");
            sb.Append("       $(\"#" + ID + "_BottomChildDiv\").css(\"width\", NewTbWidth + \"px\"); ");
            sb.Append("     var FDivId=\"" + ID + "\"; ");

            sb.Append("     var ScLft=$(\"#\"+ FDivId +\"_HeadDiv\").attr(\"scrollLeft\");   ");
            sb.Append("     $(\"#\"+ FDivId +\"_ContentDiv\").attr(\"scrollLeft\",ScLft);  ");
            sb.Append("     $(\"#\"+ FDivId +\"_BottomChildDiv\").attr(\"scrollLeft\",ScLft);  ");

            /***解决滚动条的问题 ***/
            sb.Append("       try { var  ScLft1 = $(\"#\"+ FDivId +\"_HeadDiv\").scrollLeft(); ");
            sb.Append("         $(\"#\"+ FDivId +\"_ContentDiv\").scrollLeft(ScLft1);   $(\"#\"+ FDivId +\"_BottomChildDiv\").scrollLeft(ScLft1);  }");
            sb.Append("       catch (e) { }");


            sb.Append("     }");
            // 增加鼠标拖动在宽度为0时的调整功能
            sb.Append("     else{  if(diff<CellRetrieveWidth &&diff!=0) { ");
            sb.Append("     var NewCellRetrieveWidth= CellRetrieveWidth-diff -2; ");
            sb.Append("      $($(\"#" + ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("     $(\"tr:first td\",\"#" + ID + "HeadTab\").eq(Cellindex).width(NewCellRetrieveWidth); ");
            sb.Append("    for(var ctRow=0;ctRow<$(\"#" + ID + "_ContentTab\")[0].rows.length;ctRow++) ");
            sb.Append("      { ");
            sb.Append("        $($(\"#" + ID + "_ContentTab\")[0].rows[ctRow].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("        $($(\"#" + ID + "_ContentTab\")[0].rows[ctRow].cells[Cellindex]).css(\"width\", NewCellRetrieveWidth + \"px\"); ");
            sb.Append("      } ");

            sb.Append("     var FDivId=\"" + ID + "\"; ");
            sb.Append("     $(\"#\"+ FDivId +\"_BottomChildDiv\").width( $(\"#" + ID + "HeadTab\").css(\"width\"));  ");
            sb.Append("     } ");
            // A diff at least as large as the filler collapses the filler to 1 px and grows the
            // tables by the rest: table 800, filler 50 and diff 80 give 800 + 80 - 50 + 1 = 831
            // px. The content and bottom divs are then scrolled diff further right.
            sb.Append("   if(diff>=CellRetrieveWidth) {");
            sb.Append("      $($(\"#" + ID + "HeadTab\")[0].rows[0].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("     $(\"tr:first td\",\"#" + ID + "HeadTab\").eq(Cellindex).css(\"width\",\"1px\");");
            sb.Append("      NewTbWidth= NewTbWidth - CellRetrieveWidth +1  ; ");
            sb.Append("     $(\"#" + ID + "HeadTab\").css(\"width\", NewTbWidth + \"px\"); ");
            sb.Append("    for(var ctRow=0;ctRow<$(\"#" + ID + "_ContentTab\")[0].rows.length;ctRow++) ");
            sb.Append("      { ");
            sb.Append("        $($(\"#" + ID + "_ContentTab\")[0].rows[ctRow].cells[" + funcBodyName + "CurrentColIdX]).css(\"width\", Newidth + \"px\"); ");
            sb.Append("        $($(\"#" + ID + "_ContentTab\")[0].rows[ctRow].cells[Cellindex]).css(\"width\", \"1px\"); ");
            sb.Append("      } ");
            sb.Append("      $(\"#" + ID + "_ContentTab\").css(\"width\", NewTbWidth + \"px\"); ");
            sb.Append("       $(\"#" + ID + "_BottomChildDiv\").css(\"width\", NewTbWidth + \"px\"); ");
            sb.Append("     var FDivId=\"" + ID + "\"; ");

            sb.Append("     var ScLft=$(\"#\"+ FDivId +\"_HeadDiv\").attr(\"scrollLeft\")+diff;   ");
            sb.Append("     $(\"#\"+ FDivId +\"_ContentDiv\").attr(\"scrollLeft\",ScLft);  ");
            sb.Append("     $(\"#\"+ FDivId +\"_BottomChildDiv\").attr(\"scrollLeft\",ScLft);  ");

            /***解决滚动条的问题 ***/
            sb.Append("       try { var  ScLft1 = $(\"#\"+ FDivId +\"_HeadDiv\").scrollLeft()+diff; ");
            sb.Append("         $(\"#\"+ FDivId +\"_ContentDiv\").scrollLeft(ScLft1);   $(\"#\"+ FDivId +\"_BottomChildDiv\").scrollLeft(ScLft1);  }");
            sb.Append("       catch (e) { }");
            sb.Append("     } ");
            sb.Append("    } ");


            // Outside IE8, the bottom scroll child is also resized to the head table's final
            // width; IE8 skips this step.
            switch (this.IEType)
            {
                case BrowserType.IE8:
                    break;
                default:
                    sb.Append("$(\"#" + ID + "_BottomChildDiv\").width($(\"#" + ID + "HeadTab\").width());");
                    break;
            }
            sb.Append("     } ");
            sb.Append("     } ");
            // Any script error during the release still hides the marker, clears Resizing and
            // re-enables text selection, so a failed resize does not leave the page in drag mode.
            sb.Append("    catch(ex) ");
            sb.Append("    { ");
            sb.Append("              $(\"#" + funcBodyName + "rs_meditgrid\").css({ display: \"none\" }); ");
            sb.Append("              " + funcBodyName + "Resizing = false; ");
            sb.Append("            document.onselectstart=new Function(\"return true;\"); ");
            sb.Append("    } ");
            sb.Append("       } ");
            strScript = sb.ToString();
            return strScript;
        }
        /// <summary>
        /// 注册客户端Grid 函数
        /// </summary>
        /// <returns></returns>
        public string GetEMGridJs()
        {
            StringBuilder sb = new StringBuilder();
            // Nothing is emitted without ClientInstanceName. Otherwise the script declares an
            // empty constructor Define + ClientInstanceName and a global of that name, and the
            // EMGridHelper fragments are generated against that constructor name and the
            // ID-derived element names below.
            if (!String.IsNullOrEmpty(this.ClientInstanceName))
            {
                string funcBodyName = "Define" + ClientInstanceName;
                sb.Append("function " + funcBodyName + "()");
                sb.Append("{");
                sb.Append("}; ");
                // 输出var TextBox1= new  DefineTextBox1();表格的客户端实例示例化
                sb.Append("var ");
                sb.Append(this.ClientInstanceName);
                sb.Append("= new ");
                sb.Append(funcBodyName);
                sb.Append("();");
                // These names must match the elements Create builds: HeadTab is the head table,
                // _ContentTab the data table, _HeadDiv and _ContentDiv the scrolling divs, and
                // _BottomDiv and _BottomChildDiv the horizontal scrollbar pair.
                string EMGridHeadDivName = this.ID + "HeadTab";
                string EMGridContentDivName = this.ID + "_ContentTab";
                string TabInfoName = this.ID + "_TabJSONInfo";
                string ContentDivName = this.ID + "_ContentDiv";
                string changedRowName = "$" + this.ID + "ChangedRow";
                string EMGridBottomDiv = this.ID + "_BottomDiv";
                string EMGridHeadDiv = this.ID + "_HeadDiv";
                string EMGridBottomChildDiv = this.ID + "_BottomChildDiv";
                string EMGridID = this.ID ;

                // The drag-resize script uses the EMGrid + ID prefix, matching the handler names
                // that Create puts on the head and content divs.
                if (ColumnResizeable == true)
                {
                    sb.Append(GetClientRegisterResizeColumnScriptJs());
                }
                if (EMGridContxtMenu == true)
                {
                    sb.Append(GetClientRegisterOnContextMenuScriptJs(EMGridContxtMenuEvent));
                }
                // The column JSON is built from SourceData, RuleSet, ColumnEventSet and the sort
                // flag as they stand at the time of this call.
                sb.Append(EMGridHelper.TableColumnJSON(this.ID, this.SourceData, RuleSet, ColumnEventSet, _isSupportSort));
                // Editable grids get the edit-aware data and cell-value readers; read-only grids
                // get the plain ones.
                if (IsEditGrid == true)
                {
                    sb.Append(EMGridHelper.GetGridData(TabInfoName, funcBodyName, EMGridHeadDivName, EMGridContentDivName));
                }
                else
                {
                    sb.Append(EMGridHelper.GetUnEditGridData(TabInfoName, funcBodyName, EMGridHeadDivName, EMGridContentDivName));
                }
                sb.Append(EMGridHelper.GetRow(TabInfoName, funcBodyName, EMGridHeadDivName, EMGridContentDivName));
                if (IsEditGrid == true)
                {
                    sb.Append(EMGridHelper.RegisterGetEditAnyCellValueJs(TabInfoName, funcBodyName, EMGridHeadDivName, EMGridContentDivName));
                }
                else
                {
                    sb.Append(EMGridHelper.RegisterGetAnyCellValueJs(TabInfoName, funcBodyName, EMGridHeadDivName, EMGridContentDivName));
                } 
                sb.Append(EMGridHelper.GetRowCount(funcBodyName, EMGridContentDivName));
                sb.Append(EMGridHelper.RefreshContentData(funcBodyName, ContentDivName,EMGridID, EMGridSupportMultiRow, IsSupportSort));
                sb.Append(EMGridHelper.RegistFocuseRowChangeEvent(KeyFieldName, EMGridID, IsEditGrid, EMGridSupportMultiRow));
                // 注册客户端全局参数
                sb.Append(EMGridHelper.RegisterGridGlobalInfo( EMGridID, IsEditGrid, KeyFieldName));
                //注册获取当前焦点行的主键值
                sb.Append(EMGridHelper.RegisterGetRowKey(funcBodyName, TabInfoName, KeyFieldName, EMGridContentDivName, changedRowName, EMGridSupportMultiRow));

                //注册获取当前焦点行
                sb.Append(EMGridHelper.RegisterGetFocusRowIndex(funcBodyName, changedRowName));
                //注册得到Content表JS函数
                sb.Append(EMGridHelper.RegisterGetGetContentTableJs(funcBodyName, EMGridContentDivName));
                sb.Append(EMGridHelper.RegisterDataColCountParam(ClientInstanceName, this.SourceData));
                //注册 点击图片行事件JS
                sb.Append(EMGridHelper.RegisterClickSpecifyRowJs(funcBodyName, EMGridContentDivName));

                sb.Append(EMGridHelper.RegisterSetCheckBoxDisabledJs(funcBodyName, TabInfoName, EMGridHeadDivName, EMGridContentDivName));
                sb.Append(EMGridHelper.RegisterResizeToJs(funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName, EMGridBottomChildDiv));
                sb.Append(EMGridHelper.RegisterResizeWidthJs(funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName, EMGridBottomChildDiv));
                sb.Append(EMGridHelper.RegisterResizeHeightJs(funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName, EMGridBottomChildDiv));
                sb.Append(EMGridHelper.RegisterGetRowValueJs(funcBodyName, TabInfoName, EMGridContentDivName, this.EMGridSupportMultiRow));
                sb.Append(EMGridHelper.RegisterRefreshGridColumnWidthJs(funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName, EMGridBottomChildDiv));
                //注册列表列排序插件
                sb.Append(EMGridHelper.RegisterSortableJs(funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName, EMGridBottomChildDiv));
                // 注册获取表格宽度信息的函数
                sb.Append(EMGridHelper.RegisterGetWidthInfoJs(TabInfoName, funcBodyName, EMGridHeadDiv, EMGridHeadDivName, ContentDivName, EMGridBottomDiv, EMGridContentDivName,EMGridBottomChildDiv));
                // 客户端添加修改删除功能 各增加三个函数
                sb.Append(EMGridHelper.RegisterAddRowInfoJs(TabInfoName, funcBodyName, EMGridID, this.ZebraCrossing));
                sb.Append(EMGridHelper.RegisterEditRowInfoJs(TabInfoName, funcBodyName, EMGridID));
                sb.Append(EMGridHelper.RegisterDelRowInfoJs(TabInfoName, funcBodyName, EMGridID,this.ZebraCrossing));
                sb.Append(EMGridHelper.RegisterDelMultiRowInfoJs(funcBodyName, EMGridID));
                sb.Append(EMGridHelper.RegisterGetMultiRowDataInfoJs(funcBodyName, EMGridID)); 
                // Sorting is started on document ready by calling SortableEMGrid on the global
                // named exactly ID, not on ClientInstanceName.
                if (this.IsSupportSort == true)
                {
                    string strScript = " $(document).ready(function(){ " + this.ID + ".SortableEMGrid(); }); ";
                    sb.Append(strScript);
                }
                // Each call makes a fresh function name from "A" plus a hyphen-free GUID, which is
                // a valid identifier and does not clash between grids. The timer it drives checks
                // every 1000 ms and resizes ID_BottomChildDiv to the head table's width whenever
                // the two differ, keeping the scrollbar range in step with column changes.
                string funName = "A" + Guid.NewGuid().ToString().Replace("-", "");
                string strScript1 = "$(document).ready(function(){" +
                    "      window.setInterval('" + funName + "Merge()',1000);  }); " +
                    " function " + funName + "Merge(){ " +
                    " if( $('#" + this.ID + "_BottomChildDiv').width() != $('#" + this.ID + "HeadTab').width() ){ " +
                    "  $('#" + this.ID + "_BottomChildDiv').width($('#" + this.ID + "HeadTab').width()); } " +
                    " }";
                sb.Append(strScript1);
                // 行间多行选择事件
                if (this.EMGridSupportMultiRow)
                {
                    sb.Append(EMGridHelper.RegisterGetMultiRowIndexListInfoJs(funcBodyName, this.ID));
                }
                // 注册SetContentHTML方法
                sb.Append(EMGridHelper.GetSetContentHTMLJs(TabInfoName, funcBodyName, EMGridHeadDivName, ContentDivName));
            }
            return sb.ToString();
        }
        #region 获取对象得到HTML

        public HtmlGenericControl divContent { get; set; }

        private string GetDivContentHtml(HtmlGenericControl div)
        {
            // Renders a control and its children to a string through HtmlTextWriter; the writer is
            // flushed before the text is read.
            string content = "";
            System.IO.StringWriter stringWriter2 = new System.IO.StringWriter();
            HtmlTextWriter htmlWritter2 = new HtmlTextWriter(stringWriter2);
            div.RenderControl(htmlWritter2);
            htmlWritter2.Flush();
            htmlWritter2.Close();
            content = stringWriter2.ToString();
            return content;
        }
        private string GetHtmlTableContentHtml(HtmlTable table)
        {
            string content = "";
            System.IO.StringWriter stringWriter2 = new System.IO.StringWriter();
            HtmlTextWriter htmlWritter2 = new HtmlTextWriter(stringWriter2);
            table.RenderControl(htmlWritter2);
            htmlWritter2.Flush();
            htmlWritter2.Close();
            content = stringWriter2.ToString();
            return content;
        }
        private string GetHtmlTableContentHtmlWithPageCount(HtmlTable table)
        {
            // Appends a hidden input carrying PageCount after the table markup: ClientInstanceName
            // grid1 and PageCount 3 give <input type='hidden' id='grid1PageCount' value='3'>.
            string content = "";
            content = GetHtmlTableContentHtml(table) + "<input type='hidden' id='" + ClientInstanceName + "PageCount' value='" + PageCount + "'>" ;
            return content;
        }
        public HtmlTable ContentTab { get; set; }
        /// <summary>
        /// 获得内容DIV的HTML代码
        /// </summary>
        /// <returns></returns>
        public string GetContentDivHtml()
        {
            // divContent and ContentTab are set only by Create, so this method and the two after
            // it need Create to have run; otherwise rendering the null control throws.
            return GetDivContentHtml(divContent);
        }
        public string GetContentTableHtml()
        {
            return GetHtmlTableContentHtml(ContentTab);
        }
        public string GetContentTableHtmlWithPageCount()
        {
            return GetHtmlTableContentHtmlWithPageCount(ContentTab);
        }

        #endregion
        public void Create()
        {
            // Create needs ID, because every element and script name derives from it, and it needs
            // SourceData with at least one table. It builds the head first, because the head's
            // width list and cell IDs drive the content table.
            if (String.IsNullOrEmpty(this.ID))
            {
                throw new System.Exception("控件必须赋予ID!");
            }
            //1. 主容器
            FatherDiv.TagName = "div";
            FatherDiv.Attributes.Add("class", "fatherdivbgcolor");

            //2. 表头
            HtmlGenericControl EMHead = CreateEMHead();
            EMGridHeadOperator EMGridHeadOperatorTab = CreateEMHeadTable();
            // The head builder's cell IDs are kept on the grid and passed on, so each data cell
            // lines up with its head cell.
            HeadColumnIdList = EMGridHeadOperatorTab.HeadColumnIdList;
            HtmlTable HeadTable = EMGridHeadOperatorTab.HeadTable;
            EMHead.Controls.Add(HeadTable);

            // 把当前的宽度信息返回来的
            string[] widthList = RecordColWidthToSourceDS(HeadTable);

            //4. 内容区
            divContent = CreateEMContentDiv();
            // 给数据列添加滚动事件
            divContent.Attributes.Add("onscroll", "EMGridScroll('" + ID + "')");
            


            // 按照表头的宽度信息创建数据区
           ContentTab = CreateEMDataContent(widthList, EMGridHeadOperatorTab.HeadColumnIdList);

            // The content table copies the head table's width both as the attribute and as the CSS
            // width, so the two tables stay aligned column for column.
            ContentTab.Width = HeadTable.Width;
            ContentTab.Style["width"] = HeadTable.Width;

          
              divContent.Controls.Add(ContentTab);

            // 创建一个底部的DIV
            HtmlGenericControl EMBottomChildDiv = new HtmlGenericControl();
            EMBottomChildDiv.TagName = "div";
            EMBottomChildDiv.ID = this.ID + "_BottomDiv";
            // The bottom div has the visible grid width but only 17 px of height and a horizontal
            // scrollbar, standing in for the one hidden on the content div. Its scroll calls the
            // same EMGridScroll function as the content div, which RegScrollJs registers.
            EMBottomChildDiv.Style.Value = "width:" + Width + "px; overflow-x:scroll; overflow-y:hidden; height:17px";
            EMBottomChildDiv.Attributes.Add("onscroll", "EMGridScroll('" + ID + "')");

            HtmlGenericControl EMBottomChildChildDiv = new HtmlGenericControl();
            
            EMBottomChildChildDiv.ID  = this.ID + "_BottomChildDiv";
            EMBottomChildChildDiv.TagName = "div";
            // The inner div is 1 px high and as wide as the head builder's TableWidth, which gives
            // the outer div its scroll range; the resize script and the timer in GetEMGridJs later
            // keep it in step.
            EMBottomChildChildDiv.Style.Value =  "width:" + EMGridHeadOperatorTab.TableWidth + "px; height:1px;";
            EMBottomChildDiv.Controls.Add(EMBottomChildChildDiv);
          


            string dragPortlagName = "EMGrid" + this.ID;
            //5. 生成列边界线，是一个独立的 div元素
            HtmlGenericControl divResizeColumn = new HtmlGenericControl();
            // The marker's ID, EMGrid + ID + rs_meditgrid, is the one the drag scripts show and
            // hide. It starts hidden and is added before the head, so it comes first in the root
            // div.
            if (ColumnResizeable == true)
            {
                divResizeColumn.ID = dragPortlagName + "rs_meditgrid";
                divResizeColumn.Attributes["class"] = "ui-jqgrid-resize-mark";
                divResizeColumn.Attributes["onselectstart"] = "return false;";
                divResizeColumn.InnerHtml = "&nbsp;";
                divResizeColumn.Style.Value = "display: none; ";
                FatherDiv.Controls.Add(divResizeColumn);
            }
            // The children go in the order head, content, bottom scrollbar, after the optional
            // marker.
            FatherDiv.Controls.Add(EMHead);
            FatherDiv.Controls.Add(divContent);
            FatherDiv.Controls.Add(EMBottomChildDiv);
            //数据源没有数据时，追加一个空行，创建一个隐藏的虚假Table
            DataSet ds = new DataSet();
            // With no data rows, a hidden copy of the table with one placeholder row is built
            // after the visible grid; the visible content table was already created from the empty
            // data.
            if (this.SourceData.Tables[0].Rows.Count == 0)
            {
                ds = this.SourceData.Copy();
                DataRow newRow = ds.Tables[0].NewRow();
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    // Every column is made nullable so the placeholder row can be added. Numeric
                    // types get 0, and every other type, including types not listed, keeps
                    // whatever NewRow gave it.
                    col.AllowDBNull = true;
                    switch(col.DataType.ToString())
                    {
                        /***************数字类型赋值0 , 其他类型不赋值*****************/
                        case "System.String":
                            
                            break;
                        case "System.Boolean":
                            
                            break;
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Double":
                        case "System.Single":
                        case "System.Decimal":
                            newRow[col] = 0;
                            break;
                        case "System.DateTime":
                            
                            break;
                    }
                }
                ds.Tables[0].Rows.Add(newRow);

                HtmlGenericControl verDiv = new HtmlGenericControl();
                verDiv.TagName = "div";
                verDiv.ID = this.ID + "verDiv";
                verDiv.Style["display"] = "none";
                // Assigning the copy also runs the SourceData setter, which gives every column a
                // fresh head style and column event before the hidden table is built. SourceData
                // is left holding the one-row copy after Create returns.
                this.SourceData = null;
                this.SourceData = ds;
                HtmlTable divTab = CreateEMDataContent(widthList, EMGridHeadOperatorTab.HeadColumnIdList);
                // The hidden table is renamed ID + verTab, so it does not share ID_ContentTab with
                // the visible table.
                divTab.ID = this.ID + "verTab";
                verDiv.Controls.Add(divTab);
                FatherDiv.Controls.Add(verDiv);
            }
        }
    
        /// <summary>
        /// Sums the CSS widths of the head row's cells, stripping px and treating a cell with no
        /// width style as 0 (100px, 150px and none give 250), and stores the total as the head
        /// builder's TableWidth; a non-integer width makes int.Parse throw.
        /// </summary>
        private static void SetBottomWidth(EMGridHeadOperator HeadOperator, HtmlTable HeadTable)
        {
            // 把Head Table 的宽度信息告诉BottomDiv
            int allwidth = 0;
            for (int i = 0; i < HeadTable.Rows[0].Cells.Count; i++)
            {
                allwidth += HeadTable.Rows[0].Cells[i].Style["width"] == null ? 0 : int.Parse(HeadTable.Rows[0].Cells[i].Style["width"].Replace("px", ""));
            }
            HeadOperator.TableWidth = allwidth;
        }
        /// <summary>
        /// 表头的宽度信息根据，当前的XmlDom信息进行重新配置
        /// </summary>
        /// <param name="HeadTable">表头对象</param>
        private void SetHeadWidthByXmlDom(HtmlTable HeadTable)
        {
            // Only cells that contain child controls and carry an EMFieldName attribute are
            // considered, and only a non-empty width found for that field in WidthInfoDom replaces
            // the cell's CSS width; without parsed XML nothing changes.
            if (this.WidthInfoDom != null)
            {
                for (int i = 0; i < HeadTable.Rows[0].Cells.Count; i++)
                {
                    // 列含有空列
                    if (HeadTable.Rows[0].Cells[i].Controls.Count > 0)
                    {
                        string fieldName = HeadTable.Rows[0].Cells[i].Attributes["EMFieldName"];
                        if (!String.IsNullOrEmpty(fieldName))
                        {
                            string Width = EMGridGlobal.GetWidthByFieldName(this.WidthInfoDom, fieldName);
                            if (!String.IsNullOrEmpty(Width))
                            {
                                HeadTable.Rows[0].Cells[i].Style["width"] = Width;
                            }
                        }
                    }
                }

               
            }
        }
        private void SetDataContentTabWidthByXmlDom(HtmlTable HeadTable)
        {
            if (this.WidthInfoDom != null)
            {
                // Uses the ContentTab property, so Create must have run. Each content cell takes
                // its field name from the head cell in the same column, so content rows need no
                // more cells than the head row.
                for (int i = 0; i < ContentTab.Rows.Count; i++)
                {
                    for (int j = 0; j < ContentTab.Rows[i].Cells.Count; j++)
                    {
                        if (HeadTable.Rows[0].Cells[j].Controls.Count > 0)
                        {
                            string fieldName = HeadTable.Rows[0].Cells[j].Attributes["EMFieldName"];
                            if (!String.IsNullOrEmpty(fieldName))
                            {
                                string width = EMGridGlobal.GetWidthByFieldName(this.WidthInfoDom, fieldName);
                                if (!String.IsNullOrEmpty(width))
                                {
                                    ContentTab.Rows[i].Cells[j].Style["width"] = width;
                                }
                            }
                        }
                    }
                }
            }
        }
        public void RegScrollJs()
        {
            // The block is registered once per page under the key EMGridScroll, so when several
            // grids share a page the script is built from the first caller's ColumnResizeable and
            // IEType. ClientScript must be set, or its getter throws.
            if (!ClientScript.IsClientScriptBlockRegistered("EMGridScroll"))
            {
                ClientScript.RegisterClientScriptBlock(typeof(string), "EMGridScroll", EMGridHelper.ScrollEventJs(ColumnResizeable,IEType), true);
            }
        }

        private string[] RecordColWidthToSourceDS(HtmlTable HeadTable)
        {
            // Collects the Width attribute of every cell in the head row, one entry per cell in
            // order, possibly null or empty; the content builder uses the list to size its cells.
            int count = HeadTable.Rows[0].Cells.Count;
            string[] widthList = new string[count];
            for (int i = 0; i < count; i++)
            {
                    widthList[i] = HeadTable.Rows[0].Cells[i].Width;

                if (!String.IsNullOrEmpty(MelsaNia.EMGrid.EMGridGlobal.GetWidthByFieldName(this.WidthInfoDom, HeadTable.Rows[0].Cells[i].Attributes["EMFieldName"])))
                {
                    string
                        strTemp = MelsaNia.EMGrid.EMGridGlobal.GetWidthByFieldName(this.WidthInfoDom, HeadTable.Rows[0].Cells[i].Attributes["EMFieldName"]).Replace("px", ""); 
                }
            }
            return widthList;
        }
        private HtmlTable CreateEMDataContent(string[] widthInfoList, List<string> headColumnIdList)
        {
            // The content builder gets the grid's style set, event lists, rule set and width XML,
            // together with the head cell IDs and the head width list. Create calls this twice
            // when the data is empty: once for the visible table and once for the hidden one.
            DrataFenContentOperator EMGridContentOperatorTab = new DrataFenContentOperator(this.ID + "_ContentTab", this.ColumnResizeable, EMGridSupportMultiRow, this.IEType, this.Browser);
            EMGridContentOperatorTab.IEType = this.IEType;
            EMGridContentOperatorTab.ControlHeadStyleSet = this.ControlHeadStyleSet;
            EMGridContentOperatorTab.WidthInfoDom = WidthInfoDom;
            EMGridContentOperatorTab.RowHeight = this.RowHeight;
            EMGridContentOperatorTab.HeadColumnIdList = headColumnIdList;
            EMGridContentOperatorTab.ClientInstanceName = ClientInstanceName;
            EMGridContentOperatorTab.ID = this.ID;
            EMGridContentOperatorTab.CellControlEventList = this.CellControlEventList;
            EMGridContentOperatorTab.SourceData = this.SourceData;
            EMGridContentOperatorTab.WidthInfoList = widthInfoList;
            EMGridContentOperatorTab.IsEditGrid = IsEditGrid;
            EMGridContentOperatorTab.RuleSet = this.RuleSet;
            // 为表格Content内容创建表格

            EMGridContentOperatorTab.CreateTableContentHtml(IsAppendDbClick, ZebraCrossing);
            return EMGridContentOperatorTab.ContentTable;
        }
        private HtmlGenericControl CreateEMContentDiv()
        {
            HtmlGenericControl divContent = new HtmlGenericControl();
            divContent.ID = this.ID + "_ContentDiv";
            divContent.TagName = "div";

            // The content div scrolls vertically only; horizontal scrolling goes through the
            // separate bottom div. With resizing on, its mousemove and mouseup handlers keep a
            // drag going when the pointer crosses the data area.
            divContent.Style.Value = "width:" + Width + "px;  height:" + ContentHeight + "px; overflow-x:hidden; overflow-y:scroll;"; //高定义
            string funcBodyName = "EMGrid" + this.ID;
            if (ColumnResizeable == true)
            {
                divContent.Attributes.Add("onmousemove", funcBodyName + "hDivdragIng(event)");
                divContent.Attributes.Add("onmouseup", funcBodyName + "hDivdragEnd(event)");
            }
            return divContent;
        }
        private EMGridHeadOperator CreateEMHeadTable()
        {
            // The head table is created with ID + HeadTab, the ID the drag and grid scripts look
            // up. The builder also receives the style set, width XML, row height, data and width,
            // and exposes the resulting table, its cell IDs and TableWidth.
            EMGridHeadOperator EMGridHeadOperatorTab = new EMGridHeadOperator(this.ID + "HeadTab", this.ColumnResizeable, this.ID, EMGridSupportMultiRow, this.IsSupportSort, this.ColumnResizeable, this.ColumnEventSet, this.IEType, this.Browser);
            EMGridHeadOperatorTab.IEType = this.IEType;
            EMGridHeadOperatorTab.WidthInfoDom = WidthInfoDom;
            EMGridHeadOperatorTab.HeadRowHeight = this.HeadRowHeight;
            EMGridHeadOperatorTab.SourceData = this.SourceData;
            EMGridHeadOperatorTab.ControlHeadStyleSet = this.ControlHeadStyleSet;
            EMGridHeadOperatorTab.Width = this.Width;
            // 创建表头表格
            EMGridHeadOperatorTab.CreateHeadTable();
           
            return EMGridHeadOperatorTab;
        }
        /// <summary>
        /// 通过数据集表格类型创建表头 -----未被EMGrid调用
        /// </summary>
        /// <returns></returns>
        private void CreateHeadTableCell(HtmlTable HeadTable)
        {
            // Builds one head row holding each source column's caption and a pixel width from
            // GetColumnWidth.
            HtmlTableRow row = new HtmlTableRow();
            foreach (DataColumn Col in SourceData.Tables[0].Columns)
            {
                HtmlTableCell cell = new HtmlTableCell();
                cell.InnerHtml = Col.Caption;
                int width = GetColumnWidth(Col);
                cell.Style.Add("width", width + "px");
                row.Cells.Add(cell);
            }
            HeadTable.Rows.Add(row);
        }
        private int GetColumnWidth(DataColumn Col)
        {
            int width = 0;
            // 最小宽度
            int MinLen = 200;
            // 最大宽度
            int MaxLen = 250;
            // 每一个字符20个像素宽度
            int floatLen = 20;
            int len = Col.Caption.Length * floatLen > Col.MaxLength ? Col.Caption.Length * width : Col.MaxLength;
            if (len < MinLen)
            {
                width = MinLen;
            }
            if (len > MaxLen)
            {
                width = MaxLen;
            }

            width = len;

            return width;
        }
        /// <summary>
        /// 初始化输出的Head HTML元素的数据
        /// </summary>
        private HtmlGenericControl CreateEMHead()
        {
            HtmlGenericControl EMHead = new HtmlGenericControl();
            EMHead.TagName = "div";
            EMHead.ID = this.ID + "_HeadDiv";
            // The head div is as wide as the grid and hides overflow, so it never shows its own
            // scrollbar. Its height is HeadRowHeight when that is above 20, else 20px: 0 gives
            // 20px and 35 gives 35px.
            EMHead.Style.Value = "width:" + Width.ToString() + "px;  overflow:hidden; ";
            if (HeadRowHeight > 20)
            {
                EMHead.Style["height"] = HeadRowHeight + "px";
            }
            else
            {
                EMHead.Style["height"] = "20px";
            }
            string funcBodyName = "EMGrid" + this.ID;
            // With resizing on, moving or releasing over the head continues or ends a drag started
            // with SpMouseDown.
            if (ColumnResizeable == true)
            {
                EMHead.Attributes.Add("onmousemove", funcBodyName + "hDivdragIng(event)");
                EMHead.Attributes.Add("onmouseup", funcBodyName + "hDivdragEnd(event)");
            }
            return EMHead;
        }
        #region   ******** 方法 增加对某个列模型的控制权限
        /// <summary>
        /// 1.功能：增加对某个列模型的控制权限
       /// </summary>
        /// <param name="FieldName">需要增加控制的字段名</param>
        /// <param name="RuleList">当前字段的控制列表</param>
        public void AddControlRuleSet(string FieldName, ControlCreateRule RuleList)
        {
            // Rules are stored under the field name and read by the content builder and the column
            // JSON script, so they must be added before Create and GetEMGridJs run.
            this.RuleSet.Add(FieldName, RuleList);
        }

        #endregion
        public void AddControlStyleSet(string FieldName, ControlStyle CtrlStyle)
        {
            // Adds or replaces the field's style; because the SourceData setter overwrites every
            // column's style, call this after SourceData is assigned.
            if (!ControlHeadStyleSet.ContainsKey(FieldName))
            {
                ControlHeadStyleSet.Add(FieldName, CtrlStyle);
            }
            else
            {
                ControlHeadStyleSet[FieldName] = CtrlStyle;
            }
        }
        public void AddControlStyleSet(int TabIndex, ControlStyle CtrlStyle)
        {
            // The index is mapped to a column name of the first source table before the style is
            // stored. An index at or beyond the column count is ignored, while a negative index
            // makes the column lookup throw.
            if (TabIndex < this.SourceData.Tables[0].Columns.Count)
            {
                string fieldName = SourceData.Tables[0].Columns[TabIndex].ColumnName;
                ControlHeadStyleSet.Add(fieldName, CtrlStyle);
            }

        }

    }
}
