/*
 * Computes an MD5 hash of a string and returns it as 32 lowercase hexadecimal characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 的摘要说明
///*************MD5存在逆向破解的风险。做系统的时候**************//////
///*************最好不要使用***********************///////////////
/// </summary>
public static class MD5Encrypt
{
    /// <summary>
    /// MD5算法加密字符串
    /// </summary>
    public static string GetMd5Str(string ConvertString)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // The string is encoded with Encoding.Default, reached through UTF8Encoding. BitConverter
        // writes the 16 hash bytes as dash-separated pairs, and removing the dashes and lowering
        // the case leaves the 32-character form.
        return BitConverter.ToString(md5.ComputeHash(UTF8Encoding.Default.GetBytes(ConvertString))).Replace("-", "").ToLower();
    }   
}
