// Stand-in for DevExpress.PivotGrid.Core (DevExpress.XtraPivotGrid): written from the project's calls, not the vendor's library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    /// <summary>A field of a pivot table: the data field, the area it sits in, and how data values are summarized.</summary>
    public class PivotGridFieldBase
    {
        public PivotGridFieldBase() { CellFormat = new FormatInfo(); }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public PivotSummaryType SummaryType { get; set; }
        public FormatInfo CellFormat { get; private set; }
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
    }

    /// <summary>Builds the cross table of a pivot: row keys down, column keys across, data fields summarized in the cells.</summary>
    public static class PivotTableBuilder
    {
        /// <summary>
        /// Rows and columns are grouped by each key's text (field values joined with " | ") and
        /// sorted as strings in the current culture, so numeric keys "9" and "10" come out as "10",
        /// "9". DevExpress sorts field values by value by default.
        /// </summary>
        public static IList<string[]> Build(IList<object> rows, IList<PivotGridFieldBase> fields)
        {
            List<PivotGridFieldBase> rowFields = fields.Where(f => f.Area == PivotArea.RowArea).ToList();
            List<PivotGridFieldBase> colFields = fields.Where(f => f.Area == PivotArea.ColumnArea).ToList();
            List<PivotGridFieldBase> dataFields = fields.Where(f => f.Area == PivotArea.DataArea).ToList();
            Func<object, List<PivotGridFieldBase>, string> key = (r, fs) =>
                string.Join(" | ", fs.Select(f => Convert.ToString(DataSourceReader.GetValue(r, f.FieldName), CultureInfo.CurrentCulture)).ToArray());
            List<string> rowKeys = rows.Select(r => key(r, rowFields)).Distinct().OrderBy(k => k, StringComparer.CurrentCulture).ToList();
            List<string> colKeys = rows.Select(r => key(r, colFields)).Distinct().OrderBy(k => k, StringComparer.CurrentCulture).ToList();

            List<string[]> table = new List<string[]>();
            List<string> header = new List<string> { string.Join(" | ", rowFields.Select(f => f.GetCaption()).ToArray()) };
            foreach (string ck in colKeys)
                foreach (PivotGridFieldBase df in dataFields)
                    header.Add((ck.Length > 0 ? ck + " " : "") + df.GetCaption());
            foreach (PivotGridFieldBase df in dataFields) header.Add("Grand Total " + df.GetCaption());
            table.Add(header.ToArray());

            foreach (string rk in rowKeys)
            {
                List<object> inRow = rows.Where(r => key(r, rowFields) == rk).ToList();
                List<string> line = new List<string> { rk };
                foreach (string ck in colKeys)
                {
                    List<object> cell = inRow.Where(r => key(r, colFields) == ck).ToList();
                    foreach (PivotGridFieldBase df in dataFields) line.Add(Summarize(cell, df));
                }
                foreach (PivotGridFieldBase df in dataFields) line.Add(Summarize(inRow, df));
                table.Add(line.ToArray());
            }
            return table;
        }

        /// <summary>The summary of one data field over some rows, formatted by its cell format.</summary>
        public static string Summarize(IList<object> rows, PivotGridFieldBase field)
        {
            List<double> values = new List<double>();
            int count = 0;
            foreach (object r in rows)
            {
                object v = DataSourceReader.GetValue(r, field.FieldName);
                if (v == null || v == DBNull.Value) continue;
                count++;
                double d;
                if (double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) values.Add(d);
            }
            if (count == 0) return "";
            object result;
            double mean = values.Count == 0 ? 0 : values.Average();
            double squares = values.Sum(x => (x - mean) * (x - mean));
            switch (field.SummaryType)
            {
                case PivotSummaryType.Count: result = count; break;
                case PivotSummaryType.Min: result = values.Count == 0 ? (object)null : values.Min(); break;
                case PivotSummaryType.Max: result = values.Count == 0 ? (object)null : values.Max(); break;
                case PivotSummaryType.Average: result = mean; break;
                case PivotSummaryType.Var: result = values.Count > 1 ? squares / (values.Count - 1) : (object)null; break;
                case PivotSummaryType.Varp: result = squares / Math.Max(1, values.Count); break;
                case PivotSummaryType.StdDev: result = values.Count > 1 ? Math.Sqrt(squares / (values.Count - 1)) : (object)null; break;
                case PivotSummaryType.StdDevp: result = Math.Sqrt(squares / Math.Max(1, values.Count)); break;
                // Custom, like any type not listed above, gives the plain sum here. DevExpress
                // computes a Custom summary in its CustomSummary event.
                default: result = values.Sum(); break;
            }
            return field.CellFormat.Format(result);
        }
    }
}
