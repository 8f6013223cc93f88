/*
 * Runs SQL through the inherited dataAccessIntf with the inherited paraList and returns results as
 * XML strings. GetDeptInfo, TranslateFieldName and GetGridData catch exceptions and report false
 * plus an errMsg from ExceptionHandler, while UpdateRemindFlag returns only a bool. Because
 * paraList is one list shared by every method, most methods clear and refill it before querying,
 * and GetGridData relies on GetChildSelSql leaving the grid query's parameters in it. The language
 * name is placed into the query text rather than passed as a parameter, so it and the search field
 * list are pattern-checked first.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;

using MinoLix.Common.EmException;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Public
{
    class PublicServer: DataAccessBase
    {
        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDeptInfo(string userID,out string data, out string errMsg)
        {
            bool result = false;
            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Joins the two tables on department number and filters by @userId, selecting the
                // employee number, department number, name, superior employee number and superior
                // department number.
                string strSql = SqlUtil.GetSelSql("员工表.员工编号,员工表.部门编号,员工表.姓名,员工表.上级员工编号,部门表.上级部门编号", "员工表,部门表", "员工表.部门编号=部门表.部门编号 and 员工表.员工编号=@userId");
                paraList.Clear();
                paraList.Add("@userId", userID);
                
             
                DataSet ds = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // When no row matches, data stays empty yet the method still returns true, so an
                // empty string means not found rather than an error.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    data = DSXmlConvertor.GetXmlFromDS(ds);
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        /// <summary>
        /// 翻译字段名称
        /// </summary>
        /// <param name="language"></param>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool TranslateFieldName(string language, string tableName, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = "";
            errMsg = "";
            try
            {
                // language is concatenated into the select list as a column name, so it must be
                // one run of letters, digits or underscores, optionally in square brackets; e.g.
                // "English" or "[zh_CN]" passes, while "a b" or null fails and the
                // ArgumentException is caught below.
                if (!Regex.IsMatch(language ?? "", @"^\[?\w+\]?$"))
                {
                    throw new ArgumentException("language");
                }
                string strSelect =
                    SqlUtil.GetSelSql("FieldName," + language + " as FieldCaption", "SysOtherTableFindConfig", "TableName=@talbeName");
                paraList.Clear();
                // The parameter is named @talbeName, spelled the same as in the where clause
                // above; both change together.
                paraList.Add("@talbeName", tableName);

                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSelect, paraList));
                result = true;


            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 获取Grid数据
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="searchFieldList"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGridData(string guid, string searchFieldList, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // A null or empty list skips the check and later becomes "*"; otherwise it must be
                // comma-separated names, each optionally prefixed by a table name and dot and
                // optionally bracketed, e.g. "t.Code, [Name]" passes while "Code;1" fails.
                if (!string.IsNullOrEmpty(searchFieldList) &&
                    !Regex.IsMatch(searchFieldList, @"^\s*(\[?\w+\]?\.)?\[?\w+\]?\s*(,\s*(\[?\w+\]?\.)?\[?\w+\]?\s*)*$"))
                {
                    throw new ArgumentException("searchFieldList");
                }
                // GetChildSelSql both returns the SQL and refills paraList with its parameters, so
                // it runs before paraList is passed to the query.
                string strChild = GetChildSelSql(guid, searchFieldList);
                DataSet ds = dataAccessIntf.GetDBDataSet(strChild, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {

                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;

        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="searchFieldList"></param>
        /// <returns></returns>
        private string GetChildSelSql(string GUID, string searchFieldList)
        {
            paraList.Add("@strGUID", GUID);
            // Reads the stored session row for the GUID; when there is none, Rows[0] throws and
            // GetGridData reports it through errMsg.
            DataSet ds = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), paraList);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(ds.Tables[0].Rows[0]["EMSessionXML"].ToString());
            if (string.IsNullOrEmpty(searchFieldList))
            {
                // The first SearchFieldItem node in the session XML receives the column list, "*"
                // when none was given.
                xmlDoc.SelectSingleNode("//SearchFieldItem").InnerText = "*";
            }
            else
            {
                xmlDoc.SelectSingleNode("//SearchFieldItem").InnerText = searchFieldList;
            }
            EMPopedomQueryBuilder queryBuilder = new EMPopedomQueryBuilder();
            // Clearing here drops @strGUID, so only parameters produced by the query builder reach
            // the grid query.
            paraList.Clear();
            DataServer dataServer = new DataServer();
            // DataServer builds the search SQL from the edited XML into queryBuilder; the SQL text
            // without ordering is taken and its parameters are copied into paraList.
            dataServer.GetCreateSearchSql(xmlDoc, queryBuilder);
            string strSql = queryBuilder.StrOutSQLNoOrder;
            dataServer.GetParaList(paraList, queryBuilder);
            return strSql;

        }

        /// <summary>
        /// 更新为已读状态
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>    
        public bool UpdateRemindFlag(string code)
        {
            paraList.Clear();
            paraList.Add("@code", code);
            // Sets the read flag to 1 on the reminder row whose number equals @code.
            string sql = SqlUtil.GetUpdatesql("提醒信息表", "是否已读=1", "编号=@code");
            try
            {
                // The affected row count is ignored, so an unmatched code still returns true; any
                // exception gives false and its message is discarded.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
