/*
 * Reads, updates, deletes and inserts one user's rows in SysEMPersonalityConfig. The user ID
 * always travels as a parameter, while column names come from the caller and are spliced into SQL
 * text. Reads therefore check a comma-separated field list, and updates and inserts take column
 * names from the child elements of a root element, checking every name before building any SQL.
 * Each public method catches all exceptions and reports them through errMsg with a false result.
 * All of them share the inherited ParamList and DataAccess.
 */
using System;
using System.Linq;
using System.Text;
using MinoLix.DA;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace ContractMgrService.ROService.Logic.PersonalityConfigServer
{
    class PersonalityConfig : DAOBase
    {
        /// <summary>
        /// 通过用户编号获取个性化配置
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="fieldsNames">字段列表</param>
        /// <param name="dataXml">配置XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成败</returns>
        public bool GetPersonalityConfig(string userID, string fieldsNames, out string dataXml, out string errMsg)
        {
            bool bRes = false;
            dataXml = "";
            errMsg = "";

            try
            {
                // The field list is checked before GetSelSql puts it into the statement text,
                // because only userID is passed as a parameter.
                if (!IsSafeFieldList(fieldsNames))
                {
                    errMsg = "字段名无效！";
                    return false;
                }

                DataSet ds = new DataSet();
                string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql(fieldsNames, "SysEMPersonalityConfig", "userid=@UserID");
                ParamList.Clear();
                ParamList.Add("@UserID", userID);
                ds = DataAccess.GetDBDataSet(strSql, ParamList);
                // The whole DataSet is serialised, so a user with no config row still gets true,
                // with XML for an empty table.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                bRes = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// A null or empty list passes unchecked. Otherwise each comma-separated piece, once
        /// trimmed, may hold only word characters, dots, square brackets and asterisks. "P.Width,
        /// [Color]" passes, "a b" fails on the space, and "a," fails because its empty last piece
        /// matches nothing.
        /// </summary>
        private static bool IsSafeFieldList(string fieldsNames)
        {
            if (string.IsNullOrEmpty(fieldsNames))
            {
                return true;
            }

            foreach (string field in fieldsNames.Split(','))
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(field.Trim(), @"^[\w\.\[\]\*]+$"))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsValidColumnName(string name)
        {
            // In .NET regular expressions, \w covers Unicode letters and digits as well as
            // underscore. Column names written in Chinese therefore pass, while dots, brackets and
            // spaces fail.
            return !string.IsNullOrEmpty(name) && System.Text.RegularExpressions.Regex.IsMatch(name, @"^\w+$");
        }


        public bool UpdatePersonalityConfig(string userID, string xml, out string errMsg)
        {
            bool bRes = false;
            errMsg = "";
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities referenced
                // by the input.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                // Only the first element named root anywhere in the document is used. If there is
                // none, the indexer yields null and the next access throws, which the catch turns
                // into errMsg.
                System.Xml.XmlNode rootNode = doc.GetElementsByTagName("root")[0];

                System.Text.StringBuilder strSetSql = new StringBuilder();

                ParamList.Clear();

                // Every child is checked before any SQL is built, so one bad name rejects the
                // whole update. Text and comment children have names such as #text and fail this
                // check.
                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    if (!IsValidColumnName(rootNode.ChildNodes[i].Name))
                    {
                        errMsg = "字段名无效！";
                        return false;
                    }
                }

                // For <root><Width>3</Width><Color>red</Color></root> this builds
                // Width=@Width,Color=@Color and adds @Width="3" and @Color="red". No comma follows
                // the last child.
                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    System.Xml.XmlNode embleNode = rootNode.ChildNodes[i];
                    strSetSql.Append(embleNode.Name + "=" + "@" + embleNode.Name);

                    if (i != rootNode.ChildNodes.Count - 1)
                    {
                        strSetSql.Append(",");
                    }

                    ParamList.Add("@" + embleNode.Name, embleNode.InnerText);

                }

                string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("SysEMPersonalityConfig", strSetSql.ToString(), "userid=@UserID");
                // @UserID is added after the SET parameters and only feeds the WHERE clause.
                ParamList.Add("@UserID", userID);

                if (DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {
                    bRes = true;                    
                }
                else
                {
                    bRes = false;
                    errMsg = "更新失败！";
                }

            }
            catch (Exception e)
            {
                errMsg = e.Message;
                bRes = false;
            }
            return bRes;
        }

        public bool DeletePersonalityConfig(string userID, out string errMsg)
        {
            bool bRes = false;
            errMsg = "";

            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("SysEMPersonalityConfig", "userid=@UserID");
                ParamList.Clear();
                ParamList.Add("@UserID", userID);
                // Zero deleted rows, as with an unknown user, is reported as a failure with a
                // message.
                if (DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {
                    bRes = true;
                }
                else
                {
                    errMsg = "删除失败！";
                    bRes = false;
                }


            }
            catch (Exception e)
            {
                errMsg = e.Message;
                bRes = false;
            }
            return bRes;
        }

        public bool InsertPersonalityConfig(string userID, string xml, out string errMsg)
        {
            bool bRes = false;
            errMsg = "";

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                System.Xml.XmlNode rootNode = doc.GetElementsByTagName("root")[0];

                System.Text.StringBuilder strSetSql1 = new StringBuilder();
                System.Text.StringBuilder strSetSql2 = new StringBuilder();
                // userid leads both lists, so the XML in the update example yields columns
                // userid,Width,Color and values @userid,@Width,@Color.
                strSetSql1.Append("userid,");
                strSetSql2.Append("@userid,");

                ParamList.Clear();

                ParamList.Add("@userid", userID);

                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    if (!IsValidColumnName(rootNode.ChildNodes[i].Name))
                    {
                        errMsg = "字段名无效！";
                        return false;
                    }
                }

                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    System.Xml.XmlNode embleNode = rootNode.ChildNodes[i];
                    strSetSql1.Append(embleNode.Name);
                    strSetSql2.Append("@" + embleNode.Name);

                    if (i != rootNode.ChildNodes.Count - 1)
                    {
                        strSetSql1.Append(",");
                        strSetSql2.Append(",");
                    }


                    ParamList.Add("@" + embleNode.Name, embleNode.InnerText);

                }


                string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("SysEMPersonalityConfig", strSetSql1.ToString(), strSetSql2.ToString());

                // When no row is inserted, the method returns false but, unlike the update, leaves
                // errMsg empty.
                if(DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0)
                {                    
                    bRes = true;
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                bRes = false;
            }

            return bRes;
        }

    }
}
