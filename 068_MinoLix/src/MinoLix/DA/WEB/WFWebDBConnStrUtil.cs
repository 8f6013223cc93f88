/*
 * Reads a connection string from an XML file, Base64-decodes it unless the IsEncrypt element says
 * "false", and removes the OLE DB provider text before returning it.
 */
using System;
using System.Runtime.CompilerServices;

namespace MinoLix.DA.WEB
{
    /// <summary>
    /// 数据库连接字符串工具类
    /// </summary>
    public static class WFWebDBConnStrUtil
    {
        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetDBConnectionString(String FilePathAndName)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.Load(FilePathAndName);
            // The flag is lower-cased, so "False" and "FALSE" also turn decoding off.
            String isEncrypt = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmldoc, "IsEncrypt").ToLower();
            String connectionString = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmldoc, "ConnectionString");
            // Any other value, including an empty one, causes the string to be decoded.
            if (!isEncrypt.Equals("false"))
            {
                connectionString = MinoLix.Util.Str.Encryptor.Base64deCode(connectionString);
            }
            // Only this exact, case-sensitive text is removed. Other provider text stays in the
            // string.
            connectionString = connectionString.Replace("Provider=SQLOLEDB.1", String.Empty);

            return connectionString;
        }
    }
}
