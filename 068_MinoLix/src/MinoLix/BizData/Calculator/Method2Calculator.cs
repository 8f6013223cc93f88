/*
 * Sets 金额 on every row of the first detail table to 单价 times 数量, and does nothing when any of
 * those three columns is absent.
 */
using System;
using System.Data;

namespace MinoLix.BizData.Calculator
{
    /// <summary>
    /// 销售出库：单价乘数量得金额
    /// </summary>
    class Method2Calculator : DetailTableRowCalculator
    {
        public override void CalculateDetailTableRows(DataSet DetailDataSet)
        {
            this.DetailDataSet = DetailDataSet;
            if (!DetailTableHasColumns(new string[] { "单价", "数量", "金额" }))
            {
                return;
            }
            for (int i = 0; i <= this.DetailDataSet.Tables[0].Rows.Count - 1; i++)
            {
                // The product is converted to decimal before it is stored, so 单价 2.5 and 数量 4 give
                // 金额 10.
                SetFieldValue(i, "金额", Convert.ToDecimal(GetDoubleFieldValue(i, "单价") * GetDoubleFieldValue(i, "数量")));
            }
        }
    }
}
