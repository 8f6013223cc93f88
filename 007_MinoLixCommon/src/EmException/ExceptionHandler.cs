/*
 * Turns an exception into the text to show the user. EmCustomException messages pass through as
 * they are; anything else is logged and replaced by a general error message.
 */
using System;

namespace MinoLix.Common.EmException
{
    /// <summary>
    /// UI层
    /// </summary>
    public static class ExceptionHandler
    {
        public static string GetMessageAndLogByException(Exception ex)
        {
            string msg = String.Empty;
            // The as test also matches subclasses of EmCustomException.
            if (ex as EmCustomException != null)
            {
                msg = ex.Message;
            }
            else
            {
                msg = "系统运行出错，请联系系统管理员！";
                EmLogger.Error(ex);
            }
            return msg;
        }
    }
}
