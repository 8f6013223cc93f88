using System.Data.Common;
using MinoLix.BL.WordSaveFormat;
using MinoLix.Common;
using Xunit;

namespace MinoLix.Tests.Report
{
    /// <summary>The scan of the Word conversion queue (EMWordSaveFormatQueue).</summary>
    [Collection("working folder")]
    public class WordSaveQueueTests
    {
        [Fact]
        public void AFailedScanEndsWithItsErrorAndDoesNotBlockTheNextScan()
        {
            SysConfig.DbConnectionStr = "Data Source=127.0.0.1;Initial Catalog=CM;Connect Timeout=1";
            try
            {
                // no SQL Server here: the queue query meets the connection error, each pass anew
                Assert.ThrowsAny<DbException>(() => QueueScan.Work());
                Assert.ThrowsAny<DbException>(() => QueueScan.Work());
            }
            finally
            {
                SysConfig.DbConnectionStr = null;
            }
        }
    }
}
