/*
 * A Remotable ServerException subtype whose constructors pass the message, and optionally the
 * FromServer flag, on to the base.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.ApplyBack
{
    /// <summary>
    /// 自定义返回信息异常类
    /// </summary>
    [Remotable]
    public class NewException : ServerException
    {
        public NewException(string Message) : base(Message) { }
        public NewException(string Message, bool FromServer) : base(Message, FromServer) { }
    }
}
