/*
 * Logs every exception it is given at Error level through EmLogger and returns text for the user.
 * That text is the exception's own message for EmCustomException, or a fixed generic message for
 * anything else.
 */
using System;

namespace MinoLix.Common.EmException
{
    /// <summary>
    /// 异常统一处理类
    /// </summary>
    public static class ExceptionHandler
    {
        /// <summary>
        /// 根据异常：
        /// ①记录异常日志到日志文件；
        /// ②返回提示消息
        /// </summary>
        /// <param name="ex">异常</param>
        /// <returns></returns>
        public static string GetMessageAndLogByException(Exception ex)
        {
            string result = string.Empty;

            // The is test also matches subclasses of EmCustomException, so their messages are
            // shown to the user as well.
            if (ex is EmCustomException)
            {
                result = ex.Message;
                EmLogger.Error(ex);
            }
            else
            {
                result = "系统运行出错，请联系系统管理员！";
                EmLogger.Error(ex);
            }

            return result;
        }
    }
}
