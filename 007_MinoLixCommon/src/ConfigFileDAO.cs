/*
 * Keeps the parsed DBConfig.xml in one in-memory XmlDocument and reads or writes the database
 * connection settings and the RO server TCP port in it. LoadConfigFile must run first: it builds
 * the file path, creates a file with an empty root element if none exists, and loads it. The
 * properties read and write nodes directly under the root element, or under the DBConnection
 * section. Changes stay in memory until SaveConfigFile writes the whole document back to the same
 * path. The connection-string write reuses the encoding flag left by the most recent read on the
 * same instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;

using MinoLix.Common;
using MinoLix.Common.ConstStrRes;

namespace MinoLix.Common
{
    internal class ConfigFileDAO
    {
        /// <summary>
        /// One document shared by every read and write. A null resolver means Load fetches no
        /// external resources.
        /// </summary>
        XmlDocument doc = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Set by LoadConfigFile and reused by SaveConfigFile, so saving writes to the file that
        /// was last loaded.
        /// </summary>
        string configFileName = string.Empty;

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private string dBConnectionStr;

        /// <summary>
        /// 数据库连接字符串是否加密
        /// </summary>
        private bool dbConnStrIsEncrypt;

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string DBConnectionStr
        {
            // Each get reads the document again rather than returning the field, and it may append
            // an empty ConnectionString node to the document in memory.
            get
            {
                return ReadDbConnectionstring();
            }
            set
            {
                // The field is stored, but the document is what the getter reads. A null or empty
                // value leaves the document unchanged.
                dBConnectionStr = value;
                WriteDbConnectionstring(value);
            }
        }

        /// <summary>
        /// RO服务的TCP端口
        /// </summary>
        private int roServerTcpPro;
        public int RoServerTcpPro
        {
            get
            {
                // A missing node gives empty text, and Convert.ToInt32 throws on that, so the
                // getter returns 0. Non-numeric or out-of-range text also ends in 0; "8090" gives
                // 8090.
                int temTcpProt = 0;
                try
                {
                    temTcpProt = System.Convert.ToInt32(ReadNodeValueByName(ConfigContent.RO_SERVER_TCP_PRONT));
                }
                catch
                {
                    temTcpProt = 0;
                }
                return temTcpProt;
            }
            set
            {
                roServerTcpPro = value;
                WriteNodeValueByName(ConfigContent.RO_SERVER_TCP_PRONT, value.ToString());
            }
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public bool LoadConfigFile(string configFileDirectory)
        {
            // The directory is joined with a backslash, so "C:\Svc" becomes "C:\Svc\DBConfig.xml".
            configFileName = configFileDirectory + @"\" + ConfigContent.CONFIG_FILE_NAME;

            if (configFileName == string.Empty)
            {
                throw new Exception(HintContent.NULL_CONFIGFILE_DIR);
            }
            try
            {
                // A missing file is created with only an XML declaration and an empty root, so the
                // later lookups always find a DocumentElement.
                if (!File.Exists(configFileName))
                {
                    using (FileStream fs = File.Create(configFileName))
                    {
                        string strContent = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n <root>\n</root>";
                        byte[] temByte = new UTF8Encoding(true).GetBytes(strContent);
                        fs.Write(temByte, 0, temByte.Length);
                    }
                }
                // Load replaces whatever the document held before, including unsaved edits.
                doc.Load(configFileName);
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported through the return value, not thrown, so
                // callers must check it.
                EmLogger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        public bool SaveConfigFile()
        {
            // The field is initialised when the object is created.
            if (doc == null)
            {
                return true;
            }

            if (configFileName == string.Empty)
            {
                throw new Exception("配置文件名为空！");
            }
            // Unlike LoadConfigFile, save failures reach the caller as exceptions.
            try
            {
                doc.Save(configFileName);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 通用读取／设置配置文件将本项目的TCP端口

        /// <summary>
        /// 通过节点名读取节点值
        /// </summary>
        /// <param name="node_name"></param>
        /// <returns></returns>
        private string ReadNodeValueByName(string node_name)
        {
            // The name is used as an XPath relative to the root, so only a direct child of the
            // root matches. This needs a loaded document.
            XmlNode xn = doc.DocumentElement.SelectSingleNode(node_name);

            if (xn != null)
            {
                return xn.InnerText;
            }
            else
            {
                XmlNode temNode = doc.CreateNode(XmlNodeType.Element, node_name, "");
                temNode.InnerText = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// 按节点名写节点值
        /// </summary>
        /// <param name="NodeName">节点名</param>
        /// <param name="value">节点值</param>
        /// <returns></returns>
        private bool WriteNodeValueByName(string NodeName, string value)
        {
            // Existing node: its text is replaced. Missing node: a new child of the root is
            // appended. The change is written to disk only by SaveConfigFile.
            XmlNode xn = doc.DocumentElement.SelectSingleNode(NodeName);

            //如果xn不等于null,说明在xml文档中存在该节点,所以直接修改它的节点值就行了。
            if (xn != null)
            {
                xn.InnerText = value;
            }
            //如果xn等于null,说明在xml文档中不存在该节点,所以就得新增该节点了。
            else
            {
                XmlNode temNode = doc.CreateNode(XmlNodeType.Element, NodeName, "");
                temNode.InnerText = value;
                doc.DocumentElement.AppendChild(temNode);
            }

            return true;
        }

        #endregion

        #region 【DbConnectionstring】读取／设置配置文件中数据库连接

        /// <summary>
        /// 读取【DbConnectionstring】节点值
        /// </summary>
        /// <returns></returns>
        private string ReadDbConnectionstring()
        {
            ReadNodeValueByName(@"" + ConfigContent.DB_CONNECTION_SECTION + "");

            XmlNode xnParentDBConn = doc.DocumentElement.SelectSingleNode(@"" + ConfigContent.DB_CONNECTION_SECTION + "");

            // If the DBConnection section is absent, there is no connection string to read.
            if (xnParentDBConn == null)
            {
                return string.Empty;
            }
            // If IsEncrypt is absent, the flag keeps its previous value (false at first). Only the
            // exact text "true" turns it on.
            XmlNode xnEncryptDB = xnParentDBConn.SelectSingleNode(ConfigContent.DB_CONNECTION_ISENCRYPT);
            if (xnEncryptDB != null)
            {
                if (xnEncryptDB.InnerText.Equals("true"))
                {
                    dbConnStrIsEncrypt = true;
                }
                else
                {
                    dbConnStrIsEncrypt = false;
                }
            }

            XmlNode xn = xnParentDBConn.SelectSingleNode(ConfigContent.DB_CONNECTION_STRING);

            if (xn != null)
            {
                string strRes = xn.InnerText;

                if (dbConnStrIsEncrypt)
                {
                    // Encoded strings are stored in Base64 and decoded here before use.
                    strRes = Util.Str.Encryptor.Base64deCode(strRes);
                }

                // Strips the OLE DB provider prefix: "Provider=SQLOLEDB.1;Data Source=x" becomes
                // "Data Source=x".
                return strRes.Replace("Provider=SQLOLEDB.1;", "");
            }
            else
            {
                // A missing ConnectionString gets an empty node under the section. It reaches the
                // file only if SaveConfigFile is called later.
                XmlNode temNode = doc.DocumentElement.SelectSingleNode(@"" + ConfigContent.DB_CONNECTION_SECTION + "").AppendChild(doc.CreateNode(XmlNodeType.Element, ConfigContent.DB_CONNECTION_STRING, ""));
                temNode.InnerText = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// 设置【DbConnectionstring】节点值
        /// </summary>
        /// <param name="dbConnectionstring"></param>
        /// <returns></returns>
        private bool WriteDbConnectionstring(string dbConnectionstring)
        {
            if (string.IsNullOrEmpty(dbConnectionstring))
            {
                return true;
            }

            XmlNode xnParentDBConn = doc.DocumentElement.SelectSingleNode(@"" + ConfigContent.DB_CONNECTION_SECTION + "");

            if (xnParentDBConn == null)
            {
                xnParentDBConn = doc.CreateNode(XmlNodeType.Element, @"" + ConfigContent.DB_CONNECTION_SECTION + "", "");
                doc.DocumentElement.AppendChild(xnParentDBConn);
            }

            // The flag comes from the last ReadDbConnectionstring on this instance. When set,
            // IsEncrypt is written and the value is stored Base64-encoded.
            if (dbConnStrIsEncrypt)
            {
                AddChindNodeForDbConnStr(@"" + ConfigContent.DB_CONNECTION_ISENCRYPT + "", true, xnParentDBConn);

                dbConnectionstring = Util.Str.Encryptor.Base64enCode(dbConnectionstring);
            }
            else
            {
                AddChindNodeForDbConnStr(@"" + ConfigContent.DB_CONNECTION_ISENCRYPT + "", false, xnParentDBConn);
            }

            AddChindNodeForDbConnStr(@"" + ConfigContent.DB_CONNECTION_STRING + "", dbConnectionstring, xnParentDBConn);

            return true;
        }
        /// <summary>
        /// 向数据库连接参数节点下添加子节点
        /// </summary>
        /// <param name="childNodeName"></param>
        /// <param name="childNodeValue"></param>
        /// <param name="node"></param>
        private void AddChindNodeForDbConnStr(string childNodeName, object childNodeValue, XmlNode node)
        {
            // The child is looked up from the root's DBConnection section, while a new child is
            // appended to node. The callers here pass that same section element.
            XmlNode xnChildNode = doc.DocumentElement.SelectSingleNode(@"" + ConfigContent.DB_CONNECTION_SECTION + "").SelectSingleNode(childNodeName);

            if (xnChildNode != null)
            {
                xnChildNode.InnerText = childNodeValue.ToString();
            }
            else
            {
                xnChildNode = doc.CreateNode(XmlNodeType.Element, childNodeName, "");
                xnChildNode.InnerText = childNodeValue.ToString();
                node.AppendChild(xnChildNode);
            }
        }

        #endregion

    }
}
