/*
 * Reads a database connection string from an XML config file, decoding it from Base64 when the
 * file marks it as encoded.
 */
using System;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

namespace MinoLix.DA.WEB
{
    /// <summary>
    /// 从指定的文件读取数据
    /// </summary>
    public static class WebDBConnStrUtil
    {
        /// <summary>
        /// 从文件中读取连接字符串
        /// </summary>
        /// <param name="FilePathAndName">EMWeb.config文件及路径</param>
        /// <returns>连接字符串</returns>
        public static string GetDBConnectionString(String FilePathAndName)
        {
            XmlDocument xmlConfig = new XmlDocument();
            // A null XmlResolver keeps Load from fetching external DTDs or entities that the file
            // references.
            xmlConfig.XmlResolver = null;
            xmlConfig.Load(FilePathAndName);
            string IsEncrypts = XmlOperator.GetInnerText(xmlConfig, "IsEncrypt").ToLower();
            string ConnStrEncrypt = XmlOperator.GetInnerText(xmlConfig, "ConnectionString");
            // Any IsEncrypt text other than false, in any letter case, triggers decoding.
            if (!IsEncrypts.Equals("false"))
            {
                //Base64解密
                ConnStrEncrypt = Encryptor.Base64deCode(ConnStrEncrypt);
            }
            // The case-sensitive Replace removes the provider entry: Provider=SQLOLEDB.1;Data
            // Source=x becomes ;Data Source=x.
            ConnStrEncrypt = ConnStrEncrypt.Replace(@"Provider=SQLOLEDB.1", string.Empty); 
            return ConnStrEncrypt;
        }
    }

   
}
