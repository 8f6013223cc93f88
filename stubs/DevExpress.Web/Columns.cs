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
    public enum HeaderFilterMode { Default, List, CheckedList }
    public enum EditFormat { Date, DateTime, Time, Custom }

    /// <summary>A style kept as values and written to a table cell.</summary>
    public class AppearanceStyle
    {
        public AppearanceStyle() { Paddings = new Paddings(); Wrap = DefaultBoolean.Default; }
        public Color BackColor { get; set; }
        public DefaultBoolean Wrap { get; set; }
        public Paddings Paddings { get; private set; }

        internal void AddTo(WebControl cell)
        {
            if (!BackColor.IsEmpty) cell.BackColor = BackColor;
            if (Wrap == DefaultBoolean.False) cell.Style["white-space"] = "nowrap";
            Paddings.AddTo(cell);
        }
    }

    public class Paddings
    {
        public Unit Padding { get; set; }
        public Unit PaddingRight { get; set; }

        internal void AddTo(WebControl c)
        {
            if (!Padding.IsEmpty) c.Style["padding"] = Padding.ToString(CultureInfo.InvariantCulture);
            if (!PaddingRight.IsEmpty) c.Style["padding-right"] = PaddingRight.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class GridViewColumnSettings
    {
        public DefaultBoolean AllowDragDrop { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public HeaderFilterMode HeaderFilterMode { get; set; }
    }

    /// <summary>A column of the grid: caption, width, visibility and place.</summary>
    public abstract class GridViewColumn
    {
        bool visible = true;
        protected GridViewColumn() { VisibleIndex = -1; CellStyle = new AppearanceStyle(); }
        public string Name { get; set; }
        public string Caption { get; set; }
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
        /// <summary>
        /// Visible and VisibleIndex do not affect each other here. In DevExpress, hiding a column
        /// sets its VisibleIndex to -1, and a negative VisibleIndex hides it.
        /// </summary>
        public bool Visible { get { return visible; } set { visible = value; } }
        public AppearanceStyle CellStyle { get; private set; }
        public DefaultBoolean AllowDragDrop { get; set; }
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
        public GridViewDataColumn() { GroupIndex = -1; Settings = new GridViewColumnSettings(); }
        public GridViewDataColumn(string fieldName) : this() { FieldName = fieldName; }
        public GridViewDataColumn(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public string FieldName { get; set; }
        public bool ReadOnly { get; set; }
        public int GroupIndex { get; set; }
        internal ColumnSortOrder SortOrder { get; set; }
        public GridViewColumnSettings Settings { get; private set; }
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
    }

    public class GridViewDataSpinEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new SpinEditProperties(); }
    }

    public class GridViewDataDateColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new DateEditProperties(); }
        public DateEditProperties PropertiesDateEdit { get { return (DateEditProperties)PropertiesEdit; } }
    }

    public class GridViewDataTimeEditColumn : GridViewDataColumn
    {
        protected override EditPropertiesBase CreateEditProperties() { return new TimeEditProperties(); }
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

    public class GridViewCommandColumnCustomButton
    {
        public string ID { get; set; }
        public string Text { get; set; }
    }

    public class GridViewCommandColumnCustomButtonCollection : List<GridViewCommandColumnCustomButton> { }

    /// <summary>A column of a select box and custom buttons, links or buttons the client script handles.</summary>
    public class GridViewCommandColumn : GridViewColumn
    {
        public GridViewCommandColumn() { CustomButtons = new GridViewCommandColumnCustomButtonCollection(); }
        public bool ShowSelectCheckbox { get; set; }
        public GridCommandButtonRenderMode ButtonType { get; set; }
        public GridViewCommandColumnCustomButtonCollection CustomButtons { get; private set; }

        internal string GetButtonsHtml(string gridName, int visibleIndex, bool selected)
        {
            StringBuilder sb = new StringBuilder();
            if (ShowSelectCheckbox)
                sb.AppendFormat("<input type=\"checkbox\" data-command=\"SELECT:{0}\"{1} />", visibleIndex, selected ? " checked=\"checked\"" : "");
            foreach (GridViewCommandColumnCustomButton b in CustomButtons)
            {
                string attributes = " data-grid=\"" + HttpUtility.HtmlAttributeEncode(gridName) + "\" data-button=\"" + HttpUtility.HtmlAttributeEncode(b.ID ?? "")
                    + "\" data-index=\"" + visibleIndex + "\"";
                string text = HttpUtility.HtmlEncode(b.Text ?? b.ID ?? "");
                // Every render mode other than Button, Image included, is written as a text link.
                // DevExpress draws image buttons in Image mode.
                sb.Append(ButtonType == GridCommandButtonRenderMode.Button ? "<input type=\"button\"" + attributes + " value=\"" + text + "\" /> "
                    : "<a href=\"javascript:void(0)\"" + attributes + ">" + text + "</a> ");
            }
            return sb.ToString();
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
