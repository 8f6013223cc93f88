/*
 * Builds SQL Server data-access objects that all share one connection string, which is read once
 * when the creator type is first used. The source depends on the static access-type setting: web
 * mode reads application settings, while server or unset mode reads DBConfig.xml. That setting
 * must be assigned before anything touches the creator, because later changes do not re-read the
 * string.
 */
using System;
using System.Configuration;
using System.Xml;

using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

namespace MinoLix.DalraNix
{
    class EMDataAccessCreator
    {
        public static string connectionString;
        /// <summary>
        /// Runs once per application domain, so connectionString reflects whatever access type was
        /// set at first use.
        /// </summary>
        static EMDataAccessCreator()
        {
            connectionString = ReadConnectionStringFromDBConfig();
        }
        private EMDataAccessCreator()
        {
        }

        /// <summary>
        /// Each call returns a fresh instance from the factory that already carries the shared
        /// connection string.
        /// </summary>
        public static IEMDataAccess Create()
        {
            IEMDataAccess eMDataAccess = ZALMETECFactory.CreateInstance(EnumDBType.SqlServer);
            eMDataAccess.SetDALConnectionString(connectionString);
            return eMDataAccess;
        }

        private static string ReadConnectionStringFromDBConfig() 
        {
            string connStr = string.Empty;
            switch (FRDataAccessType.currentAccessType)
            { 
                case FRDataAccessEnumType.WebType:
                    connStr = GetWebConnectionString();
                    break;
                case FRDataAccessEnumType.ServerType:
                    connStr = GetServerConnectionString();
                    break;
                // An unset type is zero, which matches neither member, so it falls back to the XML
                // file.
                default:
                    connStr = GetServerConnectionString();
                    break;
            }
            return connStr ;
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// 全部移动方DBConfig.xml文件中。
        /// </summary>
        private static string GetServerConnectionString() 
        {
            string connectionString = "";

            try
            {
                XmlDocument myDocument = new XmlDocument();
                myDocument.Load("DBConfig.xml");
                string encrypt = XmlOperator.GetInnerText(myDocument, "IsEncrypt");
                connectionString = XmlOperator.GetInnerText(myDocument, "ConnectionString");

                // Only the exact, case-sensitive text "false" skips decoding; "False" or any other
                // value is treated as Base64.
                if (!encrypt.Equals("false"))
                {
                    connectionString = Encryptor.Base64deCode(connectionString);
                }
                // Removes only the provider text, so "Provider=SQLOLEDB.1;Data Source=x" becomes
                // ";Data Source=x".
                connectionString = connectionString.Replace("Provider=SQLOLEDB.1", string.Empty);
            }
            catch (Exception se)
            {
                // Wraps any load, lookup or decode failure and keeps the original exception text
                // in the message.
                throw new Exception("获取数据库连接字符串出错!" + se.ToString());
            }
            return connectionString;
        }

        private static string GetWebConnectionString()
        {
            string connectionString = "";

            try
            {
                // A missing key yields null rather than an exception.
                connectionString = ConfigurationManager.AppSettings["DBConnStr"];
            }
            catch (Exception se)
            {
                throw new Exception("获取数据库连接字符串出错!" + se.ToString());
            }
            return connectionString;
        }

        public static void InitDBConnStr()
        {
            // Publishes the already-loaded string under "DBConnStr" only the first time; an
            // existing value is left untouched.
            if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
            {
                ReadConnectionStringFromDBConfig();
                AppDomain.CurrentDomain.SetData("DBConnStr", connectionString);
            }

        }

    }
    public static class FRDataAccessType
    {
        private static FRDataAccessEnumType type;
        public static FRDataAccessEnumType currentAccessType
        {
            get { return FRDataAccessType.type; }
            set { FRDataAccessType.type = value; }
        }

    }

    public enum FRDataAccessEnumType
    {
        WebType = 1,
        ServerType = 2
    }
}
