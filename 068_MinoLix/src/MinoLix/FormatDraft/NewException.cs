using System;
using System.Linq;
using System.Web;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.FormatDraft
{
    #region 服务异常类
    /// <summary>
    /// Remotable so a server-side failure can cross the RemObjects channel and be raised again on
    /// the client.
    /// </summary>
    [RemotableAttribute]
    public class NewException : ServerException
    {
        /// <summary>
        /// Create an Exception.
        /// </summary>
        /// <param name="Message">Message Text for the Exception.</param>
        public NewException(string Message) : base(Message) { }
        /// <summary>
        /// Create an Exception.
        /// </summary>
        /// <param name="Message">Message Text for the Exception.</param>
        /// <param name="FromServer">Message originated from Server (e.g. not raised in the Client)</param>
        /// <returns>Exception</returns>
        public NewException(string Message, bool FromServer) : base(Message, FromServer) { }
    }
    #endregion
}
