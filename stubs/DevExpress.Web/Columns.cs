// Stand-in for DevExpress.Web's grid columns and edit properties: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.Web
{
    public enum ColumnSortMode { Default, Value, DisplayText }
    public enum GridHeaderFilterMode { Default, List, CheckedList }
    public enum EditFormat { Date, DateTime, Time, Custom }
    public enum SpinEditNumberType { Float, Integer }
    public enum ButtonEditPosition { Right, Left }

    /// <summary>A style kept as values and written to a table cell.</summary>
    public class AppearanceStyle
    {
        public AppearanceStyle() { Paddings = new Paddings(); Wrap = DefaultBoolean.Default; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public string CssClass { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }
        public DefaultBoolean Wrap { get; set; }
        public Paddings Paddings { get; private set; }
        public Unit Height { get; set; }
        public Unit Width { get; set; }

        internal void AddTo(WebControl cell)
        {
            if (!BackColor.IsEmpty) cell.BackColor = BackColor;
            if (!ForeColor.IsEmpty) cell.ForeColor = ForeColor;
            if (!string.IsNullOrEmpty(CssClass)) cell.CssClass = CssClass;
            if (HorizontalAlign != HorizontalAlign.NotSet) cell.Style["text-align"] = HorizontalAlign.ToString().ToLowerInvariant();
            if (Wrap == DefaultBoolean.False) cell.Style["white-space"] = "nowrap";
            if (!Height.IsEmpty) cell.Height = Height;
            Paddings.AddTo(cell);
        }
    }

    public class Paddings
    {
        public Unit Padding { get; set; }
        public Unit PaddingLeft { get; set; }
        public Unit PaddingRight { get; set; }
        public Unit PaddingTop { get; set; }
        public Unit PaddingBottom { get; set; }

        internal void AddTo(WebControl c)
        {
            if (!Padding.IsEmpty) c.Style["padding"] = Padding.ToString(CultureInfo.InvariantCulture);
            if (!PaddingLeft.IsEmpty) c.Style["padding-left"] = PaddingLeft.ToString(CultureInfo.InvariantCulture);
            if (!PaddingRight.IsEmpty) c.Style["padding-right"] = PaddingRight.ToString(CultureInfo.InvariantCulture);
            if (!PaddingTop.IsEmpty) c.Style["padding-top"] = PaddingTop.ToString(CultureInfo.InvariantCulture);
            if (!PaddingBottom.IsEmpty) c.Style["padding-bottom"] = PaddingBottom.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class GridViewColumnSettings
    {
        public GridViewColumnSettings() { AllowDragDrop = DefaultBoolean.Default; AllowSort = DefaultBoolean.Default; }
        public DefaultBoolean AllowDragDrop { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowAutoFilter { get; set; }
        public DefaultBoolean AllowHeaderFilter { get; set; }
        public GridHeaderFilterMode HeaderFilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
    }

    public class GridColumnEditFormSettings
    {
        public DefaultBoolean Visible { get; set; }
        public int ColumnSpan { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>A column of the grid: caption, width, visibility and place.</summary>
    public abstract class GridViewColumn
    {
        bool visible = true;
        protected GridViewColumn() { VisibleIndex = -1; CellStyle = new AppearanceStyle(); HeaderStyle = new AppearanceStyle(); FooterCellStyle = new AppearanceStyle(); }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public Unit Width { get; set; }
        public int MinWidth { get; set; }
        public int ExportWidth { get; set; }
        public int VisibleIndex { get; set; }
        /// <summary>The column's place in the grid's columns; setting it moves the column there.</summary>
        public int Index
        {
            get { return Grid == null ? -1 : Grid.Columns.IndexOf(this); }
            set
            {
                if (Grid == null) return;
                GridViewColumnCollection cols = Grid.Columns;
                cols.Remove(this);
                cols.Insert(Math.Max(0, Math.Min(value, cols.Count)), this);
            }
        }
        public bool Visible { get { return visible; } set { visible = value; } }
        public AppearanceStyle CellStyle { get; private set; }
        public AppearanceStyle HeaderStyle { get; private set; }
        public AppearanceStyle FooterCellStyle { get; private set; }
        public DefaultBoolean AllowDragDrop { get; set; }
        public bool FixedStyle { get; set; }
        internal ASPxGridView Grid { get; set; }
        public virtual string GetCaption() { return Caption ?? Name ?? ""; }
        public override string ToString() { return GetCaption(); }

        /// <summary>Shows or hides the column; a shown column goes back to the end of the visible ones.</summary>
        public void SetColVisible(bool visible)
        {
            if (visible && !Visible && Grid != null) VisibleIndex = Grid.Columns.Where(c => c.Visible).Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max() + 1;
            Visible = visible;
        }
    }

    /// <summary>A column showing one field of the data, formatted by its edit properties.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        EditPropertiesBase properties;
        public GridViewDataColumn() { GroupIndex = -1; Settings = new GridViewColumnSettings(); EditFormSettings = new GridColumnEditFormSettings(); }
        public GridViewDataColumn(string fieldName) : this() { FieldName = fieldName; }
        public GridViewDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public string FieldName { get; set; }
        public bool ReadOnly { get; set; }
        public int GroupIndex { get; set; }
        public int SortIndex { get; set; }
        public ColumnSortOrder SortOrder { get; set; }
        public GridViewColumnSettings Settings { get; private set; }
        public GridColumnEditFormSettings EditFormSettings { get; private set; }
        public string UnboundExpression { get; set; }
        public EditPropertiesBase PropertiesEdit
        {
            get { return properties ?? (properties = CreateEditProperties()); }
            set { properties = value; }
        }
        protected virtual EditPropertiesBase CreateEditProperties() { return new TextBoxProperties(); }
        public override string GetCaption() { return Caption ?? FieldName ?? Name ?? ""; }

        /// <summary>The cell's markup: the value as the edit properties show it.</summary>
        public virtual string GetDisplayHtml(object value) { return HttpUtility.HtmlEncode(PropertiesEdit.GetDisplayText(value)); }
    }

    public class GridViewDataTextColumn : GridViewDataColumn
    {
        public TextBoxProperties PropertiesTextEdit { get { return (TextBoxProperties)PropertiesEdit; } }
    }

    public class GridViewDataMemoColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new MemoProperties(); }
        public MemoProperties PropertiesMemoEdit { get { return (MemoProperties)PropertiesEdit; } }
    }

    public class GridViewDataSpinEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new SpinEditProperties(); }
        public SpinEditProperties PropertiesSpinEdit { get { return (SpinEditProperties)PropertiesEdit; } }
    }

    public class GridViewDataDateColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new DateEditProperties(); }
        public DateEditProperties PropertiesDateEdit { get { return (DateEditProperties)PropertiesEdit; } }
    }

    public class GridViewDataTimeEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new TimeEditProperties(); }
        public TimeEditProperties PropertiesTimeEdit { get { return (TimeEditProperties)PropertiesEdit; } }
    }

    public class GridViewDataCheckColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new CheckBoxProperties(); }
        public CheckBoxProperties PropertiesCheckEdit { get { return (CheckBoxProperties)PropertiesEdit; } }
        public override string GetDisplayHtml(object value)
        {
            bool on = value != null && value != DBNull.Value && (value is bool ? (bool)value : value.ToString() == "1" || value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase));
            return "<input type=\"checkbox\" disabled=\"disabled\"" + (on ? " checked=\"checked\"" : "") + " />";
        }
    }

    public class GridViewDataComboBoxColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new ComboBoxProperties(); }
        public ComboBoxProperties PropertiesComboBox { get { return (ComboBoxProperties)PropertiesEdit; } }
    }

    public class GridViewDataButtonEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new ButtonEditProperties(); }
        public ButtonEditProperties PropertiesButtonEdit { get { return (ButtonEditProperties)PropertiesEdit; } }
    }

    public class GridViewCommandColumnButton
    {
        public GridViewCommandColumnButton(string command, string text) { Command = command; Text = text; }
        internal string Command { get; private set; }
        public bool Visible { get; set; }
        public string Text { get; set; }
        public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
        ImageProperties image;
    }

    public class GridViewCommandColumnCustomButton
    {
        public GridViewCommandColumnCustomButton() { Visibility = GridViewCustomButtonVisibility.AllDataRows; }
        public string ID { get; set; }
        public string Text { get; set; }
        public ImageProperties Image { get { return image ?? (image = new ImageProperties()); } }
        ImageProperties image;
        public GridViewCustomButtonVisibility Visibility { get; set; }
    }

    public enum GridViewCustomButtonVisibility { AllDataRows, BrowsableRow, EditableRow, FilterRow, Invisible }

    public class GridViewCommandColumnCustomButtonCollection : List<GridViewCommandColumnCustomButton> { }

    /// <summary>A column of command links (select box, edit, new, delete and custom buttons) that call back into the grid.</summary>
    public class GridViewCommandColumn : GridViewColumn
    {
        public GridViewCommandColumn()
        {
            EditButton = new GridViewCommandColumnButton("STARTEDIT", "Edit");
            NewButton = new GridViewCommandColumnButton("ADDNEWROW", "New");
            DeleteButton = new GridViewCommandColumnButton("DELETEROW", "Delete");
            SelectButton = new GridViewCommandColumnButton("SELECT", "Select");
            CustomButtons = new GridViewCommandColumnCustomButtonCollection();
        }
        public GridViewCommandColumn(string caption) : this() { Caption = caption; }
        public bool ShowSelectCheckbox { get; set; }
        public GridCommandButtonRenderMode ButtonType { get; set; }
        public GridViewCommandColumnButton EditButton { get; private set; }
        public GridViewCommandColumnButton NewButton { get; private set; }
        public GridViewCommandColumnButton DeleteButton { get; private set; }
        public GridViewCommandColumnButton SelectButton { get; private set; }
        public GridViewCommandColumnCustomButtonCollection CustomButtons { get; private set; }

        internal string GetButtonsHtml(string gridName, int visibleIndex, bool selected)
        {
            StringBuilder sb = new StringBuilder();
            if (ShowSelectCheckbox)
                sb.AppendFormat("<input type=\"checkbox\" data-command=\"SELECT:{0}\"{1} />", visibleIndex, selected ? " checked=\"checked\"" : "");
            foreach (GridViewCommandColumnButton b in new[] { SelectButton, EditButton, NewButton, DeleteButton })
                if (b.Visible) sb.Append(Link(gridName, b.Command + ":" + visibleIndex, b.Text));
            foreach (GridViewCommandColumnCustomButton b in CustomButtons)
                if (b.Visibility != GridViewCustomButtonVisibility.Invisible)
                    sb.Append(Link(gridName, "CUSTOMBUTTON:" + b.ID + ":" + visibleIndex, b.Text ?? b.ID));
            return sb.ToString();
        }

        static string Link(string gridName, string command, string text)
        {
            return "<a href=\"javascript:void(0)\" data-grid=\"" + HttpUtility.HtmlAttributeEncode(gridName) + "\" data-command=\""
                + HttpUtility.HtmlAttributeEncode(command) + "\">" + HttpUtility.HtmlEncode(text) + "</a> ";
        }
    }

    /// <summary>The grid's columns, reachable by index, field name, name or caption.</summary>
    public class GridViewColumnCollection : List<GridViewColumn>
    {
        readonly ASPxGridView grid;
        internal GridViewColumnCollection(ASPxGridView grid) { this.grid = grid; }

        public new void Add(GridViewColumn column)
        {
            column.Grid = grid;
            if (column.VisibleIndex < 0) column.VisibleIndex = Count;
            base.Add(column);
        }

        public GridViewColumn this[string name]
        {
            get
            {
                return this.FirstOrDefault(c => c is GridViewDataColumn && ((GridViewDataColumn)c).FieldName == name)
                    ?? this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c.Caption == name);
            }
        }

        public new GridViewColumn this[int index] { get { return base[index]; } }
    }
}
