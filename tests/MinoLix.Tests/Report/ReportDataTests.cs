using System;
using System.Data;
using System.Reflection;
using System.Linq;
using MinoLix.EMFastReportDataLib;
using MinoLix.EMFastReportDataLib.BLL;
using MinoLix.Tests.Fakes;
using Xunit;

namespace MinoLix.Tests.Report
{
    public class ReportDataTests
    {
        [Fact]
        public void ReportTableIsCopiedUnderItsNameOnce()
        {
            DataTable master = new DataTable("合同表") { Columns = { { "合同编号", typeof(string) } } };
            master.Rows.Add("HT-001");
            DataSet report = new DataSet();

            ReportService_DataOperate.AddTable(report, master, "MasterDataSet");
            master.Rows[0][0] = "HT-002";
            ReportService_DataOperate.AddTable(report, master, "MasterDataSet");

            Assert.Equal(1, report.Tables.Count);
            Assert.Equal("HT-001", report.Tables["MasterDataSet"].Rows[0]["合同编号"]);
            Assert.Equal("合同表", master.TableName);
        }

        [Fact]
        public void AFalseFlagConditionKeepsTheConditionsBeforeIt()
        {
            string search = "<root>"
                + "<XMLCondition><XFieldName>Kind</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionType>isvalue</XConditionType><XConditionValue>A</XConditionValue><XLinkLogic>AND</XLinkLogic></XMLCondition>"
                + "<XMLCondition><XFieldName>Closed</XFieldName><XOperator>Equal</XOperator><XDataType>boolean</XDataType><XConditionType>isvalue</XConditionType><XConditionValue>false</XConditionValue><XLinkLogic>AND</XLinkLogic></XMLCondition>"
                + "</root>";
            DataTable rows = new DataTable { Columns = { { "Kind", typeof(string) }, { "Closed", typeof(int) } } };
            rows.Rows.Add("A", null);
            rows.Rows.Add("A", 0);
            rows.Rows.Add("A", 1);
            rows.Rows.Add("B", null);

            DataRow[] found = rows.Select(EMXmlConditionHelp.GetSearchStr(search));

            Assert.Equal(2, found.Length);
            Assert.All(found, r => Assert.Equal("A", r["Kind"]));
        }

        // the budget report's rows as BudgetReport.aspx has them when EMBudgetReportBLL fills its columns
        static DataTable BudgetRows()
        {
            DataTable rows = new DataTable { Columns = { "合同编号", "货币类别", { "货币汇率", typeof(decimal) }, { "合同金额", typeof(decimal) } } };
            foreach (string c in new[] { "CContractTotalAmountRMB", "CContractTotalAmountFC", "CTotalPaidRMB", "CTotalPaidFC", "CCurrentPaidRMB",
                "CCurrentPaidFC", "CCurrentPlanRMB", "CCurrentPlanFC", "CNext1MonthPlanRMB", "CNext1MonthPlanFC", "CNext2MonthPlanRMB",
                "CNext2MonthPlanFC", "CNext3MonthPlanRMB", "CNext3MonthPlanFC" })
                rows.Columns.Add(c, typeof(decimal));
            return rows;
        }

        [Fact]
        public void BudgetReportTakesAForeignCurrencyContractsTotalToRMBAtItsRate()
        {
            DataTable rows = BudgetRows();
            rows.Rows.Add("HT-001", "美元", 7m, 250000m);

            new EMBudgetReportBLL().InitContractTotalAmount(rows);

            Assert.Equal(175m, rows.Rows[0]["CContractTotalAmountRMB"]);
            Assert.Equal(25m, rows.Rows[0]["CContractTotalAmountFC"]);
        }

        [Fact]
        public void BudgetReportFillsThePaidAndPlannedAmountsOfAContractWithNoCurrency()
        {
            InMemoryDataAccess.UseLocalConnectionString();
            EMBudgetReportBLL bll = new EMBudgetReportBLL();
            InMemoryDataAccess data = new InMemoryDataAccess()
                .On("累计已付", InMemoryDataAccess.Table("合同编号,累计已付", new object[] { "HT-002", "5" }))
                .On("当月已付金额", InMemoryDataAccess.Table("合同编号,当月已付金额", new object[] { "HT-002", "2" }))
                // a table of its own for each month's plan, as SQL Server answers
                .On("计划金额", p => InMemoryDataAccess.Table("合同编号,计划金额", new object[] { "HT-002", "1" }));
            InMemoryDataAccess.Attach((EMBudgetReportDAL)typeof(EMBudgetReportBLL).GetField("dal", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bll), data);
            DataTable rows = BudgetRows();
            rows.Rows.Add("HT-002", null, null, 30000m);

            bll.InitTotalPaidData(rows, "HT-002");
            bll.InitCurrentMonthPaidData(rows, "HT-002", 2024, 3);
            bll.InitCurrentMonthPlanData(rows, "HT-002", 2024, 3);
            bll.InitNextThreeMonthPlanData(rows, "HT-002", 2024, 3);

            Assert.Equal(5m, rows.Rows[0]["CTotalPaidFC"]);
            Assert.Equal(2m, rows.Rows[0]["CCurrentPaidFC"]);
            Assert.Equal(1m, rows.Rows[0]["CCurrentPlanFC"]);
            Assert.Equal(1m, rows.Rows[0]["CNext3MonthPlanFC"]);
        }

