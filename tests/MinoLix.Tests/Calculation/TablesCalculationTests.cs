/*
 * Builds an in-memory setup in which payments (module 100) sum into the Total of a contract
 * (module 200), and runs TablesCalculator against it. Some tests go through Notify, with the fake
 * data attached to the calculator's own dao. Others call the private CalcResult by reflection to
 * check expression results on a given table. They cover trigger conditions, ambiguity policies,
 * missing configuration, and aggregate or first-found expressions.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.TablesCalculation;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Calculation
{
    public class TablesCalculationTests
    {
        /// <summary>
        /// Links a payment to its contract by matching the destination's ContractNo with the
        /// sponsor's ContractNo.
        /// </summary>
        const string ByContractNo = "<Map><FieldMap><DestField>ContractNo</DestField><SponsorField>ContractNo</SponsorField></FieldMap></Map>";
        /// <summary>
        /// The source path is a single leaf node over module 100, searched by ContractNo.
        /// </summary>
        const string PaymentsOfContract = "<Path><Node isLeaf=\"true\"><GNID>100</GNID><SearchField>ContractNo</SearchField></Node></Path>";

        /// <summary>Payments (module 100) sum into their contract's Total (module 200): one header-to-header schema.</summary>
        static InMemoryDataAccess Data(string expression, string filter)
        {
            var data = new InMemoryDataAccess();
            // Schema 7 gets sponsor module 100, no detail module, mode 3, policy a ordered by
            // Amount, and result field Total. The filter argument goes into DataFilter, and the
            // trigger condition and D2D map are left empty.
            data.Add("EMTablesCalcDetailView", "SchemaID:Int32", "SponsorGNID:Int32", "SponsorDetailGNID:Int32", "Mode:Int32", "Path", "AmbiguityPolicy",
                    "DataFilter", "Expression", "ReturnField", "ConnectionMap", "TriggerCondition", "D2DMap")
                .Rows.Add(7, 100, 0, 3, PaymentsOfContract, "a|Amount", filter, expression, "Total", ByContractNo, "", "");
            // The destination is module 200 under policy b on ContractID, so more than one
            // matching contract is refused.
            data.Add("EMTablesCalcMasterView", "SchemaID:Int32", "DestGNID:Int32", "DestDetailGNID:Int32", "AmbiguityPolicy").Rows.Add(7, 200, 0, "b|ContractID");
            var modules = data.Add("SysModuleList", "功能编号:Int32", "数据视图名称", "数据表名称", "关键字段名称");
            modules.Rows.Add(100, "PaymentView", "Payment", "PayID");
            modules.Rows.Add(200, "ContractView", "Contract", "ContractID");
            // Payments of C1 total 100 + 50 = 150, and all three total 220. P3 belongs to C2,
            // which has no contract row.
            var pay = data.Add("PaymentView", "PayID", "ContractNo", "Amount:Decimal", "Kind");
            pay.Rows.Add("P1", "C1", 100m, "cash");
            pay.Rows.Add("P2", "C1", 50m, "bill");
            pay.Rows.Add("P3", "C2", 70m, "cash");
            foreach (var name in new[] { "ContractView", "Contract" })
                data.Add(name, "ContractID", "ContractNo", "Total:Decimal").Rows.Add("1", "C1", DBNull.Value);
            return data;
        }

        static TablesCalculator Run(InMemoryDataAccess data, string key, bool deleting)
        {
            // The connection string is set before the calculator is built. The fake is attached
            // after construction and before Notify, so the run reads these tables.
            InMemoryDataAccess.UseLocalConnectionString();
            var calc = new TablesCalculator(100, key, deleting);
            InMemoryDataAccess.Attach(calc.dao, data);
            calc.Notify();
            return calc;
        }

        // PathParser opens its own TablesCalculationDAO, so runs that get as far as the source path need
        // SQL Server; these cover the branches before it and the expression rules after it.

        [Fact]
        public void UnmetTriggerConditionSkipsTheSchema()
        {
            string onlyBills = "<Conditions><XMLCondition><XLeftParenthesis></XLeftParenthesis><XFieldName>Kind</XFieldName><XOperator>Equal</XOperator>"
                + "<XConditionValue>bill</XConditionValue><XRightParenthesis></XRightParenthesis><XLinkLogic>and</XLinkLogic></XMLCondition></Conditions>";
            var data = Data("Sum(Amount)", "");
            // The condition asks for Kind = bill, but P1 is cash, so the test expects no message
            // and no update.
            data.Tables.Tables["EMTablesCalcDetailView"].Rows[0]["TriggerCondition"] = onlyBills;
            var calc = Run(data, "P1", false);
            Assert.Null(calc.Message);
            Assert.Empty(data.Updates);
        }

        [Fact]
        public void AmbiguousDestinationUnderPolicyBThrows()
        {
            var data = Data("Sum(Amount)", "");
            // A second C1 contract makes the destination ambiguous, and policy b throws.
            data.Tables.Tables["ContractView"].Rows.Add("2", "C1", DBNull.Value);
            Assert.Throws<Exception>(() => Run(data, "P1", false));
        }

        [Fact]
        public void SponsorWithoutDestinationChangesNothing()
        {
            var data = Data("Sum(Amount)", "");
            var calc = Run(data, "P3", false);
            Assert.Null(calc.Message);
            Assert.Empty(data.Updates);
        }

        [Theory]
        [InlineData("Sum(Amount)", "", "220")]
        [InlineData("Sum(Amount)", "ContractNo='C1'", "150")]
        [InlineData("@@FC|Amount", "PayID='P2'", "50")]
        [InlineData("@@FC|Amount", "PayID='P9'", "continue")]
        public void ExpressionIsAnAggregateOrAFirstFoundField(string expression, string filter, string expected)
        {
            // Data only supplies the PaymentView table here; the filter is passed straight to
            // CalcResult. Traced: the sum of all rows is 220, and ContractNo='C1' gives 150. For
            // @@FC, P2 gives 50, while a filter that matches nothing yields "continue".
            var data = Data(expression, "");
            InMemoryDataAccess.UseLocalConnectionString();
            var calc = new TablesCalculator(100, "P1", false);
            object result = CalcResult(calc, data.Tables.Tables["PaymentView"], expression, filter);
            Assert.Equal(expected, Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void NoSourceRowsGiveDBNull()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            var calc = new TablesCalculator(100, "P1", false);
            // An empty source table gives DBNull, not zero.
            Assert.Equal(DBNull.Value, CalcResult(calc, Rows(), "Sum(Amount)", ""));
        }

        static object CalcResult(TablesCalculator calc, DataTable rows, string expression, string filter)
        {
            // Arguments go in the order rows, expression, filter. An exception raised inside
            // arrives wrapped in a TargetInvocationException.
            var m = typeof(TablesCalculator).GetMethod("CalcResult", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return m.Invoke(calc, new object[] { rows, expression, filter });
        }

        [Fact]
        public void MissingConfigurationStopsWithAMessage()
        {
            var data = Data("Sum(Amount)", "");
            // Clearing the detail configuration stops the run before any update.
            data.Tables.Tables["EMTablesCalcDetailView"].Rows.Clear();
            var calc = Run(data, "P1", false);
            Assert.Equal("未找到主配置数据。未找到明细配置数据。", calc.Message);
            Assert.Empty(data.Updates);
        }

        static DataTable Rows(params decimal[] amounts)
        {
            var t = new DataTable();
            t.Columns.Add("Amount", typeof(decimal));
            foreach (var a in amounts) t.Rows.Add(a);
            return t;
        }

        [Fact]
        public void AmbiguityPolicyAKeepsTheFirstRowInSortOrder()
        {
            // Policy a sorts by the text after the bar and keeps the first row, so 5, 9, 7 sorted
            // DESC keeps 9.
            var picked = TableCalcUtils.ProcessAP(Rows(5, 9, 7), "a|Amount DESC");
            Assert.Equal(9m, Assert.Single(picked.Rows.Cast<DataRow>())["Amount"]);
        }

        [Fact]
        public void AmbiguityPolicyBRefusesSeveralRows()
        {
            // Under policy b, two rows throw, while a single row passes through.
            Assert.Throws<Exception>(() => TableCalcUtils.ProcessAP(Rows(5, 9), "b|Amount"));
            Assert.Single(TableCalcUtils.ProcessAP(Rows(5), "b|Amount").Rows.Cast<DataRow>());
        }
    }
}
