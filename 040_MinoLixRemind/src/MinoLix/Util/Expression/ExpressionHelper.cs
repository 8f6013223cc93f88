using System.Data;
using System.Text.RegularExpressions;

namespace MinoLix.Util.Expression
{
    /// <summary>
    /// Fills the field references of a message template or condition, written as (字段名),
    /// with the values of a data row, e.g. "您的合同：(合同编号)，请尽快处理！".
    /// </summary>
    public static class ExpressionHelper
    {
        private static readonly Regex FieldReference = new Regex(@"[(（]([^()（）]+)[)）]");

        /// <summary>
        /// A reference whose name is not a column of the row is left as it stands.
        /// </summary>
        public static string GetReplaceExpression(string expression, DataRow row)
        {
            if (string.IsNullOrEmpty(expression) || row == null)
            {
                return expression;
            }
            return FieldReference.Replace(expression, delegate(Match m)
            {
                string field = m.Groups[1].Value.Trim();
                return row.Table.Columns.Contains(field) ? row[field].ToString() : m.Value;
            });
        }

        /// <summary>
        /// Takes the values from the first row of the first table.
        /// </summary>
        public static string GetReplaceExpression(string expression, DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return expression;
            }
            return GetReplaceExpression(expression, ds.Tables[0].Rows[0]);
        }
    }
}
