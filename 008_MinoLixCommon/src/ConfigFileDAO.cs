/*
 * Reads and writes a small XML configuration file that holds a database connection string, its
 * IsEncrypt flag and a TCP port number. LoadConfigFile must run first. It sets the file path,
 * creates a minimal file when none exists, and loads the file into one XmlDocument. Every accessor
 * then reads or edits that document under its root element. Property setters change only the
 * in-memory document, and nothing reaches disk until SaveConfigFile writes the whole document
 * back. The encrypt flag is remembered from the last connection-string read, and it decides how
 * the next write is stored.
 */
using System;
using System.IO;
using System.Text;
using System.Xml; 
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.Common.ConstStrRes;

namespace MinoLix.Common
{
    /// <summary>
    /// 配置文件的数据访问对象
    /// 配置文件格式必须保持为：
    /// <![CDATA[
    /// <?xml version="1.0" encoding="utf-8"?>
    /// <root>
    ///    <DBConnection>
    ///          <IsEncrypt>true</IsEncrypt>
    ///          <ConnectionString>AAASAD</ConnectionString>
    ///    </DBConnection>
    /// </root>
    /// ]]>
    /// </summary>
    internal class ConfigFileDAO
    {
        /// <summary>
        /// 数据库的连接字符串
        /// </summary>
        private string dBConnectionStr;

        /// <summary>
        /// Set only when a read finds an IsEncrypt node, and otherwise keeps its last value (false
        /// at start). WriteDbConnectionstring uses it to choose whether to encode the string.
        /// </summary>
        private bool dbConnStrIsEncrypt;

        /// <summary>
        /// 配置文件数据结构的访问对象
        /// </summary>
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// 配置文件的导出目录（完整路径）
        /// </summary>
        private string configFileName = string.Empty;

        private int roServerTcpPro;

        public string DBConnectionStr
        {
            // Each read goes back to the loaded document instead of a cached field, so it reflects
            // any setter call or reload made since.
            get { return ReadDbConnectionstring(); }
            // A null or empty value is ignored by WriteDbConnectionstring, which leaves the stored
            // connection nodes as they were.
            set { this.dBConnectionStr = value; WriteDbConnectionstring(value); }
        }

        public int RoServerTcpPro
        {
            get 
            {
                int result = 0;
                try
                {
                    // A missing node reads as an empty string and Convert.ToInt32("") throws, so a
                    // missing, non-numeric or out-of-range value such as "99999999999" all give 0,
                    // while "8080" gives 8080.
                    result = Convert.ToInt32(ReadNodeValueByName(ConfigContent.RO_SERVER_TCP_PRONT));
                }
                catch
                {
                    result = 0;
                }
                return result;
            }
            // Creates the DotNetTcpPort element under root when it is absent. The change stays in
            // memory until SaveConfigFile.
            set { this.roServerTcpPro = value; WriteNodeValueByName(ConfigContent.RO_SERVER_TCP_PRONT, value.ToString()); }
        }

