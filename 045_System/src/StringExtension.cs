/*
 * Adds string helpers for null-or-empty checks, a String.Format shorthand, and truncation to a
 * length with an optional tail.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

/// <summary>
///string扩展字符串类型
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// 截取超出范围的部分字符串
    /// </summary>
    /// <param name="source">字符串</param>
    /// <param name="savedLength">保留长度</param>
    /// <param name="tail">替换后的尾缀,例如"..."或"更多",多出的部分将被截去</param>
    /// <returns>截取后的字符串,不存在超出保留长度时返回原字符串</returns>
    public static string EMCutOverflowEnd(this string source, int savedLength, string tail)
    {
        // Both null and empty input return null, not the input.
        if (source.EMIsNullOrEmpty())
        {
            return null;
        }
        if (tail.EMIsNullOrEmpty())
        {
            if (source.Length <= savedLength)
            {
                return source;
            }
            // Without a tail, the result keeps the first savedLength characters.
            return source.Remove(savedLength);
        }
        // With a tail, savedLength - 1 characters are kept before it, so the tail's length is not
        // counted: "abcdef" with 4 and "..." gives "abc...". savedLength must then be at least 1,
        // or Remove throws.
        var i = savedLength - 1;
        if (source.Length <= savedLength)
        {
            return source;
        }
        return source.Remove(i) + tail;
    }

    /// <summary>
    /// 指示指定的字符串是 null 还是 System.String.Empty 字符串;是返回true,不是返回false
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static bool EMIsNullOrEmpty(this string source)
    {
        if (String.IsNullOrEmpty(source))
        {
            return true;
        }

        return false;
    }

    public static string EMFormat(this string source, params object[] paramValues)
    {
        // Throws FormatException when the placeholders in the text don't fit the arguments.
        return String.Format(source, paramValues);
    }
}
