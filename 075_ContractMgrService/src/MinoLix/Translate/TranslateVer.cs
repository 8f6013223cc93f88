namespace MinoLix.Translate
{
    /// <summary>
    /// 专用的打印版本，不是用于数据库结构的翻译
    /// </summary>
    public class TranslateVer
    {
        /// <summary>
        /// 翻译的打印版本
        /// </summary>
        public enum EMTranslateVer
        {
            LanneTix,
            All
        }

        private static string softname;
        /// <summary>
        /// 翻译的打印版本的软件名称
        /// </summary>
        public static string EMSoftName
        {
            set
            {
                softname = value;
            }
            get
            {
                return softname;
            }
        }


        /// <summary>
        /// Always returns All, never LanneTix, whatever the method name suggests.
        /// </summary>
        public static EMTranslateVer GetTranslateVerLanneTix()
        {
            return EMTranslateVer.All;
        }
    }
}
