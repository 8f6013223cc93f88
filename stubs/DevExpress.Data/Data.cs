// Stand-in for DevExpress.Data (DevExpress.Data, DevExpress.Utils): written from the project's calls, not the vendor's library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>A format kind and string applied to a cell value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (string.IsNullOrEmpty(FormatString))
                return FormatType == FormatType.Numeric && value is IFormattable ? ((IFormattable)value).ToString("n2", CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
            return FormatString.Contains("{0") ? string.Format(CultureInfo.CurrentCulture, FormatString, value)
                : value is IFormattable ? ((IFormattable)value).ToString(FormatString, CultureInfo.CurrentCulture) : value.ToString();
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum ColumnSortOrder { None, Ascending, Descending }

    /// <summary>Reads the rows and field values of any data source a control is bound to.</summary>
    public static class DataSourceReader
    {
        /// <summary>The rows of a DataSet (its named or first table), DataTable, DataView or list.</summary>
        public static IList<object> GetRows(object source, string dataMember)
        {
            List<object> rows = new List<object>();
            if (source == null) return rows;
            DataSet ds = source as DataSet;
            if (ds != null)
            {
                if (ds.Tables.Count == 0) return rows;
                source = !string.IsNullOrEmpty(dataMember) && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember] : ds.Tables[0];
            }
            DataTable table = source as DataTable;
            if (table != null) source = table.DefaultView;
            IListSource listSource = source as IListSource;
            if (listSource != null) source = listSource.GetList();
            IEnumerable items = source as IEnumerable;
            if (items == null || source is string) { rows.Add(source); return rows; }
            foreach (object item in items) rows.Add(item);
            return rows;
        }

        /// <summary>The field names of the source, in column order.</summary>
        public static IList<string> GetFieldNames(object source, string dataMember)
        {
            List<string> names = new List<string>();
            DataSet ds = source as DataSet;
            if (ds != null)
            {
                if (ds.Tables.Count == 0) return names;
                source = !string.IsNullOrEmpty(dataMember) && ds.Tables.Contains(dataMember) ? ds.Tables[dataMember] : ds.Tables[0];
            }
            DataView view = source as DataView;
            DataTable table = source as DataTable ?? (view != null ? view.Table : null);
            if (table != null)
            {
                foreach (DataColumn c in table.Columns) names.Add(c.ColumnName);
                return names;
            }
            IList<object> rows = GetRows(source, dataMember);
            if (rows.Count > 0)
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(rows[0])) names.Add(p.Name);
            return names;
        }

        /// <summary>The value of a field of one row, or null when the row has no such field.</summary>
        public static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            DataRowView rv = row as DataRowView;
            if (rv != null) return rv.Row.Table.Columns.Contains(fieldName) ? rv[fieldName] : null;
            DataRow dr = row as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(fieldName) ? dr[fieldName] : null;
            IDictionary dict = row as IDictionary;
            if (dict != null) return dict.Contains(fieldName) ? dict[fieldName] : null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return p == null ? null : p.GetValue(row);
        }

        /// <summary>Computes a summary over the values of one field.</summary>
        public static object Summarize(IEnumerable<object> rows, string fieldName, SummaryItemType type)
        {
            int count = 0;
            decimal sum = 0;
            decimal? min = null, max = null;
            foreach (object row in rows)
            {
                object v = GetValue(row, fieldName);
                if (v == null || v == DBNull.Value) continue;
                count++;
                decimal d;
                if (!decimal.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) continue;
                sum += d;
                if (min == null || d < min) min = d;
                if (max == null || d > max) max = d;
            }
            switch (type)
            {
                case SummaryItemType.Count: return count;
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Min: return min;
                case SummaryItemType.Max: return max;
                case SummaryItemType.Average: return count == 0 ? (object)null : sum / count;
                default: return null;
            }
        }
    }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Count, Sum, Min, Max, Average, StdDev, StdDevp, Var, Varp, Custom }
}