        [Fact]
        public void PlanReportsSamePeriodSumsAreThoseOfThisMonthLastYear()
        {
            // the plan completion report asks for its same-period (同期) receipts and income with isLastYear true
            InMemoryDataAccess.UseLocalConnectionString();
            DateTime thisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime lastYear = thisMonth.AddYears(-1);
            var data = new InMemoryDataAccess();
            var receipts = data.Add("合同收款单视图", "所属中心名称", "金额", "到款月");
            receipts.Rows.Add("C1", "100", thisMonth.ToString("yyyyMM"));
            receipts.Rows.Add("C1", "80", lastYear.ToString("yyyyMM"));
            var income = data.Add("课题收入视图", "所属中心名称", "金额", "开票日期:DateTime");
            income.Rows.Add("C1", "50", thisMonth.AddDays(2));
            income.Rows.Add("C1", "40", lastYear.AddDays(2));
            var dao = InMemoryDataAccess.Attach(new PlanCompleteReportDAO(), data);

            Assert.Equal("80", dao.GetMonthReceiptSum(true).Tables[0].Rows.Cast<DataRow>().Single()["金额"]);
            Assert.Equal("40", dao.GetMonthIncomeSum(true).Tables[0].Rows.Cast<DataRow>().Single()["金额"]);
        }

        [Fact]
        public void ReportTemplateOfTheUsersPositionListedWithOthersIsFound()
        {
            // the template may be used by the positions P01 and P03; a user on P03, not admin, asks for its templates
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            data.Add("SysReportTemplate", "编号", "序号", "模板名称", "审核标志", "页面名称", "功能编号", "类型", "属于常用报表", "岗位编号列表")
                .Rows.Add("T1", "1", "合同清单", "1", "", "9001", "MainControl", "0", "P01,P03");
            var server = new ContractMgrService.ROService.ReportServer.ReportServer();
            typeof(ContractMgrService.ROService.Common.DataAccessBase).GetField("dataAccessIntf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(server, data);
            string dataXml, errorMsg;

            Assert.True(server.GetRptTemplateInfo(9001, "U1", false, "P03", "MainControl", "", out dataXml, out errorMsg), errorMsg);
            Assert.Contains("<模板名称>合同清单</模板名称>", dataXml);
        }

        [Fact]
        public void ContrastChartWithoutFixedYearDataBuildsItsGridWithTotals()
        {
            // a schema with a contrast year but no fixed-year data: one grid row for this year, one for 2023
            InMemoryDataAccess.UseLocalConnectionString();
            DataSet config = InMemoryDataAccess.Table("SchemaCaption,SearchViewName,SearchDateField,XAxisStatField,YAxisStatField,StatOperation,"
                + "FactualLegendFormat,ContrastLegendFormat,FixedYearData,HasContrastYear",
                new object[] { "签约额", "合同统计视图", "签订日期", "部门", "金额", "sum", "@@year年", "@@year年", "False", "True" });
            var data = new InMemoryDataAccess()
                .On("EMContrastDataChartConfigView", config)
                .On("EMYearSegmentRepairConfig", InMemoryDataAccess.Table("SearchViewName", new object[] { "修订视图" }))
                .On("修订视图", InMemoryDataAccess.Table("部门简称,修订金额"))
                .On("合同统计视图", InMemoryDataAccess.Table("部门,金额", new object[] { "销售部", "100" }));
            ContrastDataChart chart = new ContrastDataChart(1, 2024, 2023, 0, false);
            InMemoryDataAccess.Attach((ContrastDataChartDAO)typeof(ContrastDataChart).GetField("dao", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart), data);

            chart.GetChartEntity();

            Assert.Equal(new[] { "2024年", "2023年" }, chart.ChartGridData.Tables[0].Rows.Cast<DataRow>().Select(r => r["时间"].ToString()));
            Assert.All(chart.ChartGridData.Tables[0].Rows.Cast<DataRow>(), r => Assert.Equal("100", r["总计"]));
        }
    }
}
