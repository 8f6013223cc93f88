using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ContractMgrService.UI.Logic;
using FastReportDesign;
using MinoLix.EMFastReportDataLib.BLL;
using Xunit;

namespace MinoLix.Tests.Report
{
    /// <summary>
    /// frmTask's 设计报表 opens the report design centre. It needs the test run's display (build-and-test.sh gives
    /// it one with xvfb-run) and runs on an STA thread as a window's click would.
    /// </summary>
    [Collection("working folder")]
    public class DesignCentreTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "designcentre-" + Guid.NewGuid().ToString("N"));
        readonly string oldCwd = Environment.CurrentDirectory;

        public DesignCentreTests()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DBConfig.xml"), "<root><DBConnection><IsEncrypt>false</IsEncrypt>"
                + "<ConnectionString>Data Source=127.0.0.1;Initial Catalog=CM;Connect Timeout=1</ConnectionString></DBConnection></root>");
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldCwd;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DesignReportOpensTheDesignCentreWhichLoadsItsFunctionsFromTheDatabase()
        {
            Exception loadError = null, failure = null;
            bool open = false;
            int functions = -1;
            ThreadExceptionEventHandler onError = (sender, e) => loadError = e.Exception;
            Thread ui = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += onError;
                    new ServerTask().DesignReport();
                    Application.DoEvents();
                    EMDesignReportMDI centre = Application.OpenForms.OfType<EMDesignReportMDI>().Single();
                    open = centre.Visible;
                    functions = centre.Controls.Find("funTree", true).OfType<TreeView>().Single().Nodes.Count;
                    centre.Close();
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    Application.ThreadException -= onError;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000), "the design centre did not open in time");

            Assert.Null(failure);
            Assert.True(open);
            // no SQL Server here: the function list stops at the query, with the connection error
            Assert.Equal(0, functions);
            Assert.NotNull(loadError);
            Assert.Contains("LoadFunTree", loadError.StackTrace);
        }

        [Theory]
        [InlineData(EMReportType.ReportType.GridData, "LoadMainControlData")]
        [InlineData(EMReportType.ReportType.InstBill, "LoadMasterData")]
        public void DesignCentreReportTypesLoadTheirRecordsAsTheServersTypesDo(EMReportType.ReportType type, string loader)
        {
            DataTable module = new DataTable();
            foreach (string column in new[] { "功能编号", "数据表名称", "关键字段名称", "录入模式", "数据视图名称" })
            {
                module.Columns.Add(column);
            }
            module.Rows.Add("7", "合同表", "合同编号", "单表模式", "合同视图");
            ReportService_DataOperate report = new ReportService_DataOperate
            {
                FunId = 7, SourceID = "HT-001", SysModuleListDRow = module.Rows[0], ReportType = type, PageMode = "单据页面"
            };

            Exception error = Assert.ThrowsAny<Exception>(() => report.LoadReportDataSet());
            // no SQL Server here: the record query of the type's loader is the one that meets the connection error
            Assert.Contains(loader, error.StackTrace);
        }
    }
}
