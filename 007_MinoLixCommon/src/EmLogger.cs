/*
 * Static wrapper that sends every log call to one NLog logger, with an exception and an object
 * overload for each level from Trace to Fatal. The logger is created once from
 * GetCurrentClassLogger, so every entry carries this class's logger name whichever class made the
 * call. The NLog configuration decides which levels are written and where.
 */
using System;
using NLog;

namespace MinoLix.Common
{

    /// <summary>
    /// .net统一的日志记录器封装
    /// </summary>
    public static class EmLogger
    {
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public static void Trace(Exception ex)
        {
            logger.Trace(ex);
        }

        public static void Trace(object obj)
        {
            logger.Trace(obj);
        }
        public static void Debug(object obj)
        {
            logger.Debug(obj);
        }

        public static void Debug(Exception ex)
        {
            logger.Debug(ex);
        }

        public static void Info(Exception ex)
        {
            logger.Info(ex);
        }

        public static void Info(object obj)
        {
            logger.Info(obj);
        }

        /// <summary>
        /// A string argument selects this overload over Info(object).
        /// </summary>
        public static void Info(string msg)
        {
            logger.Info(msg);
        }

        public static void Warn(object obj)
        {
            logger.Warn(obj);
        }

        public static void Warn(Exception ex)
        {
            logger.Warn(ex);
        }

        public static void Error(Exception ex)
        {
            logger.Error(ex);
        }

        public static void Error(object obj)
        {
            logger.Error(obj);
        }

        public static void Fatal(Exception ex)
        {
            logger.Fatal(ex);
        }

        public static void Fatal(object obj)
        {
            logger.Fatal(obj);
        }
    }
}
