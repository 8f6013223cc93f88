using System;
using System.IO;
using Mirono.DEO.Typed;
using Mirono.DEO;

namespace Mirono.Log
{
    /// <summary>
    /// Keeps at most one LogFile open and switches to a new file when an entry's day differs from
    /// the previous entry's day.
    /// </summary>
    internal class LogFileManager
    {
        LogFile logItemFile;
        DateTime previousLogTime;
        string logFilePath;

        /// <summary>
        /// Gets or sets the log file path.
        /// </summary>
        /// <value>The log file path.</value>
        public string LogFilePath
        {
            get { return logFilePath; }
            set { logFilePath = value; }
        }

        /// <summary>
        /// Opens the file of today.
        /// </summary>
        private void OpenFileOfToday()
        {
            logItemFile = new LogFile();
            logItemFile.Open(logFilePath);
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void CloseFile()
        {
            if (logItemFile != null)
            {
                logItemFile.Close();
                logItemFile = null;
            }
        }

        /// <summary>
        /// Logs the specified log type.
        /// </summary>
        /// <param name="logType">Type of the log.</param>
        /// <param name="ex">The ex.</param>
        public void Log(int logType, Exception ex)
        {
            WriteLogItem(new LogItem(logType, ex));
        }

        /// <summary>
        /// Logs the specified log type.
        /// </summary>
        /// <param name="logType">Type of the log.</param>
        /// <param name="message">The message.</param>
        public void Log(int logType, string message)
        {
            WriteLogItem(new LogItem(logType, message));
        }

        /// <summary>
        /// Writes the log item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void WriteLogItem(LogItem item)
        {
            // Only the day of month is compared, so two entries exactly one month apart on the
            // same day keep the same file open; a null file forces the first open.
            if (item.Time.Day != previousLogTime.Day || logItemFile == null)
            {
                CloseFile();
                // The file opened is named from DateTime.Now, not from item.Time.
                OpenFileOfToday();
            }
            previousLogTime = item.Time;
            logItemFile.WriteLogItem(item);
        }

        /// <summary>
        /// Gets the log items.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        public DataEntitySet GetLogItems(DateTime fromDate, DateTime toDate)
        {
            // The first day is loaded outside the loop so the set exists before merging; the cast
            // assumes Load returns an EntitySet<LogItem> for this type.
            EntitySet<LogItem> es = (EntitySet<LogItem>)DataEntitySet.Load(new TypedDataEntityType<LogItem>(), Path.Combine(logFilePath, LogFile.GetFileName(fromDate)));
            // Both ends are inclusive; if toDate is before fromDate only the fromDate file is
            // read.
            for (DateTime d = fromDate.AddDays(1); d <= toDate; d = d.AddDays(1))
            {
                es.MergeWith(DataEntitySet.Load(new TypedDataEntityType<LogItem>(), Path.Combine(logFilePath, LogFile.GetFileName(d))));
            }
            return es;
        }
    }
}
