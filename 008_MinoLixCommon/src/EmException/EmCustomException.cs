using System;

namespace MinoLix.Common.EmException
{
    /// <summary>
    /// 定制异常的基类,供系统其他自定义异常类继承。
    /// </summary>
    public class EmCustomException : Exception
    {
        /// <summary>
        /// 重定义基类构造函数
        /// </summary>
        /// <param name="Message">异常消息</param>
        public EmCustomException(string Message) : base(Message)
        {
        }
    }
}
