/*
 * Holds two string helpers: one turns HTML-escaped angle brackets back into characters, the other
 * writes an amount as Chinese capital money text.
 */
using System;
using System.Text;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class StrOperator
    {
        /// <summary>
        /// "&amp;lt;" "&amp;gt;" 转回 &lt; &gt;；空串或null返回空串
        /// </summary>
        public static string ReplaceSpeStr(string sourceStr)
        {
            if (string.IsNullOrEmpty(sourceStr))
            {
                return string.Empty;
            }
            return sourceStr.Replace("&lt;", "<").Replace("&gt;", ">");
        }

        /// <summary>
        /// 金额转为中文大写，如 1004.5 为"壹仟零肆元伍角整"（按分四舍五入）
        /// </summary>
        public static string ToChinaMoneyNum(double money)
        {
            const string digits = "零壹贰叁肆伍陆柒捌玖";
            string[] units = { "", "拾", "佰", "仟" };
            string[] groups = { "", "万", "亿", "兆" };

            // The absolute value is rounded to whole fen, halves away from zero, so 0.005 becomes
            // 1 fen; jiao and fen are then the tens and units digits of that count.
            long fen = (long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero);
            long yuan = fen / 100;
            int jiao = (int)(fen / 10 % 10);
            int cent = (int)(fen % 10);

            StringBuilder sb = new StringBuilder();
            // The fen > 0 test keeps a negative amount that rounds to zero, such as -0.001, from
            // getting a minus sign.
            if (money < 0 && fen > 0)
            {
                sb.Append("负");
            }
            if (yuan > 0)
            {
                string s = yuan.ToString();
                bool pendingZero = false;
                bool groupHasDigit = false;
                for (int i = 0; i < s.Length; i++)
                {
                    int d = s[i] - '0';
                    int p = s.Length - 1 - i;
                    // p is the place counted from the right; p % 4 == 3 starts a four-digit group,
                    // and i == 0 also resets for a shorter leading group.
                    if (p % 4 == 3 || i == 0)
                    {
                        groupHasDigit = false;
                    }
                    // Zeros are only remembered and written as one 零 before the next nonzero
                    // digit, so 10001 gives 壹万零壹元整 and trailing zeros write nothing.
                    if (d == 0)
                    {
                        pendingZero = true;
                    }
                    else
                    {
                        if (pendingZero)
                        {
                            sb.Append('零');
                            pendingZero = false;
                        }
                        sb.Append(digits[d]).Append(units[p % 4]);
                        groupHasDigit = true;
                    }
                    // A group's 万/亿/兆 is added at its last place only if it had a nonzero digit:
                    // 100000000 gives 壹亿元整, with no 万.
                    if (p % 4 == 0 && p > 0 && groupHasDigit)
                    {
                        sb.Append(groups[p / 4]);
                    }
                }
                sb.Append("元");
            }
            if (jiao > 0)
            {
                sb.Append(digits[jiao]).Append("角");
            }
            else if (cent > 0 && yuan > 0)
            {
                sb.Append('零');
            }
            if (cent > 0)
            {
                sb.Append(digits[cent]).Append("分");
            }
            else
            {
                // For zero nothing has been written yet, so 0 yields 零元整.
                if (fen == 0)
                {
                    sb.Append("零元");
                }
                sb.Append("整");
            }
            return sb.ToString();
        }
    }
}
