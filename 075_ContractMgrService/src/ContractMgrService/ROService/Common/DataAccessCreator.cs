/*
 * Produces SQL Server data-access objects that all share one connection string. The static
 * constructor reads that string from DBConfig.xml, a relative path, the first time the class is
 * used. The value is Base64-decoded through Encryptor when flagged and stripped of its OLE DB
 * provider keyword. Create then returns a fresh instance for each call.
 */
using System;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.Common
{
    public class DataAccessCreator
    {
        //Attention: The connection string is created when Server Application starts!!!
        private static string connectionString ;

        static DataAccessCreator()
        {
            connectionString = ReadConnectionStringFromDBConfig();
        }

        /// <summary>
        /// The constructor is private, so callers can only obtain data access through the static
        /// Create.
        /// </summary>
        private DataAccessCreator()
        {

        }

        public static MinoLix.DataBaseClient.IEMDataAccess Create()
        {
            MinoLix.DataBaseClient.IEMDataAccess dataAccess = MinoLix.DataBaseClient.ZALMETECFactory.CreateInstance(MinoLix.DataBaseClient.EnumDBType.SqlServer);
            dataAccess.SetDALConnectionString(connectionString);

            return dataAccess;
        }
       /// <summary>
       /// 读取数据库连接字符串
       /// </summary>
       private static string ReadConnectionStringFromDBConfig()
       {
           System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDataDocument();
           xmlDoc.Load("DBConfig.xml");

           string encryptStr = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "IsEncrypt");
           string dbConString = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "ConnectionString");
           
           //如果为加密字符，需要解密
           if (!encryptStr.Equals("false"))
           {
               // Decoding runs for any IsEncrypt text other than exactly lowercase "false", so
               // "False" is treated as encoded.
               dbConString = Encryptor.Base64deCode(dbConString);
           }

           //去掉不需要的关键字
           dbConString = dbConString.Replace("Provider=SQLOLEDB.1", string.Empty);

           return dbConString;
       }	            
    }
}
