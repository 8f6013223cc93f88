/*
 * Serves base-data maintenance: the dictionary of base-data tables, the input-control metadata
 * kept per table in FormBaseDataInputUIControl, and reading, un-checking and editing the rows of a
 * named table. Table and column names arrive as strings and are spliced into SQL through
 * QuoteName, while values are bound through the inherited paraList. Inserts, updates and deletes
 * of special base data go to BasicDataDAO, and its integer result is mapped here to a bool and a
 * message. Each public method catches exceptions and returns false with errMsg.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;
using System.Data.SqlClient;
namespace ContractMgrService.ROService.SystemTools
{
    internal class BasicData : DataAccessBase
    {
        public BasicData() { }

        /// <summary>
        /// Quotes the same way as the copy in SysModuleAssociateConfigServer. Each dot-separated
        /// part is bracketed with ] doubled, and one existing bracket pair is removed first, so [T]
        /// stays [T] rather than becoming [[T]]].
        /// </summary>
        private static string QuoteName(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// gets the database list.
        /// </summary>
        /// <param name="strLanguage"></param>
        /// <param name="strDataXml">database xml</param>
        /// <param name="strErrMessage"></param>
        /// <returns>true:success,false:failure</returns>
        public bool GetDataBaseList(string strLanguage, out string strDataXml, out string strErrMessage)
        {
            bool isSuccess = false;
            strDataXml = "";
            strErrMessage = "";
            try
            {                
                // strLanguage is used as a column name, quoted as an identifier and selected next
                // to the fixed dictionary columns. A name that is not a column makes the query
                // fail and returns false.
                string seleSQL = MinoLix.Util.Str.SqlUtil.GetSelSql("关键字段," + QuoteName(strLanguage) + ",分类名称,数据字典表名", "SysBaseDataDict", "");
                strDataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(seleSQL, null,SchemaType.Mapped));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                strErrMessage = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSuccess;
        }
        //获取基础数据录入界面控件元数据
        public bool GetBaseControlDataXml(string tableName, out string strControlXml, out string strErrMessage)
        {
            bool isSuccess = false;
            strControlXml = "";
            strErrMessage = "";
            try
            {
                // Matches control rows on EMTableName; SaveFormBaseDataUIControls reads and
                // rewrites this same set of rows.
                string seleSQL = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormBaseDataInputUIControl", "EMTableName=@TableName");
                paraList.Clear();
                paraList.Add("@TableName", tableName);
                strControlXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(seleSQL, paraList));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                strErrMessage = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSuccess;
        }

        /// <summary>
        /// 获得基础数据
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        /// <param name="strDataXml">数据集合</param>
        /// <param name="strErrMessage">错误信息</param>
        /// <returns></returns>
        public bool GetBaseDataXml(string tableName, out string strDataXml, out string strErrMessage)
        {
            bool isSuccess = false;
            strDataXml = "";
            strErrMessage = "";
            try
            {
                // Every row of the table is returned sorted by EMSort, so a table without that
                // column fails the query and returns false.
                string seleSQL = MinoLix.Util.Str.SqlUtil.GetSelSql("*", QuoteName(tableName), null, "EMSort");
                strDataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(seleSQL, null));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                strErrMessage = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSuccess;

        }

        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="strTabName"></param>
        /// <param name="strKeyField"></param>
        /// <param name="strKeyFieldVal"></param>
        /// <param name="strerrMsg"></param>
        /// <returns></returns>
        public bool UnCheckedData(string strTabName, string strKeyField, string strKeyFieldVal, out string strerrMsg)
        {
            bool bSuccess = false;
            strerrMsg = "";
            try
            {
                // Sets 审核标志 to 0 on every row whose key column equals the value. Rows affected are
                // not counted, so a key that matches nothing still returns true.
                string strSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql(QuoteName(strTabName), "审核标志=0", QuoteName(strKeyField) + "=@KeyField");
                paraList.Clear();
                paraList.Add("@KeyField", strKeyFieldVal);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                bSuccess = true;
            }
            catch (Exception exc)
            {
                strerrMsg = ExceptionHandler.GetMessageAndLogByException(exc);
            }
            return bSuccess;
        }
        public bool GetBaseDataContent(string tableName, string keyField,string keyValue, out string dataXml, out string errMsg)
        {
            bool isSuccess = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Both the table name and the key column name are quoted as identifiers, while the
                // key value is bound as a parameter.
                string seleSQL = MinoLix.Util.Str.SqlUtil.GetSelSql("*", QuoteName(tableName), QuoteName(keyField) + "=@keyField");
                paraList.Clear();
                paraList.Add("@KeyField", keyValue);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(seleSQL, paraList,SchemaType.Mapped));
                isSuccess = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSuccess;
        }
        public bool AddSpecialBaseData(string tableName, string specialDataXml, out string errMsg)
        {
            bool isSave = false;
            errMsg = string.Empty;
            try
            {
                BasicDataDAO basicDataDao = new BasicDataDAO();
                int saveResult = basicDataDao.Save(tableName, DSXmlConvertor.GetDSFromXml(specialDataXml));
                // A positive result from Save counts as saved, and -100 returns false with the
                // 数据已存在! message. Any other value returns false with an empty errMsg.
                if (saveResult > 0)
                {
                    isSave = true;
                }
                else if (saveResult == -100)
                {
                    errMsg = "数据已存在!";
                    isSave = false;
                }
                else
                {
                    isSave = false;
                }
            }
            catch(Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSave = false;
            }
            return isSave;
        }
        public bool UpdateSpecialBaseData(string tableName,string keyFieldName,string keyValue,string specialDataXml, out string errMsg)
        {
            bool isSave = false;
            errMsg = string.Empty;
            try
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(specialDataXml);
                BasicDataDAO basicDataDao = new BasicDataDAO();
                int updResult = basicDataDao.UpdateSpecialBaseData(tableName, keyFieldName, keyValue, ds);
                // Only a positive count from the DAO counts as saved; zero or less returns false
                // with an empty errMsg.
                if (updResult >0)
                {
                    isSave = true;
                }
                else
                {
                    isSave = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSave = false;
            }
            return isSave;
        }
        public bool DelSpecialBaseData(string tableName, string keyFieldName, string keyValue,out string errMsg)
        {
            bool isSave = false;
            errMsg = string.Empty;
            try
            {
                BasicDataDAO basicDataDao = new BasicDataDAO();
                int delResult = basicDataDao.DelSpecialBaseData(tableName, keyFieldName, keyValue);
                // Any non-positive count returns false together with the 数据已存在! message.
                if (delResult >0)
                {
                    isSave = true;
                }
                else
                {
                    errMsg = "数据已存在!";
                    isSave = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSave = false;
            }
            return isSave;
        }
        /// <summary>
        /// 用户界面控件保存
        /// </summary>
        /// <param name="tabname">tableName</param>
        /// <param name="dataXml">control data xml</param>
        /// <param name="errMsg"></param>
        /// <returns>true:save success,false:save failure</returns>
        public bool SaveFormBaseDataUIControls(string tabname, string dataXml, out string errMsg)
        {
            bool isSave = false;
            errMsg = string.Empty;
            try
            {
                // The same SELECT is used twice: once to load the current rows and once as the
                // adapter's SelectCommand. SqlCommandBuilder derives the UPDATE from that
                // SelectCommand, which needs the select to return a primary key or unique column.
                string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormBaseDataInputUIControl", "EMTableName=@TableName");
                paraList.Clear();
                paraList.Add("@TableName", tabname);
                DataSet dataSetFromDB = dataAccessIntf.GetDBDataSet(selectSql, paraList);
                DataSet dsInputUiXml = DSXmlConvertor.GetDSFromXml(dataXml);
                SqlDataAdapter sda = (SqlDataAdapter)dataAccessIntf.GetDBDataAdapter();
                sda.SelectCommand = (SqlCommand)dataAccessIntf.GetDbCommand(selectSql, paraList);
                SqlCommandBuilder scd = new SqlCommandBuilder(sda);
                foreach (DataRow dataRow in dataSetFromDB.Tables[0].Rows)
                {
                    // Single quotes in the field name are doubled so the DataTable.Select filter
                    // stays a valid string literal.
                    DataRow[] drs = dsInputUiXml.Tables[0].Select("EMFieldName='" + dataRow["EMFieldName"].ToString().Replace("'", "''") + "'");
                    // Only the first incoming row with a matching EMFieldName is used. Database
                    // rows without a match keep their values, and incoming rows with no database
                    // row are not added.
                    if (drs.Length > 0)
                    {
                        dataRow["English"] = drs[0]["English"];
                        dataRow["Chinese"] = drs[0]["Chinese"];
                        dataRow["FanTi"] = drs[0]["FanTi"];
                    }
                }
                // Update sends the builder's UPDATE for each row assigned in the loop above; rows
                // left untouched are not written.
                sda.Update(dataSetFromDB);
                isSave = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSave = false;
            }
            return isSave;
        }
    }
}
