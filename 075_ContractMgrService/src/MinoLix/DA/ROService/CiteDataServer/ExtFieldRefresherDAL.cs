/*
 * Queries the database for cite-related configuration and values: a view row by key, the
 * field-mapping XML between a citing and a cited function, a field's value through a link column,
 * and the UI control configuration rows of a function. Methods that put caller-given table, view
 * or column names into the SQL text validate those names first and return null when one is
 * rejected. Values always travel as parameters. Each method clears the inherited paraList before
 * adding its own parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;

using MinoLix.Util.Str;

namespace MinoLix.DA.ROService.CiteDataServer
{
    public class ExtFieldRefresherDAL : ContractMgrService.ROService.Common.DataAccessBase
    {
        /// <param name="viewName">视图名称</param>
        /// <param name="keyFieldName">关键字名</param>
        /// <param name="keyFieldValue">关键值</param>
        /// <returns>返回一个DataSet</returns>
        public DataSet GetViewDS(string viewName,string keyFieldName,string keyFieldValue)
        {
            // Returns null, not an empty DataSet, when either name fails the check, so callers
            // must handle null.
            if (!IsSafeName(viewName) || !IsSafeName(keyFieldName))
            {
                return null;
            }
            // Only the column name is concatenated; the key value stays a parameter. Example:
            // viewName V_Contract and keyFieldName ContractNo give a query on V_Contract filtered
            // by ContractNo=@keyFieldValue.
            string sqlText = MinoLix.Util.Str.SqlUtil.GetSelSql("*", viewName, keyFieldName+"=@keyFieldValue");
            paraList.Clear();
            paraList.Add("@keyFieldValue", keyFieldValue);
            return dataAccessIntf.GetDBDataSet(sqlText, paraList);
        }
        public DataSet GetMapConfigField(int citeSourceFunId, string initiateField,int initiateFunId,string destTableName)
        {
            DataSet m_DataSet = null;
            // The destination function, source function and sponsor field together select the
            // mapping rows, and only their FillFieldMapXML column is read.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("FillFieldMapXML", "EMModuleCiteFieldMapConfig", "DestGNID=@destGNID and SourceGNID=@sourceGNID and SponsorFieldName=@SponsorFieldName");
            paraList.Clear();
            paraList.Add("@destGNID", initiateFunId);
            paraList.Add("@SourceGNID",citeSourceFunId);
            paraList.Add("@SponsorFieldName",initiateField);
            // The DestTableName filter is added only when a table name is given, so a null or
            // empty destTableName returns mappings for every destination table of the pair.
            if (!string.IsNullOrEmpty(destTableName))
            {
                sql += "  and DestTableName=@DestTableName";
                paraList.Add("@DestTableName",destTableName);
            }
            m_DataSet = dataAccessIntf.GetDBDataSet(sql, paraList);
            return m_DataSet;
        }

        public DataSet GetEMFieldValue(string fieldName, string tableName, string linkField, string linkFieldValue)
        {
            // fieldName may list several columns, so it gets the list check; the table and link
            // column get the single-name check.
            if (!IsSafeFieldList(fieldName) || !IsSafeName(tableName) || !IsSafeName(linkField))
            {
                return null;
            }
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(fieldName, tableName, linkField + "=@linkFieldValue");
            paraList.Clear();
            paraList.Add("@linkFieldValue", linkFieldValue);
            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }

        private static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[\w\.\[\]]+$");
        }

        /// <summary>
        /// Splits on commas and checks each trimmed part, allowing "*" as a part. Example: "Code,
        /// Name" passes, "Code," fails on its empty last part, and "count(*)" fails on the
        /// parentheses.
        /// </summary>
        private static bool IsSafeFieldList(string fieldList)
        {
            if (string.IsNullOrEmpty(fieldList))
            {
                return false;
            }
            foreach (string field in fieldList.Split(','))
            {
                string name = field.Trim();
                if (name != "*" && !IsSafeName(name))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the cited-field settings of function funId from FormDispUIControl: field, table,
        /// link key, cited function and sponsor field.
        /// </summary>
        public DataSet GetFormDispUIControl(int funId)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("EMFieldName,EMTableName,EMLinkKeyField,EMciteGNID,EMSponsorFieldName", "FormDispUIControl", "EMGNID=@funId");
            paraList.Clear();
            paraList.Add("@funId",funId);
            return dataAccessIntf.GetDBDataSet(sql,paraList);
        }

        /// <param name="funId">菜单编号</param>
        /// <returns>返回一个DataSet</returns>
        public DataSet GetFormInputUIControl(int funId)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField", "FormInputUIControl", "EMGNID=@funId");
            paraList.Clear();
            paraList.Add("@funId",funId);
            return dataAccessIntf.GetDBDataSet(sql,paraList);
        }

        /// <summary>
        /// Same shape as GetFormInputUIControl, but reads the detail-grid control table.
        /// </summary>
        public DataSet GetFormDetailUIControl(int funId)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("EMFieldName,EMLinkKeyField", "FormDetailGridUIControl", "EMGNID=@funId");
            paraList.Clear();
            paraList.Add("@funId",funId);
            return dataAccessIntf.GetDBDataSet(sql,paraList);
        }
    }
}
