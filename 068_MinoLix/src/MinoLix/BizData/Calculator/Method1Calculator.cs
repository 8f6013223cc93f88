/*
 * Recomputes the amount and unit price of every row in the first detail table: 金额 = 原价 × 数量 × 折扣 ×
 * (1 + 税率) + 调整金额, then 单价 = 金额 / 数量 when 数量 is positive.
 */
using System;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.BizData.Calculator
{
    /// <summary>
    ///计算器1
    /// 实现明细数据的计算
    /// </summary>
    /// 
    internal class Method1Calculator : DetailTableRowCalculator
    {
        #region 虚拟方法实现

        /// <summary>
        ///  实现明细表中各行数据的计算
        /// </summary>
        public override void CalculateDetailTableRows(DataSet DetailDataSet)
        {
            this.DetailDataSet = DetailDataSet;           

            // If any of the seven columns is missing, no row is changed.
            if (!DetailTableHasColumns(new string[] { "单价", "数量", "金额", "税率","调整金额","原价","折扣" }))
            {
                return; 
            }
            for (int i = 0; i <= this.DetailDataSet.Tables[0].Rows.Count - 1; i++)
            {
                // Example: 原价 100, 数量 2, 折扣 0.9, 税率 0.13, 调整金额 5 gives 100 × 2 × 0.9 × 1.13 + 5 =
                // 208.4.
                SetFieldValue(i, "金额", Convert.ToDecimal(GetDoubleFieldValue(i, "原价")*GetDoubleFieldValue(i, "数量")*GetDoubleFieldValue(i, "折扣")*(1 + GetDoubleFieldValue(i, "税率"))+GetDoubleFieldValue(i, "调整金额")));
                if (GetDoubleFieldValue(i, "数量") > 0)
                {
                    // Reads back the 金额 just written, so the example gives 208.4 / 2 = 104.2; a
                    // zero or negative 数量 leaves 单价 unchanged.
                    SetFieldValue(i, "单价", Convert.ToDecimal(GetDoubleFieldValue(i, "金额") / GetDoubleFieldValue(i, "数量")));
                }
            }
            
        }

        #endregion
    }
}
