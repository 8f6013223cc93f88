using System;
using System.Text;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// String helpers: XML entity restore and money amounts written in Chinese capital numerals.
    /// </summary>
    public static class StrOperator
    {
        private const string digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] units = { "", "拾", "佰", "仟" };
        private static readonly string[] sections = { "", "万", "亿", "万" };

        /// <summary>
        /// "&amp;lt;" "&amp;gt;" back to &lt; &gt;
        /// </summary>
        public static string ReplaceSpeStr(string sourceStr)
        {
            if (string.IsNullOrEmpty(sourceStr))
                return "";
            return sourceStr.Replace("&lt;", "<").Replace("&gt;", ">");
        }

        /// <summary>
        /// The amount in Chinese capital numerals, rounded to fen: 1234.5 gives 壹仟贰佰叁拾肆元伍角整.
        /// </summary>
        public static string ToChinaMoneyNum(double money)
        {
            StringBuilder sb = new StringBuilder();
            if (money < 0)
            {
                sb.Append("负");
                money = -money;
            }
            long fen = (long)Math.Round(money * 100, MidpointRounding.AwayFromZero);
            long yuan = fen / 100;
            int jiao = (int)(fen / 10 % 10);
            int fenDigit = (int)(fen % 10);

            if (yuan > 0)
                sb.Append(IntegerToChinese(yuan)).Append("元");
            if (jiao == 0 && fenDigit == 0)
            {
                if (yuan == 0)
                    sb.Append("零元");
                sb.Append("整");
                return sb.ToString();
            }
            if (jiao > 0)
                sb.Append(digits[jiao]).Append("角");
            else if (yuan > 0)
                sb.Append("零");
            if (fenDigit > 0)
                sb.Append(digits[fenDigit]).Append("分");
            else
                sb.Append("整");
            return sb.ToString();
        }

        private static string IntegerToChinese(long number)
        {
            string text = number.ToString();
            StringBuilder sb = new StringBuilder();
            bool pendingZero = false;
            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                int d = text[i] - '0';
                int pos = length - 1 - i;
                if (d == 0)
                {
                    pendingZero = true;
                }
                else
                {
                    if (pendingZero && sb.Length > 0)
                        sb.Append("零");
                    pendingZero = false;
                    sb.Append(digits[d]).Append(units[pos % 4]);
                }
                if (pos % 4 == 0 && pos > 0)
                {
                    string section = sections[(pos / 4) % 4];
                    if (pos / 4 == 2 || !SectionIsEmpty(text, i))
                        sb.Append(section);
                }
            }
            return sb.ToString();
        }

        private static bool SectionIsEmpty(string text, int lastIndex)
        {
            for (int k = Math.Max(0, lastIndex - 3); k <= lastIndex; k++)
                if (text[k] != '0')
                    return false;
            return true;
        }
    }
}
