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
    public class DesignCentreTests : MinoLix.Tests.Base.WorkingFolderTest
    {
        public DesignCentreTests()
        {
            File.WriteAllText(Path.Combine(dir, "DBConfig.xml"), "<root><DBConnection><IsEncrypt>false</IsEncrypt>"
                + "<ConnectionString>Data Source=127.0.0.1;Initial Catalog=CM;Connect Timeout=1</ConnectionString></DBConnection></root>");
            Environment.CurrentDirectory = dir;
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
    }
}
