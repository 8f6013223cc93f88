using System;
using NLog;

namespace MinoLix.Common
{
    /// <summary>
    /// Static wrapper over one NLog logger, so every entry is attributed to this class rather than
    /// to the code that logs.
    /// </summary>
    public static class EmLogger
    {
        /// <summary>
        /// GetCurrentClassLogger takes the logger name from the declaring class, here EmLogger.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Trace级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Trace(Exception ex)
        {
            logger.Trace(ex);
        }
        /// <summary>
        /// Trace级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Trace(Object obj)
        {
            logger.Trace(obj);
        }
        /// <summary>
        /// Debug级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Debug(Object obj)
        {
            logger.Debug(obj);
        }
        /// <summary>
        /// Debug级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Debug(Exception ex)
        {
            logger.Debug(ex);
        }
        /// <summary>
        /// Info级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Info(Exception ex)
        {
            logger.Info(ex);
        }
        /// <summary>
        /// Info级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Info(Object obj)
        {
            logger.Info(obj);
        }
        /// <summary>
        /// Info级日志记录器
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public static void Info(string msg)
        {
            // A separate string overload keeps a plain message from binding to the object
            // overload.
            logger.Info(msg);
        }
        /// <summary>
        /// Warn级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Warn(Object obj)
        {
            logger.Warn(obj);
        }
        /// <summary>
        /// Warn级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Warn(Exception ex)
        {
            logger.Warn(ex);
        }
        /// <summary>
        /// Error级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Error(Exception ex)
        {
            // The exception is passed as the message object, so the output depends on how NLog
            // formats it.
            logger.Error(ex);
        }
        /// <summary>
        /// Error级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Error(Object obj)
        {
            logger.Error(obj);
        }
        /// <summary>
        /// Fatal级日志记录器
        /// </summary>
        /// <param name="ex">The ex.</param>
        public static void Fatal(Exception ex)
        {
            logger.Fatal(ex);
        }
        /// <summary>
        /// Fatal级日志记录器
        /// </summary>
        /// <param name="obj">The obj.</param>
        public static void Fatal(Object obj)
        {
            logger.Fatal(obj);
        }
    }
}
