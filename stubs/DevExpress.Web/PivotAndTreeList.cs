// Stand-in for DevExpress.Web's ASPxPivotGrid and ASPxTreeList: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data;
using DevExpress.XtraPivotGrid;

namespace DevExpress.Web.ASPxPivotGrid
{
    public class PivotGridField : PivotGridFieldBase { }

    public class PivotGridFieldCollection : List<PivotGridField>
    {
        public void AddField(PivotGridField field) { Add(field); }
    }

    /// <summary>A pivot table: the bound rows cross-tabulated by the row, column and data fields, written as an HTML table.</summary>
    public class ASPxPivotGrid : ASPxWebControl
    {
        IList<object> rows = new List<object>();
        public ASPxPivotGrid() : base(HtmlTextWriterTag.Table) { Fields = new PivotGridFieldCollection(); }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public PivotGridFieldCollection Fields { get; private set; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            rows = DataSourceReader.GetRows(DataSource, DataMember);
        }

        public IList<string[]> GetTable() { return PivotTableBuilder.Build(rows, Fields.Cast<PivotGridFieldBase>().ToList()); }

        /// <summary>
        /// Unlike the DevExpress pivot grid, which draws field header areas and interactive cells,
        /// this stub writes only the table that GetTable builds, with its first row as header
        /// cells.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            IList<string[]> table = GetTable();
            for (int r = 0; r < table.Count; r++)
            {
                writer.Write("<tr>");
                foreach (string cell in table[r])
                    writer.Write((r == 0 ? "<th>" : "<td>") + HttpUtility.HtmlEncode(cell) + (r == 0 ? "</th>" : "</td>"));
                writer.Write("</tr>");
            }
        }
    }

    /// <summary>Writes the pivot table of the grid named by ASPxPivotGridID to a stream.</summary>
    public class ASPxPivotGridExporter : Control
    {
        public string ASPxPivotGridID { get; set; }
        public ASPxPivotGrid PivotGrid { get; set; }

        IList<string[]> Table()
        {
            ASPxPivotGrid grid = PivotGrid ?? (NamingContainer == null ? null : NamingContainer.FindControl(ASPxPivotGridID) as ASPxPivotGrid);
            if (grid == null) throw new InvalidOperationException("The pivot grid '" + ASPxPivotGridID + "' is not on the page.");
            return grid.GetTable();
        }

        public void ExportToXls(Stream stream) { TableFileWriter.WriteXls(stream, Table(), ASPxPivotGridID, null); }
        public void ExportToRtf(Stream stream) { TableFileWriter.WriteRtf(stream, Table()); }
        public void ExportToText(Stream stream) { TableFileWriter.WriteText(stream, Table(), "\t"); }
        public void ExportToHtml(Stream stream, string htmlCharSet, string htmlTitle, bool compressed) { TableFileWriter.WriteHtml(stream, Table(), htmlCharSet, htmlTitle); }
    }
}

namespace DevExpress.Web.ASPxTreeList
{
    public class TreeListDataColumn
    {
        public TreeListDataColumn() { Visible = true; CellStyle = new AppearanceStyle(); }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public AppearanceStyle CellStyle { get; private set; }
        public override string ToString() { return FieldName; }
    }

    /// <summary>
    /// A tree of rows: each row's ParentFieldName value names its parent's KeyFieldName value. Written as a table,
    /// each node indented under its parent, one column per field.
    /// </summary>
    public class ASPxTreeList : ASPxWebControl
    {
        IList<object> rows = new List<object>();
        public ASPxTreeList() : base(HtmlTextWriterTag.Table) { Columns = new List<TreeListDataColumn>(); }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public List<TreeListDataColumn> Columns { get; private set; }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            rows = DataSourceReader.GetRows(DataSource, DataMember);
            if (Columns.Count == 0)
                foreach (string f in DataSourceReader.GetFieldNames(DataSource, DataMember))
                    if (f != KeyFieldName && f != ParentFieldName) Columns.Add(new TreeListDataColumn { FieldName = f });
        }

        string Key(object row, string field) { return Convert.ToString(DataSourceReader.GetValue(row, field), CultureInfo.InvariantCulture); }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<TreeListDataColumn> visible = Columns.Where(c => c.Visible).ToList();
            writer.Write("<tr>");
            foreach (TreeListDataColumn c in visible) writer.Write("<th>" + HttpUtility.HtmlEncode(c.Caption ?? c.FieldName) + "</th>");
            writer.Write("</tr>");
            HashSet<string> keys = new HashSet<string>(rows.Select(r => Key(r, KeyFieldName)));
            foreach (object root in rows.Where(r => !keys.Contains(Key(r, ParentFieldName))))
                RenderNode(writer, root, 0, visible, new HashSet<string>());
        }

        /// <summary>
        /// Every node is written expanded and cannot be collapsed in this stub, unlike DevExpress,
        /// whose tree list shows expand buttons that open and close nodes.
        /// </summary>
        void RenderNode(HtmlTextWriter writer, object row, int level, List<TreeListDataColumn> visible, HashSet<string> path)
        {
            string key = Key(row, KeyFieldName);
            if (!path.Add(key)) return;
            writer.Write("<tr data-key=\"" + HttpUtility.HtmlAttributeEncode(key) + "\" data-level=\"" + level + "\">");
            for (int i = 0; i < visible.Count; i++)
            {
                TableCell td = new TableCell();
                visible[i].CellStyle.AddTo(td);
                if (i == 0) td.Style["padding-left"] = (level * 16) + "px";
                td.Text = HttpUtility.HtmlEncode(Convert.ToString(DataSourceReader.GetValue(row, visible[i].FieldName), CultureInfo.CurrentCulture));
                td.RenderControl(writer);
            }
            writer.Write("</tr>");
            foreach (object child in rows.Where(r => Key(r, ParentFieldName) == key && !ReferenceEquals(r, row)))
                RenderNode(writer, child, level + 1, visible, path);
            path.Remove(key);
        }
    }
}
