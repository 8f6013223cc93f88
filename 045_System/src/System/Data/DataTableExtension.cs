/*
 * Deletes every row of a table that doesn't match a DataTable.Select filter and commits the
 * deletions. An empty filter leaves the table untouched.
 */
using System.Data;
using System.Linq;

namespace System.Data
{
    /// <summary>
    /// DataTableExtension
    /// </summary>
    public static class DataTableExtension
    {
        /// <summary>
        /// 移除不符合过滤条件的数据行
        /// </summary>
        /// <param name="source"></param>
        /// <param name="filterExpression"></param>
        public static void RemoveRecordsNotInFilter(this DataTable source,string filterExpression)
        {
            if (filterExpression.EMIsNullOrEmpty())
            {
                return;
            }
            var filterRows = source.Select(filterExpression);
            // The rows to delete are collected with ToList first, because deleting while
            // enumerating Rows would change the collection.
            foreach (var dr in source.Rows.Cast<DataRow>().Where(dr => !filterRows.Contains(dr)).ToList())
            {
                dr.Delete();
            }
            // AcceptChanges removes the deleted rows from Rows and also commits any other pending
            // changes in the table.
            source.AcceptChanges();
        }
    }
}
