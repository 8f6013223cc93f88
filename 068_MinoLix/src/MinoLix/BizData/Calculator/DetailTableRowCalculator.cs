/*
 * Defines the base for calculators that recompute values row by row in the first table of a detail
 * DataSet, plus a factory that picks a calculator by a gnid number. A subclass's
 * CalculateDetailTableRows stores the passed DataSet in DetailDataSet and checks its columns with
 * DetailTableHasColumns. It then reads numbers with GetDoubleFieldValue and writes results with
 * SetFieldValue. Every helper works on Tables[0] only and reads DetailDataSet on each call, so
 * that property must be set before any of them runs. Method3Calculator computes amount and unit
 * price from list price, quantity, discount, tax and margin.
 */
using System;
using System.Data;

namespace MinoLix.BizData.Calculator
{
	/// <summary>
	/// DetailTableRowCalculator 明细表自动计算类
	/// </summary>
	public abstract class DetailTableRowCalculator
	{
        #region Constructors

        /// <summary>
		/// 构造方法
		/// </summary>
		protected DetailTableRowCalculator()
		{ }

		#endregion
		
		#region Properties

		private System.Data.DataSet _detaildataSet;
		/// <summary>
		/// 自动计算所需要的字段集
		/// </summary>
		public System.Data.DataSet DetailDataSet
		{
			get { return _detaildataSet;}
			set { _detaildataSet = value;}
		}

		#endregion

		#region Methods

        /// <summary>
        /// 字段是否存在
        /// </summary>
        /// <param name="fieldNameList"></param>
        /// <returns></returns>
        public bool DetailTableHasColumns(String[] fieldNameList)
		{
			// A set with no tables reports false. An empty name list with a table present reports
			// true, since the loop never runs. A null DetailDataSet throws NullReferenceException
			// here.
			if( this.DetailDataSet.Tables.Count<1 )
			{
				return false;
			}
			for( int i=0;i<=fieldNameList.Length-1;i++ )
			{
				if( !this.DetailDataSet.Tables[0].Columns.Contains(fieldNameList[i]) )
					return false;
			}
			return true;
		}

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        public void SetFieldValue(int rowIndex, string fieldName, Object value)
		{
			// A missing column is skipped without error, but a rowIndex outside the table's rows
			// throws.
			if( this.DetailDataSet.Tables[0].Columns.Contains(fieldName) )
			{
				this.DetailDataSet.Tables[0].Rows[rowIndex][fieldName] = value;
			}
		}

        /// <summary>
        /// 获取字段值
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public Double GetDoubleFieldValue(int rowIndex, string fieldName)
		{
			if( !this.DetailDataSet.Tables[0].Columns.Contains(fieldName) )
			{
				return 0;
			}
			
			Object f = this.DetailDataSet.Tables[0].Rows[rowIndex][fieldName];
			// A missing column and a DBNull cell both read as 0, so a calculation cannot tell an
			// empty value from a real zero.
			if( !(f is System.DBNull) )
			{
				return Convert.ToDouble(f);
			}
			return 0;
		}

        /// <summary>
        /// 实现计算
        /// </summary>
        /// <param name="DetailDataSet"></param>
        public abstract void CalculateDetailTableRows(System.Data.DataSet DetailDataSet);

        /// <summary>
        /// 创建一个明细计算器
        /// 根据明细的gnid对应的计算规则实现实例
        /// </summary>
        /// <param name="gnid">gnid</param>
        /// <returns>明细计算器实例，无对应规则时为null</returns>
        public static DetailTableRowCalculator Create(int gnid)
        {
            DetailTableRowCalculator calculator = null;
            // Ids not listed in the switch leave calculator null, so callers must check for null
            // before calling CalculateDetailTableRows.
            switch (gnid)
            {
                //简易型，兼容老版本的规则
                case 727:
                case 729:
                case 602:
                    {
                        calculator = new Method1Calculator();
                    }
                    break;

                //组合型
                case 731:
                    {
                        calculator = new Method2Calculator();
                    }
                    break;

                //折扣后
                case 604:
                    {
                        calculator = new Method3Calculator();
                    }
                    break;

                //4.061版之前销售合同明细表的汇率为去除以当作乘以
                case 222:
                case 315:
                case 326:
                    {
                        calculator = new Method4Calculator();
                    }
                    break;
            }

            return calculator;
        }


        #endregion

    }

    class Method3Calculator : DetailTableRowCalculator
    {
        /// <summary>
        /// 合同明细/销售合同明细计算公式的封装
        /// </summary>
        /// <param name="DetailDataSet"></param>
        public override void CalculateDetailTableRows(System.Data.DataSet DetailDataSet)
        {
            this.DetailDataSet = DetailDataSet;
            if(!DetailTableHasColumns(new String[]{"单价","数量","金额","毛利率","税率","调整金额","原价","折扣"}) ) return;
            // Each row is computed on its own; no totals are carried from one row to the next.
            for( int r=0; r<=this.DetailDataSet.Tables[0].Rows.Count-1; r++)
            {
                // Example: 原价 100, 数量 2, 折扣 1, 税率 0.1, 毛利率 0.1, 调整金额 0.6 gives 100 × 2 × 1 × 1.1 ×
                // 1.1 + 0.6 = 242.6. The old 单价 is not read. A 税率 of -1 makes the later division
                // infinite or NaN, and Convert.ToDecimal then throws OverflowException.
                SetFieldValue( r,"金额",Convert.ToDecimal((GetDoubleFieldValue(r,"原价")*GetDoubleFieldValue( r,"数量")*GetDoubleFieldValue( r,"折扣")*(1+GetDoubleFieldValue( r,"税率"))*(1+GetDoubleFieldValue( r,"毛利率"))+GetDoubleFieldValue( r,"调整金额"))));
                // This must run after the amount is written, since it reads the new amount: 242.6
                // / 1.1 / 2 ≈ 110.27. A row with no quantity keeps its unit price.
                if( GetDoubleFieldValue( r,"数量")!=0 )
                    SetFieldValue( r,"单价",Convert.ToDecimal(GetDoubleFieldValue( r,"金额")/(1+GetDoubleFieldValue( r,"税率"))/GetDoubleFieldValue( r,"数量")));
                
            }
        }
    }

}
