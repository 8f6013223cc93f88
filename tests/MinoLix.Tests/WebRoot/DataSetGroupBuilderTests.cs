/*
 * Tests of DataSetGroupBuilder that build small in-memory data sets of dated amounts. `Records`
 * makes the one-table source. `Builder` fixes the start date and column names, so each test varies
 * only the grouping mode, the end time and the records. Tests either ask `getData` for one
 * period's total by kind or read `GroupBuilderDataSet` for the grouped table.
 */
using System;
using System.Data;
using Xunit;

namespace MinoLix.Tests.WebRoot
{
    /// <summary>
    /// The web site's grouping of a data set by month, quarter or year (DataSetGroupBuilder): which records a period
    /// takes and what each kind of total gives.
    /// </summary>
    public class DataSetGroupBuilderTests
    {
        /// <summary>
        /// Arguments alternate date text and amount, so ("2023-03-02", -5.0) becomes one row. An
        /// odd count throws on the last date's missing amount.
        /// </summary>
        static DataSet Records(params object[] dateAndAmount)
        {
            DataTable table = new DataTable("t");
            table.Columns.Add("签订日期", typeof(DateTime));
            table.Columns.Add("金额", typeof(double));
            for (int i = 0; i < dateAndAmount.Length; i += 2)
            {
                table.Rows.Add(DateTime.Parse((string)dateAndAmount[i]), dateAndAmount[i + 1]);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        static DataSetGroupBuilder Builder(DataSetGroupBuilder.getTimeType mode, string end, DataSet source)
        {
            // The start is fixed at 2023-01-01 with no extra DataField. "序号" and "期间" name the
            // number and period columns that the grouped table's rows are read by.
            return new DataSetGroupBuilder(new DateTime(2023, 1, 1), DateTime.Parse(end), "序号", mode, "期间", "签订日期",
                new DataField[0], source);
        }

        [Theory]
        // March 2023: -5 and -2 (the April record and the other year stay out)
        [InlineData("Sum", -7)]
        [InlineData("Amount", 2)]
        [InlineData("Min", -5)]
        [InlineData("Max", 0)]      // the maximum starts from 0, so a month of negative values reports 0
        [InlineData("Average", 0)]  // a kind it does not know gives 0
        public void AMonthTakesOnlyItsOwnRecordsAndTotalsThemByKind(string kind, double expected)
        {
            // The April amount (9) and the March 2022 amount (100) are large enough that either
            // one leaking into March 2023 would change every expected total.
            DataSet source = Records("2023-03-02", -5.0, "2023-03-20", -2.0, "2023-04-01", 9.0, "2022-03-05", 100.0);
            DataSetGroupBuilder builder = Builder(DataSetGroupBuilder.getTimeType.Month, "2024-01-01", source);

            Assert.Equal(expected, builder.getData(new DateTime(2023, 3, 15), "金额", kind));
        }

        [Fact]
        public void ARecordAtTheEndTimeIsLeftOutAndAQuarterSpansItsThreeMonths()
        {
            // The amounts are distinct powers of two, so each sum shows which records were taken:
            // 1+2+8=11 for the second quarter, 4 for the third, and 15 for the whole year.
            DataSet source = Records("2023-04-10", 1.0, "2023-06-30", 2.0, "2023-07-01", 4.0, "2023-05-31", 8.0);
            // end time 2023-05-31: the record on that instant is not taken
            DataSetGroupBuilder quarter = Builder(DataSetGroupBuilder.getTimeType.Querter, "2023-05-31", source);
            Assert.Equal(1.0, quarter.getData(new DateTime(2023, 5, 1), "金额", "Sum"));

            quarter = Builder(DataSetGroupBuilder.getTimeType.Querter, "2024-01-01", source);
            Assert.Equal(11.0, quarter.getData(new DateTime(2023, 5, 1), "金额", "Sum"));
            Assert.Equal(4.0, quarter.getData(new DateTime(2023, 8, 1), "金额", "Sum"));
            Assert.Equal(15.0, Builder(DataSetGroupBuilder.getTimeType.Year, "2024-01-01", source)
                .getData(new DateTime(2023, 12, 1), "金额", "Sum"));
        }

        [Fact]
        public void TheMonthlyTableHasOneNumberedRowPerMonthUpToTheEndMonth()
        {
            DataSet source = Records("2023-11-05", 1.0, "2024-02-10", 2.0);
            // 2023-11-01 to 2024-02-20 covers November, December, January and February, giving
            // rows 0 to 3 and number 4 on the last.
            DataSet grouped = new DataSetGroupBuilder(new DateTime(2023, 11, 1), new DateTime(2024, 2, 20), "序号",
                DataSetGroupBuilder.getTimeType.Month, "期间", "签订日期", new DataField[0], source).GroupBuilderDataSet;

            DataTable table = grouped.Tables[0];
            Assert.Equal(4, table.Rows.Count);
            Assert.Equal("2023年11月", table.Rows[0]["期间"]);
            Assert.Equal("2024年2月", table.Rows[3]["期间"]);
            Assert.Equal(4, table.Rows[3]["序号"]);
        }

        [Fact]
        public void AnEmptySourceWithoutAStartTimeGivesAMonthlyTableWithNoRows()
        {
            // `Records()` with no arguments still yields both columns, only with no rows.
            DataSet grouped = new DataSetGroupBuilder(DateTime.MinValue, DateTime.MinValue, "序号",
                DataSetGroupBuilder.getTimeType.Month, "期间", "签订日期", new DataField[0], Records()).GroupBuilderDataSet;

            Assert.True(grouped.Tables[0].Columns.Contains("期间"));
            Assert.Equal(0, grouped.Tables[0].Rows.Count);
        }
    }
}
