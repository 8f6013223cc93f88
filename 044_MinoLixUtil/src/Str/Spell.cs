using System.Text;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// 汉字拼音首字母
    /// </summary>
    public static class Spell
    {
        /// <summary>
        /// 一级汉字（按拼音排序）中各首字母的第一个字，依次为 a b c d e f g h j k l m n o p q r s t w x y z
        /// </summary>
        private const string FirstChars = "啊芭擦搭蛾发噶哈击喀垃妈拿哦啪期然撒塌挖昔压匝";
        private const string Letters = "abcdefghjklmnopqrstwxyz";

        private static readonly Encoding gb2312 = Encoding.GetEncoding("gb2312");

        private static int Code(char c)
        {
            byte[] bytes = gb2312.GetBytes(new[] { c });
            return bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : -1;
        }

        /// <summary>
        /// 把每个一级汉字换为其拼音首字母（小写），其他字符照原样保留
        /// </summary>
        public static string GetAllChar(string source)
        {
            StringBuilder sb = new StringBuilder(source.Length);
            int last = Code('座');
            foreach (char c in source)
            {
                int code = c < 128 ? -1 : Code(c);
                char letter = c;
                if (code >= Code(FirstChars[0]) && code <= last)
                {
                    for (int i = FirstChars.Length - 1; i >= 0; i--)
                    {
                        if (code >= Code(FirstChars[i]))
                        {
                            letter = Letters[i];
                            break;
                        }
                    }
                }
                sb.Append(letter);
            }
            return sb.ToString();
        }
    }
}
