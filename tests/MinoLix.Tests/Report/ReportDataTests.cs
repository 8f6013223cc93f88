using System.Data;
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
    }
}
