/*
 * Reads IsEncrypt and ConnectionString from DBConfig.xml in the current working directory and
 * returns the connection string. It Base64-decodes the string unless IsEncrypt is exactly "false",
 * and removes the SQLOLEDB provider prefix.
 */
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.Common
{
	/// <summary>
	/// 获取DBConfig设置信息
	/// </summary>
	public class DataConnManager
	{
        /// <summary>
        /// 取得数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionString()
        {
            XmlDataDocument xmldoc = new XmlDataDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load("DBConfig.xml");

            string isEncrypt = XmlOperator.GetInnerText(xmldoc, "IsEncrypt");
            string strConnDB = XmlOperator.GetInnerText(xmldoc, "ConnectionString");

            // Any value other than exactly "false" counts as encoded.
            if (!isEncrypt.Equals("false"))
            {
                strConnDB = Encryptor.Base64deCode(strConnDB);
            }

            //过滤connectionString的前缀
            strConnDB = strConnDB.Replace("Provider=SQLOLEDB.1", string.Empty);
            return strConnDB;
        }
	}
}
