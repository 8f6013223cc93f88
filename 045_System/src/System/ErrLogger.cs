/*
 * Static wrappers that write error, info and fatal messages or exceptions through an NLog logger.
 */
using System;
using NLog;

namespace System
{
    public class ErrLogger
    {
        /// <summary>
        /// The logger is not cached. Every access asks LogManager again for the logger of the
        /// calling class, which is this class.
        /// </summary>
        public static Logger CurrentLogger
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        public static void Error(string customErrInfo)
        {
            CurrentLogger.Error(customErrInfo);
        }

        public static void Error(Exception ex)
        {
            CurrentLogger.Error(ex);
        }

        public static void Info(string customErrInfo)
        {
            CurrentLogger.Info(customErrInfo);
        }

        public static void Info(Exception ex)
        {
            CurrentLogger.Info(ex);
        }

        public static void Fatal(string customErrInfo)
        {
            CurrentLogger.Fatal(customErrInfo);
        }

        public static void Fatal(Exception ex)
        {
            CurrentLogger.Fatal(ex);
        }
    }
}
