using System;

namespace MinoLix.Remind
{
    /// <summary>
    /// 消息类
    /// </summary>
    public class Message
    {
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 传输附件时使用
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 传输附件时使用
        /// </summary>
        public Byte[] FileContent { get; set; }


    }
}
