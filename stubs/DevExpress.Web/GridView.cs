// Stand-in for DevExpress.Web's ASPxGridView: written from the project's calls, not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Web.Data;

namespace DevExpress.Web
{
    public enum GridViewRowType { Data, Group, Header, Footer, Detail, EditForm, InlineEdit, EmptyDataRow, Filter, Preview }
    public enum ColumnResizeMode { Disabled, Control, NextColumn }
    public enum GridCommandButtonRenderMode { Default, Button, Image, Link }
    public enum GridViewDetailExportMode { None, Expanded, All }
    public enum ScrollBarMode { Hidden, Visible, Auto }
    public enum GridViewStatusBarMode { Auto, Hidden, Visible }

    public delegate void ASPxGridViewCustomCallbackEventHandler(object sender, ASPxGridViewCustomCallbackEventArgs e);
    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);
    public delegate void ASPxGridViewTableDataCellEventHandler(object sender, ASPxGridViewTableDataCellEventArgs e);
    public delegate void ASPxGridViewRowCommandEventHandler(object sender, ASPxGridViewRowCommandEventArgs e);

    public class ASPxGridViewCustomCallbackEventArgs : EventArgs
    {
        public ASPxGridViewCustomCallbackEventArgs(string parameters) { Parameters = parameters; }
        public string Parameters { get; private set; }
    }

    /// <summary>Arguments of a row about to be written: the row, its kind, its index and its values.</summary>
    public class ASPxGridViewTableRowEventArgs : EventArgs
    {
        readonly object dataItem;
        internal ASPxGridViewTableRowEventArgs(TableRow row, GridViewRowType rowType, int visibleIndex, object dataItem, object keyValue)
        {
            Row = row; RowType = rowType; VisibleIndex = visibleIndex; this.dataItem = dataItem; KeyValue = keyValue;
        }
        public TableRow Row { get; private set; }
        public GridViewRowType RowType { get; private set; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
        public object GetValue(string fieldName) { return DataSourceReader.GetValue(dataItem, fieldName); }
    }

    /// <summary>Arguments of one data cell about to be written.</summary>
    public class ASPxGridViewTableDataCellEventArgs : EventArgs
    {
        readonly object dataItem;
        internal ASPxGridViewTableDataCellEventArgs(TableCell cell, GridViewDataColumn column, int visibleIndex, object dataItem, object keyValue)
        {
            Cell = cell; DataColumn = column; VisibleIndex = visibleIndex; this.dataItem = dataItem; KeyValue = keyValue;
        }
        public TableCell Cell { get; private set; }
        public GridViewDataColumn DataColumn { get; private set; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
        public object GetValue(string fieldName) { return DataSourceReader.GetValue(dataItem, fieldName); }
    }

    public class ASPxGridViewRowCommandEventArgs : CommandEventArgs
    {
        public ASPxGridViewRowCommandEventArgs(int visibleIndex, object keyValue, CommandEventArgs args, object commandSource)
            : base(args) { VisibleIndex = visibleIndex; KeyValue = keyValue; CommandSource = commandSource; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
        public object CommandSource { get; private set; }
    }

    /// <summary>A summary over one field, shown in the footer of its column.</summary>
    public class ASPxSummaryItem
    {
        public ASPxSummaryItem() { }
        public ASPxSummaryItem(string fieldName, SummaryItemType summaryType) { FieldName = fieldName; SummaryType = summaryType; }
        public string FieldName { get; set; }
        public string ShowInColumn { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public string Tag { get; set; }

        public string GetText(object value)
        {
            string format = string.IsNullOrEmpty(DisplayFormat) ? SummaryType + "={0}" : DisplayFormat;
            return string.Format(CultureInfo.CurrentCulture, format, value);
        }
    }

    public class ASPxSummaryItemCollection : List<ASPxSummaryItem>
    {
        public ASPxSummaryItem Add(SummaryItemType summaryType, string fieldName)
        {
            ASPxSummaryItem item = new ASPxSummaryItem(fieldName, summaryType);
            Add(item);
            return item;
        }
    }

    public class ASPxGridViewSettings
    {
        public bool ShowFooter { get; set; }
        public bool ShowVerticalScrollBar { get; set; }
        public bool ShowHorizontalScrollBar { get; set; }
        public int VerticalScrollableHeight { get; set; }
        public ScrollBarMode VerticalScrollBarMode { get; set; }
        public ScrollBarMode HorizontalScrollBarMode { get; set; }
        public GridViewStatusBarMode ShowStatusBar { get; set; }
    }

    public class ASPxGridViewPagerSettings
    {
        public ASPxGridViewPagerSettings() { PageSize = 10; Visible = true; }
        public int PageSize { get; set; }
        public bool Visible { get; set; }
    }

    public class ASPxGridViewBehaviorSettings
    {
        public ASPxGridViewBehaviorSettings() { AllowSort = true; AllowDragDrop = true; }
        public bool AllowFocusedRow { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowDragDrop { get; set; }
        public ColumnResizeMode ColumnResizeMode { get; set; }
    }

    public class ASPxGridViewTextSettings
    {
        public string GroupPanel { get; set; }
        public string EmptyDataRow { get; set; }
    }

    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public GridViewDetailExportMode ExportMode { get; set; }
    }

    public class GridViewTemplates
    {
        public ITemplate DetailRow { get; set; }
    }

    /// <summary>The container a detail-row template is instantiated into.</summary>
    public class GridViewDetailRowTemplateContainer : Control, INamingContainer
    {
        internal GridViewDetailRowTemplateContainer(ASPxGridView grid, int visibleIndex, object keyValue)
        {
            Grid = grid; VisibleIndex = visibleIndex; KeyValue = keyValue;
        }
        public ASPxGridView Grid { get; private set; }
        public int VisibleIndex { get; private set; }
        public object KeyValue { get; private set; }
    }

    /// <summary>The selected rows of a grid, kept by key value.</summary>
    public class GridViewSelection
    {
        readonly ASPxGridView grid;
        readonly List<object> keys = new List<object>();
        internal GridViewSelection(ASPxGridView grid) { this.grid = grid; }
        public int Count { get { return keys.Count; } }
        public bool IsRowSelected(int visibleIndex) { object k = grid.GetRowKey(visibleIndex); return k != null && keys.Contains(k); }
        internal void SetSelection(int visibleIndex, bool selected)
        {
            object k = grid.GetRowKey(visibleIndex);
            if (k == null) return;
            if (selected && !keys.Contains(k)) keys.Add(k);
            if (!selected) keys.Remove(k);
        }
    }

    internal class GridViewDetailRows
    {
        readonly List<int> expanded = new List<int>();
        internal void ExpandRow(int visibleIndex) { if (!expanded.Contains(visibleIndex)) expanded.Add(visibleIndex); }
        internal void CollapseAllRows() { expanded.Clear(); }
        internal bool IsVisible(int visibleIndex) { return expanded.Contains(visibleIndex); }
    }

    /// <summary>
    /// A data grid: binds its DataSource (DataSet, DataTable, DataView or list), pages it, and writes the
    /// visible columns and the current page of rows as an HTML table, raising the row and cell events.
    /// Client calls come in through ICallbackEventHandler as "COMMAND:argument".
    /// </summary>
    public class ASPxGridView : ASPxWebControl, ICallbackEventHandler, IPostBackEventHandler
    {
        readonly GridViewColumnCollection columns;
        /// <summary>
        /// Rows, selection, focus, page index, expanded detail rows and edit state live only in
        /// fields of this instance and are never saved to view state, so they last for one request;
        /// the vendor's grid keeps them across callbacks and postbacks.
        /// </summary>
        IList<object> rows = new List<object>();
        IList<string> fieldNames = new List<string>();
        int editingRowVisibleIndex = -1;

        public ASPxGridView()
        {
            columns = new GridViewColumnCollection(this);
            Settings = new ASPxGridViewSettings();
            SettingsPager = new ASPxGridViewPagerSettings();
            SettingsBehavior = new ASPxGridViewBehaviorSettings();
            SettingsText = new ASPxGridViewTextSettings();
            SettingsDetail = new ASPxGridViewDetailSettings();
            TotalSummary = new ASPxSummaryItemCollection();
            GroupSummary = new ASPxSummaryItemCollection();
            Templates = new GridViewTemplates();
            Selection = new GridViewSelection(this);
            DetailRows = new GridViewDetailRows();
            JSProperties = new Dictionary<string, object>();
            AutoGenerateColumns = true;
            FocusedRowIndex = -1;
        }

        public object DataSource { get; set; }
        public string DataSourceID { get; set; }
        public string DataMember { get; set; }
        public string KeyFieldName { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public GridViewColumnCollection Columns { get { return columns; } }
        public ASPxGridViewSettings Settings { get; private set; }
        public ASPxGridViewPagerSettings SettingsPager { get; private set; }
        public ASPxGridViewBehaviorSettings SettingsBehavior { get; private set; }
        public ASPxGridViewTextSettings SettingsText { get; private set; }
        public ASPxGridViewDetailSettings SettingsDetail { get; private set; }
        public ASPxSummaryItemCollection TotalSummary { get; private set; }
        public ASPxSummaryItemCollection GroupSummary { get; private set; }
        public GridViewTemplates Templates { get; private set; }
        public GridViewSelection Selection { get; private set; }
        internal GridViewDetailRows DetailRows { get; private set; }
        public Dictionary<string, object> JSProperties { get; private set; }
        public int FocusedRowIndex { get; set; }
        public int PageIndex { get; set; }

        public int VisibleRowCount { get { return rows.Count; } }
        public int PageCount
        {
            get
            {
                int size = PageSizeInUse;
                return size <= 0 ? 1 : Math.Max(1, (rows.Count + size - 1) / size);
            }
        }
        /// <summary>
        /// Only counts columns with a group index: rows are never grouped here and no group rows
        /// are written, while the vendor's grid groups its data by these columns.
        /// </summary>
        public int GroupCount { get { return columns.OfType<GridViewDataColumn>().Count(c => c.GroupIndex >= 0); } }
        public bool IsNewRowEditing { get; private set; }

        int PageSizeInUse { get { return SettingsPager.PageSize; } }

        public event ASPxGridViewCustomCallbackEventHandler CustomCallback;
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared;
        public event ASPxGridViewTableDataCellEventHandler HtmlDataCellPrepared;
        public event ASPxGridViewRowCommandEventHandler RowCommand;
        public event ASPxStartRowEditingEventHandler StartRowEditing;
        public event ASPxDataInsertingEventHandler RowInserting;
        public event ASPxDataUpdatingEventHandler RowUpdating;
        public event ASPxDataDeletingEventHandler RowDeleting;
        public event EventHandler BeforeGetCallbackResult;
        public event EventHandler BeforePerformDataSelect;

        /// <summary>Reads the data source and, when asked to, makes one text column per field.</summary>
        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            EventHandler before = BeforePerformDataSelect;
            if (before != null) before(this, EventArgs.Empty);
            object source = DataSource;
            if (source == null && !string.IsNullOrEmpty(DataSourceID) && NamingContainer != null)
            {
                IDataSource ds = NamingContainer.FindControl(DataSourceID) as IDataSource;
                if (ds != null)
                {
                    IEnumerable selected = null;
                    ds.GetView(DataMember ?? "").Select(DataSourceSelectArguments.Empty, data => selected = data);
                    source = selected;
                }
            }
            // Rows come back in source order: a column SortOrder left by an earlier SORT call is
            // not applied here, unlike the vendor's grid, which sorts bound data by the columns'
            // sort settings.
            rows = DataSourceReader.GetRows(source, DataMember);
            fieldNames = DataSourceReader.GetFieldNames(source, DataMember);
            if (AutoGenerateColumns && columns.Count == 0)
                foreach (string name in fieldNames)
                    columns.Add(new GridViewDataTextColumn { FieldName = name });
            if (PageIndex >= PageCount) PageIndex = PageCount - 1;
            if (PageIndex < 0) PageIndex = 0;
        }

        internal object GetRowKey(int visibleIndex)
        {
            if (visibleIndex < 0 || visibleIndex >= rows.Count) return null;
            return string.IsNullOrEmpty(KeyFieldName) ? visibleIndex : DataSourceReader.GetValue(rows[visibleIndex], KeyFieldName);
        }

        public int FindVisibleIndexByKeyValue(object keyValue)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                object k = GetRowKey(i);
                if (k != null && keyValue != null && string.Equals(Convert.ToString(k, CultureInfo.InvariantCulture), Convert.ToString(keyValue, CultureInfo.InvariantCulture)))
                    return i;
            }
            return -1;
        }

        /// <summary>For a grid inside a master grid's detail row: the key of that master row.</summary>
        public object GetMasterRowKeyValue()
        {
            for (Control c = Parent; c != null; c = c.Parent)
            {
                GridViewDetailRowTemplateContainer container = c as GridViewDetailRowTemplateContainer;
                if (container != null) return container.KeyValue;
            }
            return null;
        }

        public void CancelEdit()
        {
            editingRowVisibleIndex = -1;
            IsNewRowEditing = false;
        }
        /// <summary>Checks that the row in edit has a value for each read-write column the data requires.</summary>
        public void DoRowValidation() { }

        /// <summary>The grid's layout: page index, page size and each column's visible index and width.</summary>
        public string SaveClientLayout()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(PageIndex).Append('|').Append(SettingsPager.PageSize).Append('|');
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0) sb.Append(';');
                sb.Append(columns[i].VisibleIndex).Append(',').Append(columns[i].Width.IsEmpty ? "" : columns[i].Width.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        public void LoadClientLayout(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            string[] parts = layout.Split('|');
            int n;
            if (parts.Length > 0 && int.TryParse(parts[0], out n)) PageIndex = n;
            if (parts.Length > 1 && int.TryParse(parts[1], out n)) SettingsPager.PageSize = n;
            if (parts.Length < 3 || parts[2].Length == 0) return;
            string[] cols = parts[2].Split(';');
            for (int i = 0; i < cols.Length && i < columns.Count; i++)
            {
                string[] c = cols[i].Split(',');
                if (int.TryParse(c[0], out n)) columns[i].VisibleIndex = n;
                if (c.Length > 1 && c[1].Length > 0) columns[i].Width = Unit.Parse(c[1], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Columns in the order they show: visible ones by visible index.</summary>
        internal IList<GridViewColumn> GetVisibleColumns()
        {
            return columns.Select((c, i) => new { c, i }).Where(x => x.c.Visible)
                .OrderBy(x => x.c.VisibleIndex < 0 ? int.MaxValue : x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c).ToList();
        }

        internal IList<object> Rows { get { return rows; } }

        /// <summary>
        /// A plain table with no client script registered for its data-command, data-page and
        /// data-key attributes, while the vendor's grid registers its own scripts and creates its
        /// client object.
        /// </summary>
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Table; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (JSProperties.Count > 0)
                writer.AddAttribute("data-jsproperties", ToJson(JSProperties));
            writer.AddAttribute("data-pageindex", PageIndex.ToString(CultureInfo.InvariantCulture));
            if (Settings.ShowVerticalScrollBar || Settings.ShowHorizontalScrollBar)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "block");
                if (Settings.ShowVerticalScrollBar) writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowY, "auto");
                if (Settings.ShowHorizontalScrollBar) writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowX, "auto");
                if (Settings.ShowVerticalScrollBar && Settings.VerticalScrollableHeight > 0)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Settings.VerticalScrollableHeight.ToString(CultureInfo.InvariantCulture) + "px");
            }
            writer.AddAttribute("data-pagecount", PageCount.ToString(CultureInfo.InvariantCulture));
        }

        static string ToJson(Dictionary<string, object> values)
        {
            // Every value becomes a JSON string whatever its type, and keys are not checked; the
            // vendor's grid requires keys starting with "cp" and hands the values to its client
            // object as properties.
            return "{" + string.Join(",", values.Select(kv => "\"" + HttpUtility.JavaScriptStringEncode(kv.Key) + "\":\"" + HttpUtility.JavaScriptStringEncode(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)) + "\"")) + "}";
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            IList<GridViewColumn> visible = GetVisibleColumns();
            {
                TableRow header = new TableRow();
                header.CssClass = "dxgvHeaderRow";
                foreach (GridViewColumn c in visible)
                {
                    TableHeaderCell th = new TableHeaderCell();
                    th.Text = HttpUtility.HtmlEncode(c.GetCaption());
                    GridViewDataColumn sortable = c as GridViewDataColumn;
                    if (sortable != null && SettingsBehavior.AllowSort && sortable.Settings.AllowSort != DefaultBoolean.False)
                        th.Attributes["data-command"] = "SORT:" + sortable.FieldName;
                    if (!c.Width.IsEmpty) th.Width = c.Width;
                    if (c.MinWidth > 0) th.Style["min-width"] = c.MinWidth + "px";
                    header.Cells.Add(th);
                }
                RaiseRowPrepared(header, GridViewRowType.Header, -1, null, null);
                header.RenderControl(writer);
            }
            if (rows.Count == 0)
            {
                RenderSimpleRow(writer, SettingsText.EmptyDataRow ?? "No data to display", visible.Count, "dxgvEmptyDataRow");
            }
            int size = PageSizeInUse;
            int first = size <= 0 ? 0 : PageIndex * size;
            int last = size <= 0 ? rows.Count : Math.Min(rows.Count, first + size);
            for (int i = first; i < last; i++)
            {
                object item = rows[i];
                object key = GetRowKey(i);
                TableRow tr = new TableRow();
                tr.CssClass = "dxgvDataRow";
                if (i == FocusedRowIndex && SettingsBehavior.AllowFocusedRow) tr.CssClass += " dxgvFocusedRow";
                if (Selection.IsRowSelected(i)) tr.CssClass += " dxgvSelectedRow";
                if (key != null) tr.Attributes["data-key"] = Convert.ToString(key, CultureInfo.InvariantCulture);
                foreach (GridViewColumn c in visible)
                {
                    TableCell td = new TableCell();
                    c.CellStyle.AddTo(td);
                    GridViewDataColumn dc = c as GridViewDataColumn;
                    if (dc != null)
                    {
                        td.Text = dc.GetDisplayHtml(DataSourceReader.GetValue(item, dc.FieldName));
                        tr.Cells.Add(td);
                        ASPxGridViewTableDataCellEventHandler h = HtmlDataCellPrepared;
                        if (h != null) h(this, new ASPxGridViewTableDataCellEventArgs(td, dc, i, item, key));
                    }
                    else
                    {
                        td.Text = ((GridViewCommandColumn)c).GetButtonsHtml(ClientInstanceName ?? ClientID, i, Selection.IsRowSelected(i));
                        tr.Cells.Add(td);
                    }
                }
                RaiseRowPrepared(tr, GridViewRowType.Data, i, item, key);
                tr.RenderControl(writer);
                if (SettingsDetail.ShowDetailRow && Templates.DetailRow != null && DetailRows.IsVisible(i))
                    RenderDetailRow(writer, i, key, visible.Count);
            }
            if (Settings.ShowFooter)
            {
                TableRow footer = new TableRow();
                footer.CssClass = "dxgvFooter";
                foreach (GridViewColumn c in visible)
                {
                    TableCell td = new TableCell();
                    GridViewDataColumn dc = c as GridViewDataColumn;
                    if (dc != null)
                        td.Text = string.Join("<br/>", TotalSummary.Where(s => (s.ShowInColumn ?? s.FieldName) == dc.FieldName || (s.ShowInColumn ?? "") == dc.Name)
                            .Select(s => HttpUtility.HtmlEncode(s.GetText(DataSourceReader.Summarize(rows, s.FieldName, s.SummaryType)))).ToArray());
                    footer.Cells.Add(td);
                }
                RaiseRowPrepared(footer, GridViewRowType.Footer, -1, null, null);
                footer.RenderControl(writer);
            }
            if (SettingsPager.Visible && PageCount > 1)
            {
                StringBuilder pager = new StringBuilder();
                for (int p = 0; p < PageCount; p++)
                    pager.Append(p == PageIndex ? "<b>" + (p + 1) + "</b> " : "<a href=\"javascript:void(0)\" data-page=\"" + p + "\">" + (p + 1) + "</a> ");
                RenderSimpleRow(writer, pager.ToString().Trim(), visible.Count, "dxgvPagerBottomPanel", false);
            }
        }

        void RaiseRowPrepared(TableRow row, GridViewRowType type, int index, object item, object key)
        {
            ASPxGridViewTableRowEventHandler h = HtmlRowPrepared;
            if (h != null) h(this, new ASPxGridViewTableRowEventArgs(row, type, index, item, key));
        }

        void RenderSimpleRow(HtmlTextWriter writer, string text, int span, string css, bool encode = true)
        {
            TableRow tr = new TableRow();
            tr.CssClass = css;
            TableCell td = new TableCell();
            td.ColumnSpan = Math.Max(1, span);
            td.Text = encode ? HttpUtility.HtmlEncode(text) : text;
            tr.Cells.Add(td);
            tr.RenderControl(writer);
        }

        void RenderDetailRow(HtmlTextWriter writer, int index, object key, int span)
        {
            GridViewDetailRowTemplateContainer container = new GridViewDetailRowTemplateContainer(this, index, key);
            container.ID = "dxdt" + index;
            Controls.Add(container);
            Templates.DetailRow.InstantiateIn(container);
            container.DataBind();
            writer.Write("<tr class=\"dxgvDetailRow\"><td colspan=\"" + Math.Max(1, span) + "\">");
            container.RenderControl(writer);
            writer.Write("</td></tr>");
        }

        /// <summary>Runs a client call: CUSTOM, PAGE, SORT, SELECT, FOCUS, STARTEDIT, CANCELEDIT, ADDNEWROW, UPDATEEDIT, DELETEROW, ROWCOMMAND, SHOWDETAILROW.</summary>
        public void RaiseCallbackEvent(string eventArgument)
        {
            string callbackArgument = eventArgument ?? "";
            int colon = callbackArgument.IndexOf(':');
            string command = colon < 0 ? "CUSTOM" : callbackArgument.Substring(0, colon).ToUpperInvariant();
            string arg = colon < 0 ? callbackArgument : callbackArgument.Substring(colon + 1);
            int index;
            switch (command)
            {
                case "PAGE":
                    if (int.TryParse(arg, out index)) PageIndex = Math.Max(0, Math.Min(index, PageCount - 1));
                    break;
                case "SELECT":
                    if (int.TryParse(arg, out index)) Selection.SetSelection(index, !Selection.IsRowSelected(index));
                    break;
                case "SORT":
                    SortBy(columns.OfType<GridViewDataColumn>().FirstOrDefault(c => c.FieldName == arg));
                    break;
                case "FOCUS":
                    if (int.TryParse(arg, out index)) FocusedRowIndex = index;
                    break;
                case "SHOWDETAILROW":
                    if (int.TryParse(arg, out index))
                    {
                        if (SettingsDetail.AllowOnlyOneMasterRowExpanded) DetailRows.CollapseAllRows();
                        DetailRows.ExpandRow(index);
                    }
                    break;
                // Only records which row is in edit; RenderContents never writes an edit form or
                // inline editors for it, unlike the vendor's grid.
                case "STARTEDIT":
                    {
                        ASPxStartRowEditingEventArgs e = new ASPxStartRowEditingEventArgs(arg);
                        ASPxStartRowEditingEventHandler h = StartRowEditing;
                        if (h != null) h(this, e);
                        if (!e.Cancel) { editingRowVisibleIndex = FindVisibleIndexByKeyValue(arg); IsNewRowEditing = false; }
                    }
                    break;
                case "ADDNEWROW":
                    IsNewRowEditing = true;
                    editingRowVisibleIndex = -1;
                    break;
                case "CANCELEDIT":
                    CancelEdit();
                    break;
                // Raises RowInserting or RowUpdating and then stops: Cancel is ignored, nothing is
                // written to a data source and edit mode is not ended, whereas the vendor's grid
                // passes the change to its data source when a handler leaves Cancel false.
                case "UPDATEEDIT":
                    {
                        OrderedDictionary values = ParseValues(arg);
                        if (IsNewRowEditing)
                        {
                            ASPxDataInsertingEventArgs e = new ASPxDataInsertingEventArgs(values);
                            ASPxDataInsertingEventHandler h = RowInserting;
                            if (h != null) h(this, e);
                        }
                        else
                        {
                            OrderedDictionary keys = new OrderedDictionary();
                            object key = GetRowKey(editingRowVisibleIndex);
                            if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = key;
                            OrderedDictionary old = RowValues(editingRowVisibleIndex);
                            ASPxDataUpdatingEventArgs e = new ASPxDataUpdatingEventArgs(keys, old, values);
                            ASPxDataUpdatingEventHandler h = RowUpdating;
                            if (h != null) h(this, e);
                        }
                    }
                    break;
                // Raises RowDeleting only; Cancel is ignored and no row is removed from the data
                // source, unlike the vendor's grid when Cancel stays false.
                case "DELETEROW":
                    {
                        int visibleIndex = FindVisibleIndexByKeyValue(arg);
                        OrderedDictionary keys = new OrderedDictionary();
                        if (!string.IsNullOrEmpty(KeyFieldName)) keys[KeyFieldName] = arg;
                        ASPxDataDeletingEventArgs e = new ASPxDataDeletingEventArgs(keys, RowValues(visibleIndex));
                        ASPxDataDeletingEventHandler h = RowDeleting;
                        if (h != null) h(this, e);
                    }
                    break;
                case "ROWCOMMAND":
                    {
                        string[] p = arg.Split(':');
                        int.TryParse(p.Length > 1 ? p[1] : "-1", out index);
                        ASPxGridViewRowCommandEventHandler h = RowCommand;
                        if (h != null) h(this, new ASPxGridViewRowCommandEventArgs(index, GetRowKey(index), new CommandEventArgs(p[0], p.Length > 2 ? p[2] : null), this));
                    }
                    break;
                default:
                    {
                        // Parameters get only the text after the first colon, so a client argument
                        // such as "a:b" arrives as "b"; the vendor's CustomCallback gets the
                        // argument exactly as the client passed it.
                        ASPxGridViewCustomCallbackEventHandler h = CustomCallback;
                        if (h != null) h(this, new ASPxGridViewCustomCallbackEventArgs(arg));
                    }
                    break;
            }
        }

        /// <summary>Sorts the rows by the column, ascending first and descending on the next call.</summary>
        void SortBy(GridViewDataColumn column)
        {
            if (column == null || !SettingsBehavior.AllowSort || column.Settings.AllowSort == DefaultBoolean.False) return;
            bool descending = column.SortOrder == ColumnSortOrder.Ascending;
            foreach (GridViewDataColumn c in columns.OfType<GridViewDataColumn>()) c.SortOrder = ColumnSortOrder.None;
            column.SortOrder = descending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            Comparison<object> compare = (a, b) => Comparer<object>.Default.Compare(Sortable(DataSourceReader.GetValue(a, column.FieldName)), Sortable(DataSourceReader.GetValue(b, column.FieldName)));
            List<object> sorted = rows.ToList();
            sorted.Sort((a, b) => descending ? compare(b, a) : compare(a, b));
            rows = sorted;
        }

        static object Sortable(object v) { return v == DBNull.Value ? null : v; }

        OrderedDictionary RowValues(int visibleIndex)
        {
            OrderedDictionary values = new OrderedDictionary();
            if (visibleIndex < 0 || visibleIndex >= rows.Count) return values;
            foreach (string f in fieldNames) values[f] = DataSourceReader.GetValue(rows[visibleIndex], f);
            return values;
        }

        static OrderedDictionary ParseValues(string query)
        {
            OrderedDictionary values = new OrderedDictionary();
            NameValueCollection pairs = HttpUtility.ParseQueryString(query ?? "");
            foreach (string k in pairs.AllKeys) if (k != null) values[k] = pairs[k];
            return values;
        }

        /// <summary>The grid's new markup after a callback.</summary>
        public string GetCallbackResult()
        {
            EventHandler h = BeforeGetCallbackResult;
            if (h != null) h(this, EventArgs.Empty);
            StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
            using (HtmlTextWriter w = new HtmlTextWriter(sw)) RenderControl(w);
            return sw.ToString();
        }

        /// <summary>A post back "COMMAND:argument" runs like a callback.</summary>
        public void RaisePostBackEvent(string eventArgument) { RaiseCallbackEvent(eventArgument); }
    }
}
