/*
 * Exception whose message ExceptionHandler returns unchanged and does not log.
 */
using System;

namespace MinoLix.Common.EmException
{
    /// <summary>
    /// 自定义异常类
    /// </summary>
    public class EmCustomException : System.Exception
    {
        public EmCustomException(string Message)
            : base(Message)
        {
        }
    }
}
