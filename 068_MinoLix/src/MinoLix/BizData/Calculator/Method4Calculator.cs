/*
 * Sets each detail row's amount to unit price × quantity × (1 + tax rate). For example, 10 × 3 ×
 * (1 + 0.13) gives 33.9. The table is left unchanged when any of the four columns is missing.
 */
using System;
using System.Data;

namespace MinoLix.BizData.Calculator
{
    /// <summary>
    /// 方法4-
    /// 金额=单价*数量*(1+税率)
    /// </summary>
    internal class Method4Calculator : DetailTableRowCalculator
    {
        public override void CalculateDetailTableRows(DataSet DetailDataSet)
        {
            this.DetailDataSet = DetailDataSet;
            if (!DetailTableHasColumns(new string[] { ("单价"), ("数量"), ("金额"), ("税率") }))
                return;
            for (int i = 0; i <= DetailDataSet.Tables[0].Rows.Count - 1; i++)
            {
                // The product is computed as a double and then converted to decimal for storage.
                SetFieldValue(i, ("金额"), Convert.ToDecimal(GetDoubleFieldValue(i, ("单价")) * GetDoubleFieldValue(i, ("数量")) * (1 + GetDoubleFieldValue(i, ("税率")))));
            }
        }
    }
}
