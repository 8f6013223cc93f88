// Stand-in for DevExpress.Web's ASPxGridViewExporter: written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using DevExpress.Data;

namespace DevExpress.Web
{
    /// <summary>Writes the rows of the grid named by GridViewID (all pages, visible columns, display text) to a file.</summary>
    public class ASPxGridViewExporter : Control
    {
        public string GridViewID { get; set; }

        ASPxGridView FindGrid()
        {
            Control root = (Control)Page ?? NamingContainer;
            return root == null ? null : Find(root, GridViewID);
        }

        static ASPxGridView Find(Control root, string id)
        {
            ASPxGridView g = root.FindControl(id) as ASPxGridView;
            if (g != null) return g;
            foreach (Control c in root.Controls)
            {
                g = c.ID == id ? c as ASPxGridView : Find(c, id);
                if (g != null) return g;
            }
            return null;
        }

        /// <summary>The header row and one row of display texts per data row.</summary>
        IList<string[]> GetTable()
        {
            ASPxGridView grid = FindGrid();
            if (grid == null) throw new InvalidOperationException("The grid '" + GridViewID + "' is not on the page.");
            List<GridViewDataColumn> cols = grid.GetVisibleColumns().OfType<GridViewDataColumn>().ToList();
            List<string[]> table = new List<string[]>();
            // Only a caption row and one row of display texts per data row are written; the
            // vendor's exporter also writes group rows and total summaries.
            table.Add(cols.Select(c => c.GetCaption()).ToArray());
            foreach (object row in grid.Rows)
                table.Add(cols.Select(c => c.PropertiesEdit.GetDisplayText(DataSourceReader.GetValue(row, c.FieldName))).ToArray());
            return table;
        }

        void WriteXls(Stream stream)
        {
            IList<string[]> table = GetTable();
            TableFileWriter.WriteXls(stream, table, GridViewID, FindGrid().GetVisibleColumns().OfType<GridViewDataColumn>().Select(c => c.ExportWidth).ToList());
        }
        void WriteXlsx(Stream stream) { TableFileWriter.WriteXlsx(stream, GetTable(), GridViewID); }

        public void WriteXlsToResponse() { ToResponse("xls", "application/vnd.ms-excel", WriteXls); }
        public void WriteXlsxToResponse() { ToResponse("xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", WriteXlsx); }

        void ToResponse(string extension, string contentType, Action<Stream> write)
        {
            HttpResponse response = HttpContext.Current.Response;
            MemoryStream ms = new MemoryStream();
            write(ms);
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlPathEncode((GridViewID ?? "export") + "." + extension));
            response.BinaryWrite(ms.ToArray());
            response.End();
        }
    }
}
