/*
 * Serves data-map grids whose query is defined by an XML configuration stored in the EMSession
 * table under a GUID. Each entry point loads that XML through GetEMSession, lets DataServer and
 * the query builder turn it into SQL plus parameters, and runs it through dataAccessIntf. The
 * paged GetGridData overloads count rows with GetDataCount, derive pages with GetPageCount and
 * fetch with GetSelectedPageData. All of these rely on the inherited paraList still holding the
 * builder's parameters, so nothing may clear it between GetParaList and the final query.
 */
using System;
using System.Data;
using System.Xml;
using System.Web; 
using System.Data.Common;
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

using MinoLix.DataBaseClient;
using MinoLix.EMPopedomQueryBuilderLib;
using ContractMgrService.ROService.Common;


namespace ContractMgrService.ROService.Logic.DataRevelationServer
{
    internal class DataRevelationDAO : DataAccessBase
    {
        /// <summary>
        /// Set from the FunCode node of the session XML by the five-argument GetGridData overload;
        /// int.Parse there throws if that node is empty or not numeric.
        /// </summary>
        private int funCode = 0;

        /// <summary>
        /// 获得数据地图表格数据
        /// </summary>
        /// <param name="strGUId"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="iPageCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="iReader"></param>
        /// <returns></returns>
        public DataSet GetGridData(string strGUId, int iCurrentPage, out int iPageCount, out string strKeyFieldName, out int iReader)
        {
            // Defaults returned when no EMSession row matches the GUID: zero pages, empty key
            // field, ten rows per page and a null DataSet.
            iPageCount = 0;
            strKeyFieldName = string.Empty;
            iReader = 10;
            DataSet dataSet = null;
            //查找该构件服务端配置实体
            DataSet dsConfig = GetEMSession(strGUId);
            if (DataSetUtil.IsEmptyRows(dsConfig))
            {
                iPageCount = 0;
                strKeyFieldName = "";
            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver the parser fetches no external DTDs or entities referenced by
                // the stored XML.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(dsConfig.Tables[0].Rows[0]["EMSessionXML"].ToString());
                string strKeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");
                strKeyFieldName = strKeyField;
                this.funCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));
                // May rewrite iCurrentPage: the -100 sentinel becomes page 1 with an unlimited
                // page size.
                iReader = GetPageRecordNum(ref iCurrentPage, xmlDoc);
                //创建含分类统计查询的sql语句
                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                DataServer sev = new DataServer();
                string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);


                // GetEMSession filled paraList with the GUID, so it is cleared before the
                // builder's parameters are added; the count and page queries below both read this
                // list.
                paraList.Clear();
                sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数

