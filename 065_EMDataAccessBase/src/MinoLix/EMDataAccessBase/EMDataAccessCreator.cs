/*
 * Works out one database connection string per process, from web app settings or from DBConfig.xml
 * depending on EMDataAccessType.currentAccessType, and uses it to configure SqlServer data access
 * objects. The static constructor fills connectionString before Create or InitDBConnStr first
 * runs, so the access type must be set before this class is first touched. InitDBConnStr also
 * publishes the string as AppDomain data under "DBConnStr".
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using System.Xml;
using MinoLix.Util.Str;

namespace MinoLix.EMDataAccessBase
{
    class EMDataAccessCreator
    {
        public static string connectionString;
        
        /// <summary>
        /// A failed read here surfaces as a TypeInitializationException, and every later use of the
        /// class fails the same way.
        /// </summary>
        static EMDataAccessCreator()
        {
            connectionString = ReadConnectionStringFromDBConfig();
        }

        private EMDataAccessCreator()
        {

        }

        public static IEMDataAccess Create()
        {
            IEMDataAccess emDALPara = ZALMETECFactory.CreateInstance(EnumDBType.SqlServer);
            emDALPara.SetDALConnectionString(connectionString);
            return emDALPara;
        }

        private static string ReadConnectionStringFromDBConfig()
        {
            string str = string.Empty;
            // If the type was never set, its value is 0, which hits the default case and reads the
            // server file.
            switch (EMDataAccessType.currentAccessType)
            {
                case EMDataAccessEnumType.WebType:
                    str = GetWebConnectionString();
                    break;

                case EMDataAccessEnumType.ServerType:
                    str = GetServerConnectionString();
                    break;

                default:
                    str = GetServerConnectionString();
                    break;
            }
            return str;
        }

        private static string GetServerConnectionString()
        {
            string dBConnStr = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Relative path, resolved against the process's current directory.
                xmlDoc.Load("DBConfig.xml");
                string isEncrypt = XmlOperator.GetInnerText(xmlDoc, "IsEncrypt");
                dBConnStr = XmlOperator.GetInnerText(xmlDoc, "ConnectionString");
                // Any value other than exactly "false", including a differently cased one, sends
                // the string through Base64deCode.
                if (!isEncrypt.Equals("false"))
                {
                    dBConnStr = Encryptor.Base64deCode(dBConnStr);
                }
                dBConnStr = dBConnStr.Replace("Provider=SQLOLEDB.1", string.Empty);
            }
            catch (Exception e)
            {
                throw new Exception("获取数据库连接字符串出错!" + e.ToString());
            }
            return dBConnStr;
        }

        private static string GetWebConnectionString()
        {
            string dBConnStr = "";
            try
            {
                // Yields null if the key is absent, without throwing.
                dBConnStr = System.Configuration.ConfigurationManager.AppSettings["DBConnStr"];
            }
            catch (Exception e)
            {
                throw new Exception("获取数据库连接字符串出错!" + e.ToString());
            }
            return dBConnStr;
        }

        public static void InitDBConnStr()
        {
            // Only the first call per AppDomain stores a value; later calls leave the existing
            // entry alone.
            if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
            {
                ReadConnectionStringFromDBConfig();
                AppDomain.CurrentDomain.SetData("DBConnStr", connectionString);
            }
        }
    }
}
