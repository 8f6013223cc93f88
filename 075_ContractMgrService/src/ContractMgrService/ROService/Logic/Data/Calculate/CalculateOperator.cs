/*
 * Evaluates each config row's Expression as a DataColumn expression on the first table of a data
 * set. It writes the result into the row's CalculateFieldName column, for all rows or just one.
 */
using System.Data;

namespace ContractMgrService.ROService.Logic.Data.Calculate
{
    /// <summary>
    /// Fills the calculated columns of a data set from the EMExpressionCalculate rows (CalculateFieldName,
    /// Expression, in OrderID order); an expression is read as a DataColumn expression over the row's fields.
    /// </summary>
    public class CalculateOperator
    {
        public void TableCalculator(DataSet CalculatorDs, DataSet CalConfigDs)
        {
            // A RowIndex of -1 makes the row filter below pass every row.
            TableCalculator(CalculatorDs, CalConfigDs, -1);
        }

        public void TableCalculator(DataSet CalculatorDs, DataSet CalConfigDs, int RowIndex)
        {
            if (CalculatorDs == null || CalculatorDs.Tables.Count == 0 || CalConfigDs == null || CalConfigDs.Tables.Count == 0)
                return;
            DataTable table = CalculatorDs.Tables[0];
            foreach (DataRow config in CalConfigDs.Tables[0].Rows)
            {
                string field = config["CalculateFieldName"].ToString();
                string expression = config["Expression"].ToString();
                // Configs naming a field the table lacks, or with a blank expression, are skipped
                // silently.
                if (!table.Columns.Contains(field) || expression.Trim().Length == 0)
                    continue;
                // A temporary expression column lets ADO.NET evaluate the formula per row. An
                // invalid expression throws here, before the try, so no column is left behind.
                DataColumn result = table.Columns.Add("__Calculate_" + field, typeof(object), expression);
                try
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // For RowIndex 2 only row 2 is updated; the other rows keep their values.
                        if (RowIndex >= 0 && i != RowIndex)
                            continue;
                        // The value lands in a real column, so a later config row can use this
                        // field in its own expression.
                        table.Rows[i][field] = result.Expression.Length == 0 ? null : table.Rows[i][result];
                    }
                }
                finally
                {
                    // Removed even when an assignment throws, so the table's columns are the same
                    // after the call.
                    table.Columns.Remove(result);
                }
            }
        }
    }
}
