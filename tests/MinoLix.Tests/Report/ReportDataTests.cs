using System.Data;
using MinoLix.EMFastReportDataLib;
using MinoLix.EMFastReportDataLib.BLL;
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
    }
}
