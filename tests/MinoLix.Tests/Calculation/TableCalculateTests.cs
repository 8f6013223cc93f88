/*
 * Checks formula fill, detail-row calculation and local-currency conversion on DataSets built in
 * memory, with no data access. Rows gives two 合同明细 rows whose 金额 starts at zero, and Config turns
 * its arguments into the EMExpressionCalculate table that EMTableCalculate reads. The last two
 * tests build their own tables for DetailTableRowCalculator and
 * BusinessData.CalculateLocalCurrency.
 */
using System.Data;
using ContractMgrService.ROService;
using MinoLix.Util.Calculator;
using Xunit;

namespace MinoLix.Tests.Calculation
{
    /// <summary>The calculated fields of a module's rows, as BusinessData has EMTableCalculate fill them before saving.</summary>
    public class TableCalculateTests
    {
        static DataSet Rows()
        {
            DataTable t = new DataTable("合同明细");
            t.Columns.Add("单价", typeof(decimal));
            t.Columns.Add("数量", typeof(decimal));
            t.Columns.Add("金额", typeof(decimal));
            // With 单价*数量 these rows give 2.5*4 = 10 and 10*3 = 30, the values the first test
            // expects.
            t.Rows.Add(2.5m, 4m, 0m);
            t.Rows.Add(10m, 3m, 0m);
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        static DataSet Config(params string[] fieldAndExpression)
        {
            DataTable t = new DataTable("EMExpressionCalculate");
            t.Columns.Add("CalculateFieldName");
            t.Columns.Add("Expression");
            // The arguments are read two at a time as a field name followed by its expression, so
            // callers pass an even count.
            for (int i = 0; i < fieldAndExpression.Length; i += 2)
                t.Rows.Add(fieldAndExpression[i], fieldAndExpression[i + 1]);
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        [Fact]
        public void EachRowGetsItsFormulaResultAndTheResultColumnIsGone()
        {
            DataSet rows = Rows();
            new EMTableCalculate().TableCalculator(rows, Config("金额", "单价*数量"));
            Assert.Equal(10m, rows.Tables[0].Rows[0]["金额"]);
            Assert.Equal(30m, rows.Tables[0].Rows[1]["金额"]);
            // Rows has exactly three columns, so a count of three shows that no extra result
            // column is left behind.
            Assert.Equal(3, rows.Tables[0].Columns.Count);
        }

        [Fact]
        public void FormulasForFieldsTheRowsLackAreSkipped()
        {
            DataSet rows = Rows();
            // The 税额 formula is skipped because the rows have no 税额 column, while 金额 still gets
            // 单价+数量 = 2.5+4 = 6.5.
            new EMTableCalculate().TableCalculator(rows, Config("税额", "金额*0.17", "金额", "单价+数量"));
            Assert.Equal(6.5m, rows.Tables[0].Rows[0]["金额"]);
        }

        [Fact]
        public void ADiscountedDetailRowWithNoQuantityGetsItsAmountAndKeepsItsUnitPrice()
        {
            DataTable t = new DataTable("合同明细");
            foreach (string c in new[] { "单价", "数量", "金额", "毛利率", "税率", "调整金额", "原价", "折扣" })
                t.Columns.Add(c, typeof(decimal));
            // 数量 is 0 in this row, and the expected 金额 of 5 equals its 调整金额, while 单价 stays 8.
            t.Rows.Add(8m, 0m, 0m, 0m, 0.1m, 5m, 100m, 0.9m);
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            MinoLix.BizData.Calculator.DetailTableRowCalculator.Create(604).CalculateDetailTableRows(ds);
            Assert.Equal(5m, t.Rows[0]["金额"]);
            Assert.Equal(8m, t.Rows[0]["单价"]);
        }

        [Fact]
        public void AnAmountWithNoExchangeRateKeepsItsValueInTheLocalCurrency()
        {
            DataTable t = new DataTable("合同表");
            t.Columns.Add("合同金额", typeof(decimal));
            t.Columns.Add("合同金额本币", typeof(decimal));
            t.Columns.Add("货币汇率", typeof(decimal));
            // The exchange rate is null, and the local-currency column is expected to end at 100,
            // the same as 合同金额.
            t.Rows.Add(100m, 0m, null);
            BusinessData data = new BusinessData();
            data.MainDataSet = new DataSet();
            data.MainDataSet.Tables.Add(t);
            data.DetailDataSets = new DataSetCollection();
            data.CalculateLocalCurrency();
            Assert.Equal(100m, t.Rows[0]["合同金额本币"]);
        }
    }
}
