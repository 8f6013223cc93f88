namespace MinoLix.ExtendButton
{
    /// <summary>
    /// Holds the values CreateButtons writes into one button input element.
    /// </summary>
    public class ExtendButtonBase
    {

        /// <summary>
        /// 执行事件
        /// </summary>
        public string Event { get; set; }

        /// <summary>
        /// 样式
        /// </summary>
        public string Style { get; set; }
   
        /// <summary>
        /// 扩展按钮ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 按钮显示文本
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Compared against "js" and "ajax" to decide how Event is built.
        /// </summary>
        public string ExecType { get; set; }

        public string ExecParameter { get; set; }

        /// <summary>
        /// 按钮宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 按钮高度
        /// </summary>
        public int Height { get; set; }

    }

}
