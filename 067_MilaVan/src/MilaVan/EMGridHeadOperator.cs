/*
 * Builds a grid header as a server-side HtmlTable from the columns of the first table in a
 * DataSet. The constructor fixes the browser type, IDs and flags, then styles the empty table. The
 * caller then sets SourceData, a ControlHeadStyleSet entry for every column and optionally Width
 * and HeadRowHeight, and only then calls CreateHeadTable. CreateHeadTable builds one header row
 * through CreateHeadRow and CreateHeadTabCol, which add each column's pixel width into TableWidth;
 * it then pads and clamps that total to set the table width.
 */
namespace MilaVan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Data;
    using System.Web;
    using System.Xml;
    using System.Web.UI;

    public class EMGridHeadOperator
    {
        private int _HeadRowHeight;
        /// <summary>
        /// This is the unprefixed backing field of ColumnResizeable, and the constructor writes it
        /// twice.
        /// </summary>
        bool columnResizeable;
        private bool _EMGridSupportMultiRow;
        private DataSet _SourceData;
        private ControlStyleSet _ControlHeadStyleSet;
        private HtmlTable _HeadTab;
        private int _width;
        private int _tableWidth;
        private List<String> _headColumnIdList;
        private ControlColumnEventOpSet columnEventSet;
        private XmlDocument _widthInfoDom;
        private MelsaNia.BrowserType _ietype;
        private HttpBrowserCapabilities _browser;
        /// <summary>
        /// Holds the column count of the first source table, stored by CreateHeadTable and used
        /// there to add one pixel per column to TableWidth.
        /// </summary>
        private int dcCount;
        private String _emgridid;

        private bool _isSupportSort;

        public int HeadRowHeight
        {
            get { return _HeadRowHeight; }
            set { _HeadRowHeight = value; }
        }

        public bool ColumnResizeable
        {
            get { return columnResizeable; }
            set { columnResizeable = value; }
        }

        /// <summary>
        /// Support MultiRow
        /// </summary>
        public bool EMGridSupportMultiRow
        {
            get { return _EMGridSupportMultiRow; }
            set { _EMGridSupportMultiRow = value; }
        }

        public ControlColumnEventOpSet ColumnEventSet
        {
            get { return columnEventSet; }
            set { columnEventSet = value; }
        }

        public EMGridHeadOperator(string ID, bool colResize, String emgridid, bool SupportMultiRow, bool isSupportSort, bool columnResize, ControlColumnEventOpSet cceos, MelsaNia.BrowserType ietype, HttpBrowserCapabilities browser)
        {
            _EMGridSupportMultiRow = false;
            _browser = browser;
            // Must be set before SetContentTabStyle runs below, because the cell padding depends
            // on it.
            IEType = ietype;
            IsSupportSort = isSupportSort;
            ColumnResizeable = columnResize;
            ColumnEventSet = cceos;
            _emgridid = emgridid;

            _EMGridSupportMultiRow = SupportMultiRow;
            // Overwrites the value set from columnResize above, so colResize is the value that
            // decides whether resize handles are drawn.
            columnResizeable = colResize;
            HeadTable = new HtmlTable();
            HeadTable.Style["text-overflow"] = "ellipsis";
            HeadTable.ID = ID;
            SetContentTabStyle(HeadTable);
            // Starts empty. The caller must add a style for every column name before
            // CreateHeadTable, because CreateHeadTabCol reads the entries through the indexer.
            ControlHeadStyleSet = new ControlStyleSet();
            HeadColumnIdList = new List<String>();

        }

        public DataSet SourceData
        {
            get { return _SourceData; }
            set { _SourceData = value; }
        }

        public ControlStyleSet ControlHeadStyleSet
        {
            get { return _ControlHeadStyleSet; }
            set { _ControlHeadStyleSet = value; }
        }

        public HtmlTable HeadTable
        {
            get { return _HeadTab; }
            set { _HeadTab = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int TableWidth
        {
            get { return _tableWidth; }
            set { _tableWidth = value; }
        }

        public List<String> HeadColumnIdList
        {
            get { return _headColumnIdList; }
            set { _headColumnIdList = value; }
        }

        public XmlDocument WidthInfoDom
        {
            get { return _widthInfoDom; }
            set { _widthInfoDom = value; }
        }

        public MelsaNia.BrowserType IEType
        {
            get { return _ietype; }
            set { _ietype = value; }
        }

        public HttpBrowserCapabilities Browser
        {
            get { return _browser; }
            set { _browser = value; }
        }

        /// <summary>
        /// IE8 gets cell padding 0 and every other browser type gets 4. All of them get zero
        /// spacing, a 1px border, the headTableStyle class and fixed table layout, under which
        /// columns are sized from their set widths rather than their content.
        /// </summary>
        private void SetContentTabStyle(HtmlTable HeadTable)
        {
            switch (IEType)
            {
                case MelsaNia.BrowserType.IE8:
                    HeadTable.CellPadding = 0;
                    break;
                default:
                    HeadTable.CellPadding = 4;
                    break;
            }
            HeadTable.CellSpacing = 0;
            HeadTable.Style.Add("table-layout", "fixed");
            HeadTable.Attributes.Add("class", "headTableStyle");
            HeadTable.Attributes.Add("border", "1");
        }

        private bool IsExistsKey(string key)
        {
            bool returnValue = false;
            returnValue = ControlHeadStyleSet.ContainsKey(key);
            return returnValue;
        }

        /// <summary>
        /// Create Grid Head Table
        /// </summary>
        public void CreateHeadTable()
        {
            //put the total number of the columns into the DataColumn Property
            dcCount = SourceData.Tables[0].Columns.Count;
            // CreateHeadRow must run first because CreateHeadTabCol adds each column's width into
            // TableWidth. TableWidth is not reset here, so a second call appends another row and
            // adds to the old total.
            HtmlTableRow hr = CreateHeadRow();
            HeadTable.Rows.Add(hr);
            // Adds 17 for the scroll-cover cell and one per data column. For example, columns of
            // 120 and 100 plus one hidden column give 220 from CreateHeadTabCol, and 220 + 17 + 3
            // = 240.
            TableWidth = TableWidth + 17 + dcCount;
            // Width acts as a minimum: with Width 300 the 240 above becomes 300, while a Width of
            // 0 leaves the sum unchanged.
            if (TableWidth < Width)
            {
                TableWidth = Width;
            }

            ///解决多选和单选在不显示表格垂直滚动条时表格向左边偏移问题
            if (EMGridSupportMultiRow)
            {
                // This 40 pays for the 40px checkbox cell that CreateHeadRow adds in multi-row
                // mode, so 300 becomes 340.
                TableWidth = TableWidth + 40;
            }
            // The width is written both as the HTML attribute and as the CSS width, in pixels.
            this.HeadTable.Width = this.TableWidth + "px";
            HeadTable.Style["width"] = TableWidth + "px";
        }

        /// <summary>
        /// EMGrid ID
        /// </summary>
        public String EMGridID
        {
            get { return _emgridid; }
            set { _emgridid = value; }
        }

        /// <summary>
        /// Whether the grid support sorting
        /// </summary>
        public bool IsSupportSort
        {
            get { return _isSupportSort; }
            set { _isSupportSort = value; }
        }

        /// <summary>
        /// Create Head Tab Row
        /// </summary>
        /// <returns></returns>
        private HtmlTableRow CreateHeadRow()
        {
            HtmlTableRow headTabRow = new HtmlTableRow();
            // The height is set only for positive values; 0 or a negative value leaves the row
            // height to the browser.
            if (HeadRowHeight > 0)
            {
                headTabRow.Style["height"] = HeadRowHeight + "px";
            }
            //增加MultiRow时,要在第一行加checkbox  
            if (EMGridSupportMultiRow)
            {
                // The onclick calls a client function named by this prefix plus findCkeck. For
                // example, EMGridID A1 gives EMGridA1findCkeck(this), so each grid ID gets its own
                // function name.
                string emGridID = "EMGrid" + EMGridID;
                HtmlInputCheckBox cb = new HtmlInputCheckBox();
                cb.Checked = false;
                HtmlTableCell hc = new HtmlTableCell();
                hc.Controls.Add(cb);
                hc.Style["width"] = "40px";
                hc.Attributes["class"] = "EMGridHeadRowCellCss";
                hc.Align = "center";
                hc.Attributes["onclick"] = emGridID.ToString() + "findCkeck(this)";
                headTabRow.Cells.Add(hc);
            }
            //-  Create HeadTabCol for Table which props of the column are determined by DataColumn
            for (int i = 0; i < SourceData.Tables[0].Columns.Count; i++)
            {
                DataColumn dc = SourceData.Tables[0].Columns[i];
                // i is the position among the data columns; CreateHeadTabCol shifts it by one for
                // the resize handler when the checkbox cell comes first.
                HtmlTableCell headTabCol = CreateHeadTabCol(dc, i);
                headTabCol.Attributes["class"] = "EMGridHeadRowCellCss";
                headTabRow.Cells.Add(headTabCol);
            }
            // Create Blank Grid Cell to Cover Scroll Section of the Grid
            HeadSpaceCell(headTabRow);
            // The cells end up in this order: the optional checkbox, one cell per data column, a
            // blank spacer, then the 17px cell whose width CreateHeadTable adds to TableWidth.
            HeadCoverScrollCell(headTabRow);

            return headTabRow;
        }

        private void LeftSpaceHeadCell(HtmlTableRow tabRow)
        {
            HtmlTableCell hc = new HtmlTableCell();
            hc.InnerHtml = "&nbsp;";
            hc.Width = "20px";
            tabRow.Cells.Add(hc);
        }

        private void HeadSpaceCell(HtmlTableRow tabRow)
        {
            HtmlTableCell hc = new HtmlTableCell();
            hc.Attributes["class"] = "EMGridHeadRowCellCss";
            hc.InnerHtml = "&nbsp;";
            tabRow.Cells.Add(hc);
        }

        private void HeadSpaceCell(HtmlTableRow tabRow, string width)
        {
            HtmlTableCell hc = new HtmlTableCell();
            hc.InnerHtml = "&nbsp;";
            hc.Style["width"] = width;
            tabRow.Cells.Add(hc);
        }

        private void HeadCoverScrollCell(HtmlTableRow tabRow)
        {
            HtmlTableCell hc = new HtmlTableCell();
            hc.Width = 17 + "px";
            hc.Attributes["class"] = "EMGridHeadRowCellCss";
            hc.Style["width"] = 17 + "px";
            hc.InnerHtml = "&nbsp;";
            tabRow.Cells.Add(hc);
        }

        /// <summary>
        /// Create Grid Head COl
        /// </summary>
        /// <param name="dc">data column</param>
        /// <param name="colIdx">col index</param>
        /// <returns>head tab col</returns>
        private HtmlTableCell CreateHeadTabCol(DataColumn dc, int colIdx)
        {
            //  Define Grid Header Cells' Properties
            HtmlTableCell headtabCol = new HtmlTableCell();
            // EMFieldName puts the data column name on the cell, separate from the caption that is
            // shown.
            headtabCol.Attributes["EMFieldName"] = dc.ColumnName;
            headtabCol.Attributes.Add("class", "headfont");

            // Each header cell starts with a hidden input holding the column name, placed before
            // any resize span and the caption div.
            headtabCol.InnerHtml = headtabCol.InnerHtml + "<input type=hidden value='" + dc.ColumnName + "' />";

            //  Retrieve Width information from Width Dom
            int txtTabWidth = 0;

            // A column with no entry in ControlHeadStyleSet makes this indexer throw
            // KeyNotFoundException. A Width of -1 means no configured width, so one is computed
            // from the column instead.
            if (ControlHeadStyleSet[dc.ColumnName].Width != -1)
            {
                txtTabWidth = ControlHeadStyleSet[dc.ColumnName].Width;
            }
            else
            {
                txtTabWidth = GetColumnWidth(dc);
            }

            # region addResize
            //增加列宽度拖动功能
            if (ColumnResizeable)
            {
                String emGridID = "EMGrid" + EMGridID;
                if (EMGridSupportMultiRow)
                {
                    // In multi-row mode the checkbox cell takes position 0, so the index passed to
                    // SpMouseDown counts it. colIdx is a local copy, so the caller's loop counter
                    // is not affected.
                    colIdx += 1;
                }

                // IE8 gets the ie8ui-jqgrid-resize class and other browsers get ui-jqgrid-resize.
                // The handler call is the same for both, for example
                // EMGridA1SpMouseDown(event,2,this).
                switch (IEType)
                {
                    case MelsaNia.BrowserType.IE8:
                        headtabCol.InnerHtml = headtabCol.InnerHtml + "<span class=\"ie8ui-jqgrid-resize\" style=\"-moz-user-select: -moz-none\" onmousedown=\"" + emGridID + "SpMouseDown(event," + colIdx + ",this)\" >&nbsp;</span>";
                        break;
                    default:
                        headtabCol.InnerHtml = headtabCol.InnerHtml + "<span class=\"ui-jqgrid-resize\" style=\"-moz-user-select: -moz-none\" onmousedown=\"" + emGridID + "SpMouseDown(event," + colIdx + ",this)\" >&nbsp;</span>";
                        break;
                }
            }
            # endregion addResize
            headtabCol.InnerHtml += "<div>";
            headtabCol.InnerHtml += dc.Caption;
            headtabCol.InnerHtml += "</div>";

            headtabCol.Width = txtTabWidth + "px";

            headtabCol.Style["width"] = txtTabWidth + "px";

            //检查是否该Col需要显示
            if (!ControlHeadStyleSet[dc.ColumnName].Visible)
            {
                // A hidden column keeps its cell, so cell positions still line up with the data
                // columns, but its width becomes 0 and it adds nothing to TableWidth.
                headtabCol.Style.Add("display", "none");
                headtabCol.Width = 0 + "px";
                headtabCol.Style["width"] = 0 + "px";
            }
            // Parses the width attribute back to a number: 120px gives 120, and a hidden column
            // gives 0.
            TableWidth += Convert.ToInt32(headtabCol.Width.Replace("px", ""));

            headtabCol.Style["white-space"] = "nowrap";
            // Type.ToString gives the full type name, such as System.Int32. The six numeric types
            // listed get abbr image_number, while strings and every other type, such as DateTime,
            // get input_text.
            switch (dc.DataType.ToString())
            {
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Double":
                case "System.Single":
                case "System.Decimal":
                    headtabCol.Attributes["abbr"] = "image_number";
                    break;

                case "System.String":
                    headtabCol.Attributes["abbr"] = "input_text";
                    break;
                default:
                    headtabCol.Attributes["abbr"] = "input_text";
                    break;

            }


            return headtabCol;
        }

        /// <summary>
        /// Calculate Column Width Based on String Length and Chinese Charactor
        /// </summary>
        /// <param name="Col">data col</param>
        /// <returns>column width</returns>
        private int GetColumnWidth(DataColumn Col)
        {
            // Every caption character counts as 20px. The larger of caption length × 20 and
            // MaxLength (-1 when no limit is set) is then clamped to the type's range. For
            // example, a string column captioned Name gives 80, raised to 120; a 16-character
            // string caption gives 320, cut to 250; a 6-character caption on an Int32 column gives
            // 120, which lies inside 100–150 and is returned as is.
            int width = 0;
            int adjustedWidth;
            int minWidth;
            int maxWidth;
            int chineseCharWidth = 20;
            int longestString;

            //  Set Minimum and Maximum Widths according to the Data Readers Type 
            switch (Col.DataType.Name.ToUpper())
            {
                // Name is the short type name upper-cased, so only System.String takes the wider
                // 120–250 range.
                case "STRING":
                    minWidth = 120;
                    maxWidth = 250;
                    break;
                default:
                    minWidth = 100;
                    maxWidth = 150;
                    break;
            }

            //  Determine whether String Length or Column Caption Length is groneger
            longestString = Col.Caption.Length * chineseCharWidth > Col.MaxLength ? Col.Caption.Length * chineseCharWidth : Col.MaxLength;

            //  Fit Width within Minimum and Maximum Width
            if (longestString < minWidth)
                return minWidth;
            else if (longestString > maxWidth)
                return maxWidth;
            else
            {
                width = adjustedWidth = longestString;
                return width;
            }
        }

        /// <summary>
        /// Determine Whether String is Chinese
        /// </summary>
        /// <param name="str">checked string</param>
        /// <returns>Whether String is Chinese</returns>
        private bool IsChinese(string str)
        {
            bool chinese = false;
            foreach (char c in str)
            {
                int intCode = c;
                if (intCode >= 19968 && intCode <= 40869)
                {
                    chinese = true; break;
                }
            }

            return chinese;
        }
    }
}
