/*
 * Checks that the database can be reached without blocking the caller. TestConnection starts a
 * BackgroundWorker whose DoWork runs a query that returns no rows. RunWorkerCompleted then
 * disposes the worker and raises TestConnectionResult with a success flag and any caught
 * exception.
 */
namespace ContractMgrService.Logic
{
    using System.ComponentModel;
    using MinoLix.DataBaseClient;
    using RemObjects.SDK;
    using System.Data;
    using System.Windows.Forms;

    using System;

    internal class ConnectionTester
    {
        private BackgroundWorker testConnectionThread;
        public delegate void TestConnectionResultHandler(object sender, TestConnectionResultEventArgs e);

        public event TestConnectionResultHandler TestConnectionResult;

        public void TestConnection()
        {
            this.testConnectionThread = new BackgroundWorker();
            testConnectionThread.DoWork += new DoWorkEventHandler(testConnectionThread_DoWork);
            testConnectionThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(testConnectionThread_RunWorkerCompleted);
            testConnectionThread.RunWorkerAsync();
        }

        /// <summary>
        /// Tests the connection using the current state of the application
        /// </summary>
        private void testConnectionThread_DoWork(object sender, DoWorkEventArgs e)
        {
            IEMDataAccess oDA = ROService.Common.DataAccessCreator.Create();
            try
            {
                // The 1<>1 condition matches no row, so the query only proves that the connection
                // and sysmodulelist are usable, without reading any data.
                oDA.ExecuteScalar(CommandType.Text, "select * from sysmodulelist where 1<>1", null);
            }
            catch (Exception ex)
            {
                // The exception is stored as the result rather than rethrown, so on completion a
                // null Result means success.
                e.Result = ex;
            }
        }

        private void testConnectionThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.testConnectionThread.Dispose();
            // The event is raised without a null check, so a handler must be attached before
            // TestConnection is called.
            TestConnectionResult(this, new TestConnectionResultEventArgs((e.Result == null), (Exception)e.Result));
        }

    }
}