                string sqlNoOrder = oEMPopedomQueryBuilder.StrOutSQLNoOrder;
                // The count runs on the query without ORDER BY; for example 65 rows at 30 per page
                // give (65-1)/30+1 = 3 pages.
                int iCount = GetDataCount(paraList, sqlNoOrder);
                iPageCount = GetPageCount(iCount, iReader);
                dataSet = GetSelectedPageData(strKeyFieldName,iReader, iPageCount, iCurrentPage, sqlNoOrder, sql);


            }

            return dataSet;
        }



        /// <summary>
        /// 获得数据地图表格数据
        /// </summary>
        /// <param name="strGUId"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="iPageCount"></param>
        /// <param name="strKeyFieldName"></param>
        /// <param name="iReader"></param>
        /// <returns></returns>
        public DataSet GetGridData(string strGUId, int iCurrentPage, out int iPageCount, out int iDataCount, out string strKeyFieldName, out int iReader)
        {
            // Same flow as the other overload, but it also returns the total row count through
            // iDataCount and leaves funCode untouched.
            iPageCount = 0;
            strKeyFieldName = string.Empty;
            iReader = 10;
            DataSet dataSet = null;
            iDataCount = 0;
            //查找该构件服务端配置实体
            DataSet dsConfig = GetEMSession(strGUId);
            if (DataSetUtil.IsEmptyRows(dsConfig))
            {
                iPageCount = 0;
                strKeyFieldName = "";
            }
            else
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(dsConfig.Tables[0].Rows[0]["EMSessionXML"].ToString());
                string strKeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");
                strKeyFieldName = strKeyField;
                iReader = GetPageRecordNum(ref iCurrentPage, xmlDoc);
                //创建含分类统计查询的sql语句
                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                DataServer sev = new DataServer();
                string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);

                paraList.Clear();
                sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数

                string sqlNoOrder = oEMPopedomQueryBuilder.StrOutSQLNoOrder;
                iDataCount = GetDataCount(paraList, sqlNoOrder);
                iPageCount = GetPageCount(iDataCount, iReader);
                dataSet = GetSelectedPageData(strKeyFieldName, iReader, iPageCount, iCurrentPage, sqlNoOrder, sql);


            }

            return dataSet;
        }

        /// <summary>
        /// Returns null when no session row exists; otherwise passes the stored XML text to the
        /// string overload of GetGridData, which parses it again and limits the select list to
        /// TopCount rows.
        /// </summary>
        public DataSet GetTopGridData(string strGUId,int TopCount, out string strkeyFieldName)
        {
            DataSet ds = null;
            DataSet dataSet = GetEMSession(strGUId);
            strkeyFieldName = "";
            if (!DataSetUtil.IsEmptyRows(dataSet))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(dataSet.Tables[0].Rows[0]["EMSessionXML"].ToString());
                ds = GetGridData(xmlDoc.InnerXml, TopCount, out strkeyFieldName);
            }
            return ds;
        }
        #region 处理--数据服务器
        /// <summary>
        /// 得出总记录。
        /// 时间:2008-01-04
        /// </summary>
        /// <param name="ParaList"></param>
        private int GetDataCount(EMParameterList ParaList, string sqlNoOrder)
        {
            // Lazy match from the first uppercase SELECT to the first FROM after it, that is the
            // outer select list; a query without that pair leaves Matches empty and indexing [0]
            // throws.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"SELECT[\s\S]*?FROM");//替换的正则表达式

            // Example: "SELECT a,b FROM T WHERE x=1" loses "SELECT a,b FROM" and becomes "SELECT
            // COUNT(*) as CountPage FROM  T WHERE x=1". String.Replace removes every occurrence of
            // the matched text, not only the first.
            string sqlSum = "SELECT  COUNT(*) as CountPage FROM " + sqlNoOrder.Replace(re.Matches(sqlNoOrder)[0].ToString(), ""); //这里是取总条数的SQL语句

            //取得总页码
            DataSet dsCount = dataAccessIntf.GetDBDataSet(sqlSum, ParaList);

            // The unboxing cast requires the CountPage value to arrive as an Int32.
            return (int)dsCount.Tables[0].Rows[0]["CountPage"];
        }
        /// <summary>
        /// 得出每页显示的记录数
        /// </summary>
        /// <param name="iCurrentPage"></param>
        /// <param name="oXml"></param>
        private int GetPageRecordNum(ref int iCurrentPage, XmlDocument oXml)
        {
            // Page size defaults to 30 when the ReaderData node is empty; a non-numeric value
            // makes Convert.ToInt32 throw.
            int pageNum = 30;
            if (iCurrentPage == -100)   //表示提取所有数据，不按照页码提取，此情况主要用于图表的需要
            {
                pageNum = Int32.MaxValue;
                iCurrentPage = 1;
            }
            else
            {
                string temp = XmlOperator.GetInnerText(oXml, "ReaderData");
                if (string.IsNullOrEmpty(temp))
                {
                    pageNum = 30;
                }
                else
                {
                    pageNum = Convert.ToInt32(temp);
                }

            }


            return pageNum;
        }

        /// <summary>
        /// 计算出总页数
        /// </summary>
        /// <param name="iCount"></param>
        /// <param name="iReader"></param>
        /// <returns></returns>
        public int GetPageCount(int iCount, int iReader)
        {
            // Ceiling division in integers: 60 rows at 30 per page give 59/30+1 = 2, 61 rows give
            // 3. Zero rows give -1/30+1 = 1 because C# division truncates toward zero, so an empty
            // result reports one page; a page size of 0 throws DivideByZeroException.
            return (iCount - 1) / iReader + 1;
        }
        /// <summary>
        /// 获得选中页数据
        /// </summary>
        /// <param name="iReader"></param>
        /// <param name="iPageCount"></param>
        /// <param name="iCurrentPage"></param>
        /// <param name="strSqlNoOrderBy"></param>
        /// <param name="strSearchSql"></param>
        /// <returns></returns>
        public DataSet GetSelectedPageData(string keyField, int iReader, int iPageCount, int iCurrentPage, string strSqlNoOrderBy, string strSearchSql)
        {
            string strSql = string.Empty;

            int firstCount = 0;

            // firstCount is a TOP value counted from the first row rather than a skip: page 3 at
            // 30 rows asks for TOP 90, page 1 or lower for TOP 30. A page beyond iPageCount uses
            // iReader*(iPageCount-1), e.g. 3 pages and page 5 give TOP 60; with one page
            // firstCount stays 0.
            if (iPageCount < iCurrentPage)
            {
                if (iPageCount > 1)
                {
                    firstCount = iReader * (iPageCount - 1);
                }
            }
            else
            {
                if (iCurrentPage > 1)
                {
                    firstCount = iReader * iCurrentPage;
                }
                else
                {
                    firstCount = iReader;
                }
            }
         
            // String.Replace gives every uppercase SELECT in the statement, nested ones included,
            // the same TOP value; the query reuses paraList as GetParaList left it.
            strSql = strSearchSql.Replace("SELECT","SELECT TOP "+firstCount);
            return dataAccessIntf.GetDBDataSet(strSql, paraList);
        }
        #endregion
        #region 以下是公共方法
        /// <summary>
        /// 取得EMSession表中的记录
        /// </summary>
        /// <param name="formGuid"></param>
        /// <returns></returns>
        private DataSet GetEMSession(string formGuid)
        {
            // Clears the shared paraList, so callers must run this before adding their own query
            // parameters.
            paraList.Clear();
            paraList.Add("@strGUID", formGuid);
            DataSet dsConfig = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), paraList);
            return dsConfig;
        }
        #endregion
        #region
        public DataSet GetGridData(string XmlConfig, int TopCount,out string strKeyFieldName)
        {
            DataSet dataSet = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(XmlConfig);
            string SearchFieldItem=XmlOperator.GetInnerText(xmlDoc, "SearchFieldItem");
            // Prepends the row limit to the configured select list, e.g. TopCount 5 and "a,b" give
            // "top 5 a,b".
            XmlOperator.ModifyNodeText(xmlDoc, "SearchFieldItem", "top " + TopCount + " " + SearchFieldItem);
            string strKeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");
            strKeyFieldName = strKeyField;
            MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
            DataServer sev = new DataServer();
            string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);
            paraList.Clear();
            sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数
            // Runs without counting or paging; the row limit comes only from the rewritten select
            // list.
            dataSet=dataAccessIntf.GetDBDataSet(sql, paraList);
            
            return dataSet;
        }
        #endregion

        #region
        public DataSet GetGridData(string strGUId)
        {
            DataSet dataSet = null;
            //查找该构件服务端配置实体
            DataSet dsConfig = GetEMSession(strGUId);
            if (!DataSetUtil.IsEmptyRows(dsConfig))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(dsConfig.Tables[0].Rows[0]["EMSessionXML"].ToString());
                // Replaces the configured select list with *, so every column of every matching
                // row comes back unpaged; null is returned when the GUID has no session row.
                XmlOperator.ModifyNodeText(xmlDoc, "SearchFieldItem", "*");
                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                DataServer sev = new DataServer();
                string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);
                paraList.Clear();
                sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数
                dataSet = dataAccessIntf.GetDBDataSet(sql, paraList);

            }
         
            return dataSet;
        }
        #endregion

    }
}
