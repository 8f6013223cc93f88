using System;

namespace Mirono.Log
{
    /// <summary>
    /// Shared log: writes entries to one xml file per day under LogFilePath.
    /// </summary>
    public static class Logger
    {
        static LogFileManager manager = new LogFileManager();

        /// <summary>
        /// Folder the daily log files are written to.
        /// </summary>
        public static string LogFilePath
        {
            get { return manager.LogFilePath; }
            set { manager.LogFilePath = value; }
        }

        /// <summary>
        /// Logs an exception under a log type.
        /// </summary>
        public static void Log(int logType, Exception ex)
        {
            lock (manager)
            {
                manager.Log(logType, ex);
            }
        }

        /// <summary>
        /// Closes the day's log file (the server's stop calls it).
        /// </summary>
        public static void Dispose()
        {
            lock (manager)
            {
                manager.CloseFile();
            }
        }
    }
}
