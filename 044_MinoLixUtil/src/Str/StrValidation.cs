/*
 * Checks whether a string has a given shape: number, integer, decimal, phone number, letters,
 * Chinese characters, date, or a length limit. Most checks anchor a regular expression with ^ and
 * $, so the whole string must match. HasChineseChar needs only one matching character anywhere in
 * the string. The regex checks throw on null because Regex.IsMatch does, while IsNullOrEmpty and
 * IsDateTime return a result for null.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// 字符验证类接口
    /// </summary>
    public static class StrValidation
    {
        /// <summary>
        /// 是否为数字
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNum(string sourceStr)
        {
            // Unsigned digits with an optional point: 12, 12., 12.5 and .5 match, while -1 and
            // 1.2.3 do not.
            if (!Regex.IsMatch(sourceStr, @"^(\d+\.?\d*|\.\d+)$"))//非数字
            {
                return false;
            }
            else //数字
            {
                return true;
            }
        }

        /// <summary>
        /// 是否为整数
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInt(string sourceStr)
        {
            // Optional sign, then digits: -42 and 007 match, 4.0 does not; values beyond int range
            // still pass, since only the shape is checked.
            string pattern = @"^(\+|-)?\d+$";
            if (Regex.IsMatch(sourceStr, pattern))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为浮点
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFloat(string sourceStr)
        {
            // Unlike IsNum, a sign is allowed and the point needs digits on both sides: -1.5 and 3
            // match, .5 and 3. do not.
            string pattern = @"^(?:\+|-)?\d+(?:\.\d+)?$";
            if (Regex.IsMatch(sourceStr, pattern))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为合法的电话号码格式(包括固定电话、手机，分机号可以用空格，-，转代替)
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTel(string sourceStr)
        {
            bool o = false;
            // The pattern reads in this order. First comes an optional lead made of 0 or + with
            // two or three digits, then an area code of 0 and two or three digits. Next is a local
            // number of seven or eight digits after a first digit of 2 to 9. Last is an optional
            // space, hyphen or 转 and an extension of three or more digits. Example: 010-62345678
            // matches as area code 010 and local number 62345678.
            string p = @"^(([0\+]\d{2,3})?(-| )?(0\d{2,3}))?(-| )?(([2-9])\d{6,7})(-| |转)?((\d{3,}))?$";
            if (new Regex(p).IsMatch(sourceStr))
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        /// <summary>
        /// 是否为空值
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNullOrEmpty(string sourceStr)
        {
            // Null is tested first so Trim never runs on null; the texts null and undefined and
            // whitespace-only strings also count as empty.
            if (string.IsNullOrEmpty(sourceStr) ||
                sourceStr == "null" ||
                sourceStr.Trim() == "" ||
                sourceStr == "undefined")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 限制字符长度的函数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsOutLength(string str, int len)
        {
            bool o = false;
            if (string.IsNullOrEmpty(str))
            {
                // Null and empty both throw rather than counting as length 0.
                throw new ArgumentNullException(str);
            }
            // Strictly greater, so a string exactly len characters long returns false.
            if (str.Length > len)
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        /// <summary>
        /// 一-龥之间是汉字，检测用户输入的字符是否有中文
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasChineseChar(string sourceStr)
        {
            bool o = false;
            string pattern = @"[一-龥]";
            if (new Regex(pattern).IsMatch(sourceStr))
            {
                o = true;
            }
            return o;
        }

        /// <summary>
        /// 是否为英文
        /// </summary> 
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLetter(string sourceStr)
        {
            bool o = false;
            // The space inside the class lets Hello World pass, and also a string of only spaces.
            string pattern = @"^[A-Z a-z]+$";
            Regex reg = new Regex(pattern);
            if (reg.IsMatch(sourceStr))
            {
                o = true;
            }
            return o;
        }

        /// <summary>
        /// 字母或数字
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLetterOrNum(string sourceStr)
        {
            bool o = false;
            // Each check must match the whole string, so abc and 12.5 pass but abc123 fails.
            if (IsLetter(sourceStr) || IsNum(sourceStr))
            {
                o = true;
            }
            else
            {
                o = false;
            }
            return o;
        }

        /// <summary>
        /// 是否为日期 年0001-9999月01-31
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDateTime(string sourceStr)
        {
            bool o = false;
            DateTime result;
            // TryParse uses the current culture and returns false for null or unparsable text
            // rather than throwing.
            o = DateTime.TryParse(sourceStr, out result);
            return o;
        }
    }
}
