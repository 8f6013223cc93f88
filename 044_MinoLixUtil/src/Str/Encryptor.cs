/*
 * Wraps UTF-8 Base64 encoding and decoding and forwards MD5 digests to the global MD5Encrypt
 * class.
 */
using System;
using System.Text;

namespace MinoLix.Util.Str
{
    /// <summary>
    /// 字符串编码/加密工具
    /// </summary>
    public static class Encryptor
    {
        /// <summary>
        /// 把字符串按UTF-8编为Base64
        /// </summary>
        public static string Base64enCode(string source)
        {
            // A null source makes GetBytes throw.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
        }

        /// <summary>
        /// 把Base64解码为UTF-8字符串
        /// </summary>
        public static string Base64deCode(string base64)
        {
            // Invalid Base64 throws FormatException; invalid UTF-8 bytes decode to replacement
            // characters without failing.
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// MD5摘要（与MD5Encrypt.GetMd5Str同一算法，口令比对两边一致）
        /// </summary>
        public static string MD5Encrypt(string source)
        {
            // global:: is needed because this class's own MD5Encrypt method hides the type name.
            return global::MD5Encrypt.GetMd5Str(source);
        }
    }
}
