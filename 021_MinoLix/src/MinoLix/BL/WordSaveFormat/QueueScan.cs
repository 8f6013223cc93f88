/*
 * Runs queued Word save-format tasks. Work reads the queue through WordSaveFormatBLL and calls
 * EMWordSave.Save for each row. The static Working flag makes a call that starts while a scan is
 * marked running return at once.
 */
using System;
using System.Data;

namespace MinoLix.BL.WordSaveFormat
{
    /// <summary>
    /// 对转换任务队列进行扫描
    /// </summary>
    public static class QueueScan
    {
        /// <summary>
        /// 任务队列工作状态,不是进程队列
        /// </summary>
        private static bool Working = false;

        #region 方法

        /// <summary>
        /// 对队列任务进行扫描
        /// </summary>
        public static void Work()
        {
            // Re-entry guard; the finally block clears the flag whether the scan succeeds or
            // fails.
            if (Working)
            {
                return;
            }
            Working = true;
            try
            {
                WordSaveFormatBLL wsbll = new WordSaveFormatBLL();
                DataSet dsTasks = wsbll.ScanQueue();
                if (dsTasks.Tables.Count > 0)
                {
                    foreach (DataRow tmprow in dsTasks.Tables[0].Rows)
                    {
                        EMWordSave tmpTask = new EMWordSave();
                        tmpTask.QueueId = tmprow["ID"].ToString();
                        // A non-numeric GNID throws, which ends the scan, and the rows after it
                        // are not processed.
                        tmpTask.Gnid = int.Parse(tmprow["GNID"].ToString());
                        tmpTask.SourceFieldName = tmprow["SourceField"].ToString();
                        tmpTask.SourceId = tmprow["SourceId"].ToString();
                        tmpTask.Save(wsbll);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Working = false;
            }
        }
        /// <summary>
        /// 立即停止扫描
        /// </summary>
        public static void Stop()
        {
            // Only clears the flag so the next Work call can start; a scan already running never
            // reads it, so its loop continues.
            Working = false;
        }
        #endregion
    }
}