        /// <summary>
        /// 装载配置文件
        /// </summary>
        /// <param name="configFileDirectory">配置文件的导出目录</param>
        /// <returns>操作结果：true:成功; false:失败</returns>
        public bool LoadConfigFile(string configFileDirectory)
        {
            //配置文件的导出目录
            configFileName = Path.Combine(configFileDirectory, ConfigContent.CONFIG_FILE_NAME);

            // This can never be true, because the file name is always appended, so an empty
            // directory produces "DBConfig.xml" rather than throwing.
            if (configFileName == string.Empty)
            {
                throw new Exception(HintContent.NULL_CONFIGFILE_DIR);
            }

            // Failures below, in creating, writing or parsing the file, are logged and returned as
            // false instead of thrown. A null directory makes Path.Combine throw before this
            // point, so that exception reaches the caller.
            try
            {
                //配置文件不存在
                if (!File.Exists(configFileName))
                {
                    // Writes a root-only document so that the Load below always has a root element
                    // for later nodes to be appended to.
                    using (FileStream fs = File.Create(configFileName))
                    {
                        //创建文件

                        byte[] info = new UTF8Encoding(true).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n <root>\n</root>");
                        fs.Write(info, 0, info.Length);
                    }
                }

                //打开配置文件
                doc.Load(configFileName);
                // doc.Load has replaced the document's previous contents, so edits not yet saved
                // before this call are gone.
                return true;
            }
            catch (Exception ex)
            {
                EmLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 把配置信息保存到配置文件中
        /// </summary>
        /// <returns>操作结果：true:成功; false:失败</returns>
        public bool SaveConfigFile()
        {
            if (doc == null)
            {
                return true;
            }

            // Stays empty until LoadConfigFile has set the path.
            if (configFileName == string.Empty)
            {
                throw new Exception("配置文件名为空！");
            }

            try
            {
                // Saves the whole in-memory document, so every value set through the properties
                // since the last load is written together.
                doc.Save(configFileName);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The name is used as a relative XPath, so only direct children of root are found. A
        /// missing node gives an empty string and the document is left as it is. Needs a loaded
        /// document, because DocumentElement is null before LoadConfigFile.
        /// </summary>
        private string ReadNodeValueByName(string NodeName)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(NodeName);

            if (node != null)
            {
                return node.InnerText;
            }
            else
            {
                XmlNode childNode = doc.CreateNode(XmlNodeType.Element, NodeName, "");
                childNode.InnerText = string.Empty;
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Updates the direct child of root with this name, or appends a new element at the end of
        /// root. It always returns true.
        /// </summary>
        private bool WriteNodeValueByName(string NodeName, string value)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(NodeName);

            if (node != null)
            {
                node.InnerText = value;
            }
            else
            {
                XmlNode childNode = doc.CreateNode(XmlNodeType.Element, NodeName, "");
                childNode.InnerText = value;
                doc.DocumentElement.AppendChild(childNode);
            }

            return true;

        }

        /// <summary>
        /// 读数据库的连接字符串
        /// </summary>
        /// <returns></returns>
        private string ReadDbConnectionstring()
        {
            string result = ReadNodeValueByName(ConfigContent.DB_CONNECTION_SECTION);
            // Returns an empty string if the DBConnection section is absent.
            XmlNode section = doc.DocumentElement.SelectSingleNode(ConfigContent.DB_CONNECTION_SECTION);
            if (section == null)
            {
                return string.Empty;
            }
            // IsEncrypt is looked up only inside the DBConnection section, not directly under
            // root.
            XmlNode node = section.SelectSingleNode(ConfigContent.DB_CONNECTION_ISENCRYPT);

            if (node != null)
            {
                // Only these three spellings set the flag. Any other text, such as "1" or "yes",
                // clears it, and an absent IsEncrypt node leaves the earlier value in place.
                if (node.InnerText == "true" || node.InnerText == "True" || node.InnerText == "TRUE")
                {
                    dbConnStrIsEncrypt = true;
                }
                else
                {
                    dbConnStrIsEncrypt = false;
                }
            }

            node = doc.DocumentElement.SelectSingleNode(ConfigContent.DB_CONNECTION_SECTION).SelectSingleNode(ConfigContent.DB_CONNECTION_STRING);

            if (node != null)
            {
                string cs = node.InnerText;
                // Encryptor.Base64deCode runs only when the flag is set, so a string stored with
                // IsEncrypt false is returned as written.
                if (dbConnStrIsEncrypt)
                {
                    //解密
                    cs = Encryptor.Base64deCode(cs);
                }
                // Removes this provider prefix wherever it appears, e.g. "Provider=SQLOLEDB.1;Data
                // Source=db1" becomes "Data Source=db1".
                return cs.Replace("Provider=SQLOLEDB.1;", "");
            }
            else
            {
                // Adds an empty ConnectionString element to the in-memory section, so a later
                // SaveConfigFile writes it to the file.
                XmlNode childNode = doc.DocumentElement.SelectSingleNode(ConfigContent.DB_CONNECTION_SECTION).AppendChild(doc.CreateNode(XmlNodeType.Element, ConfigContent.DB_CONNECTION_STRING, ""));
                childNode.InnerText = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// 写数据库的连接字符串
        /// </summary>
        /// <returns></returns>
        private bool WriteDbConnectionstring(string dbConnectionstring)
        {
            // Null or empty input changes nothing and still reports success.
            if (string.IsNullOrEmpty(dbConnectionstring))
            {
                return true;
            }
            XmlNode DBConnectionNode = doc.DocumentElement.SelectSingleNode(ConfigContent.DB_CONNECTION_SECTION);

            if (DBConnectionNode == null)
            {
                DBConnectionNode = doc.CreateNode(XmlNodeType.Element, ConfigContent.DB_CONNECTION_SECTION, "");
                doc.DocumentElement.AppendChild(DBConnectionNode);
            }

            // The flag comes from the last read. A write after reading an encoded string encodes
            // again, and with no earlier read the flag is false, so the string is stored as given.
            if (this.dbConnStrIsEncrypt)
            {
                this.AddChindNodeForDbConnStr(ConfigContent.DB_CONNECTION_ISENCRYPT, "true", DBConnectionNode);
                dbConnectionstring = Encryptor.Base64enCode(dbConnectionstring);
            }
            else
            {
                this.AddChindNodeForDbConnStr(ConfigContent.DB_CONNECTION_ISENCRYPT, "false", DBConnectionNode);
            }
            
            // Written after IsEncrypt so that both children reflect the same mode.
            this.AddChindNodeForDbConnStr(ConfigContent.DB_CONNECTION_STRING, dbConnectionstring, DBConnectionNode);
            
            return true;

        }

        /// <summary>
        /// 往DBConnection下增加子节点
        /// </summary>
        /// <param name="childNodeName">子节子节点点名</param>
        /// <param name="childNodeValue">子节点的值</param>
        /// <param name="node">DBConnection结点</param>
        private void AddChindNodeForDbConnStr(string childNodeName, object childNodeValue, XmlNode node)
        {
            // Finds the child through the DBConnection section under root, not through the node
            // argument. The section must therefore already be attached to root, which
            // WriteDbConnectionstring ensures before calling.
            XmlNode childNode = doc.DocumentElement.SelectSingleNode(ConfigContent.DB_CONNECTION_SECTION).SelectSingleNode(childNodeName);
            if (childNode != null)
            {
                childNode.InnerText = childNodeValue.ToString(); ;
            }
            else
            {
                childNode = doc.CreateNode(XmlNodeType.Element, childNodeName, "");
                childNode.InnerText = childNodeValue.ToString();
                node.AppendChild(childNode);
            }
        }
    }
}
