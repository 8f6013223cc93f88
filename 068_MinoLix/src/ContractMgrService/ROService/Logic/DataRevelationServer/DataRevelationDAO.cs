/*
 * Serves grid data for a query whose settings are stored as XML in an EMSession row looked up by
 * GUID. Each public grid method reads that XML and has a query builder turn it into SQL and a
 * parameter list. Most then count the matching rows and fetch a TOP-limited result. Some paths
 * also set column captions from a cached view config or merge in borrowed records. All queries
 * share the paraList field, which each step clears and refills, so a count or fetch that reuses
 * the builder's parameters must run before any other lookup refills it. Page size comes from the
 * XML's ReaderData and defaults to 30.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Xml;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.EMData;
using MinoLix.EMPopedomQuery;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Configuration;

namespace ContractMgrService.ROService.Logic.DataRevelationServer
{
    /// <summary>
    /// One instance carries parameter state in paraList from one call to the next, so overlapping
    /// calls on the same instance would overwrite each other's parameters.
    /// </summary>
    internal class DataRevelationDAO : DAOBase
    {
        #region 成员变量
        /// <summary CustomName="paraList">
        /// 
        /// </summary>
        private EMParameterList paraList;

        /// <summary CustomName="DaoService">
        /// 
        /// </summary>
        private IEMDataAccess DaoService;
        #endregion

        #region 方法

        #region 构造方法

        #region Method_-1 DataRevelationDAO
        /// <summary>
        /// 
        /// </summary>
        public DataRevelationDAO()
        {
            // paraList is reused by every query method: each one clears it, adds its own
            // parameters and passes it to DaoService.
            this.paraList = new EMParameterList();
            // Copies the access object from the base class into this class's own DaoService field;
            // every query here goes through it.
            DaoService = base.DaoService;
        }
        #endregion

        #endregion

        #region Method_0 GetGridDataByGUID
        /// <summary>
        /// 获取所需的页面数据
        /// </summary>
        /// <param name="iCurrentPage">当前页码</param>
        /// <param name="strGUId">EMSession表中GUID</param>
        /// <returns>所需的页面数据集</returns>
        public DataSet GetGridDataByGUID(string strGUId, int iCurrentPage, out int iPageCount, out string strKeyFieldName, out int iReader)
        {
            // All out values get defaults first so they are set even when the session row is
            // missing; iReader's 10 is replaced by GetPageRecordNum whenever a row is found.
            iPageCount = 0;
            strKeyFieldName = string.Empty;
            // 默认10条
            iReader = 10;

            // Stays null when no session row exists, so in that case callers get null, not an
            // empty DataSet.
            DataSet tempDS = null;

            DataSet queryDS = this.GetEMSession(strGUId);

            if (DataSetUtil.IsEmptyRows(queryDS))
            {
                // 没有结果返回空的集合，
                // 0页
                iPageCount = 0;
                strKeyFieldName = "";
            }
            else
            {
                XmlDocument initDoc = new XmlDocument();
                // Only the first matching EMSession row is used. Its EMSessionXML column holds the
                // query configuration: KeyField, ViewName and ReaderData are read here, and the
                // rest is read by the SQL creator.
                initDoc.LoadXml(queryDS.Tables[0].Rows[0]["EMSessionXML"].ToString());
                string strKeyField = XmlOperator.GetInnerText(initDoc, "KeyField");

                strKeyFieldName = strKeyField;

                // Passed by ref: for -1 or -100 the page is reset to 1 and the page size becomes
                // int.MaxValue, so the whole result counts as one page.
                iReader = this.GetPageRecordNum(ref iCurrentPage, initDoc);

                EMPopedomQueryBuilder ebd = new EMPopedomQueryBuilder();

                PopedomQuerySqlCreator debug = new PopedomQuerySqlCreator();
                // GetCreateSearchSql returns the ordered search SQL and also fills ebd, including
                // StrOutSQLNoOrder, which GetParaList and the count below then read, so it has to
                // run first.
                string strSearchSql = debug.GetCreateSearchSql(initDoc, ebd);


                // Clearing drops the @strGUID parameter left by GetEMSession before the builder's
                // parameters are copied in.
                this.paraList.Clear();

                debug.GetParaList(this.paraList, ebd);
                string strSqlNoOrderBy = ebd.StrOutSQLNoOrder;
                           
                #region 总行数的统计
                // Counts against the unordered SQL, because only the row total is needed.
                int iCount = this.GetDataCount(this.paraList, strSqlNoOrderBy);

                // 算出总共有多少页,用总共的行数／每页多少行
                iPageCount = this.GetPageCount(iCount, iReader);
                
                #endregion

                #region 创建ADAPTOR

                // Fetches TOP n rows, where n covers every page up to the current one: 30 rows per
                // page on page 3 of 5 gives TOP 90. Cutting out the single page is left to
                // GetOnePageDS.
                tempDS = this.GetSelectedPageData(strKeyFieldName, iReader, iPageCount, iCurrentPage, strSqlNoOrderBy, strSearchSql);

                #endregion

                EMDataCache.EMClientDataCache ems = new EMDataCache.EMClientDataCache();

                // The caption cache lives in ASP.NET application state, so this needs
                // HttpContext.Current, which is only present while a web request is being handled.
                ems.DataCacheContainer = System.Web.HttpContext.Current.Application;
                foreach (DataColumn col in tempDS.Tables[0].Columns)
                {
                    // Looks up a config entry by the XML's ViewName and the column name. A hit
                    // replaces the column caption with the entry's Chinese text; a miss leaves the
                    // caption as it was.
                    var item = ems.SysBaseViewFindConfig.FindFirst(new[] { "ViewName", "FieleName" }, new object[] { XmlOperator.GetInnerText(initDoc, "ViewName"), col.ColumnName });

                    if (item != null)
                    {
                        col.Caption = item.Chinese;
                    }
                }
            }

            return tempDS;
        }
        #endregion

        #region Method_0 GetGridDataByGUID
        /// <summary>
        /// 获取所需的页面数据
        /// </summary>
        /// <param name="iCurrentPage">当前页码</param>
        /// <param name="strGUId">EMSession表中GUID</param>
        /// <returns>所需的页面数据集</returns>
        public DataSet RetrieveGridDataByGUID(string strGUId, int iCurrentPage, out int iPageCount, out string strKeyFieldName, out int iReader, out int originalCount)
        {
            // Unlike GetGridDataByGUID, this returns the whole capped result instead of the rows
            // up to a page. It reports the uncapped row total in originalCount and can add the
            // current user's borrowed records.
            iPageCount = 0;
            originalCount = 0;
            strKeyFieldName = string.Empty;
            // 默认10条
            iReader = 10;
            DataSet tempDS = null;

            DataSet queryDS = this.GetEMSession(strGUId);

            if (DataSetUtil.IsEmptyRows(queryDS))
            {
                // 没有结果返回空的集合，
                // 0页
                iPageCount = 0;
                strKeyFieldName = "";
            }
            else
            {
                XmlDocument initDoc = new XmlDocument();
                initDoc.LoadXml(queryDS.Tables[0].Rows[0]["EMSessionXML"].ToString());

                //获取借阅文档有用的信息
                string keyField = XmlOperator.GetInnerText(initDoc, "KeyField");
                // SearchFieldItem, CurrentUser, FunCode and ViewName are only needed for the
                // borrowed-record lookup further down.
                string SearchFieldItem = XmlOperator.GetInnerText(initDoc, "SearchFieldItem");
                string currentUser = XmlOperator.GetInnerText(initDoc, "CurrentUser");
                string FunctionCode = XmlOperator.GetInnerText(initDoc, "FunCode");
                string viewName = XmlOperator.GetInnerText(initDoc, "ViewName");

                strKeyFieldName = keyField;

                iReader = this.GetPageRecordNum(ref iCurrentPage, initDoc);

                //增加判断是否显示借阅文档

                EMPopedomQueryBuilder ebd = new EMPopedomQueryBuilder();

                PopedomQuerySqlCreator debug = new PopedomQuerySqlCreator();
                string strSearchSql = debug.GetCreateSearchSql(initDoc, ebd);
                

                // Drops @strGUID from GetEMSession so that only the builder's parameters remain.
                this.paraList.Clear();

                debug.GetParaList(this.paraList, ebd);
                string getTotalCount = ebd.StrOutSQLNoOrder;
                #region 总行数的统计
                // originalCount comes from the full search SQL before the TOP cap, so it can
                // exceed the number of rows returned. It relies on paraList still holding the
                // builder's parameters.
                originalCount = this.GetTotalCount(strSearchSql);

                // Also uses the builder's parameters. Both this fetch and the count must run
                // before GetBorrowDataByUserID, which clears paraList for its own query.
                tempDS = this.retrievedata(strSearchSql);
                string SelectBorrowData = ConfigurationManager.AppSettings["IsSelectBorrowData"];
                int gnid;
                // Borrowed records are added only when the IsSelectBorrowData setting is exactly
                // the lowercase string true and FunCode parses as an integer; any other value
                // skips the lookup.
                if (SelectBorrowData == "true" && int.TryParse(FunctionCode, out gnid))
                {
                    DataSet BorrowDocumentData = this.GetBorrowDataByUserID(currentUser, gnid, keyField, viewName, SearchFieldItem);
                    if (!DataSetUtil.IsEmptyRows(BorrowDocumentData))
                    {
                        // After the merge, the loop keeps the first row seen for each keyField
                        // value and removes later duplicates. It steps i back so the row that
                        // shifts into the removed slot is still checked.
                        tempDS.Merge(BorrowDocumentData.Copy());
                        DataTable mergedTable = tempDS.Tables[0];
                        HashSet<object> seenKeys = new HashSet<object>();
                        for (int i = 0; i < mergedTable.Rows.Count; i++)
                        {
                            if (!seenKeys.Add(mergedTable.Rows[i][keyField]))
                            {
                                mergedTable.Rows.RemoveAt(i--);
                            }
                        }
                    }
                }
                
                // The page count uses the rows actually held after capping and merging, not
                // originalCount. For example, 7000 matches capped at 5000, plus 3 new borrowed
                // rows at 30 per page, gives (5003 - 1) / 30 + 1 = 167 pages.
                int dataCount = DataSetUtil.IsNullOrEmpty(tempDS) ? 0 : tempDS.Tables[0].Rows.Count;
                // 算出总共有多少页,用总共的行数／每页多少行
                iPageCount = this.GetPageCount(dataCount, iReader);

                EMDataCache.EMClientDataCache ems = new EMDataCache.EMClientDataCache();

                ems.DataCacheContainer = System.Web.HttpContext.Current.Application;
                // Same caption lookup as in GetGridDataByGUID, applied to the merged columns.
                foreach (DataColumn col in tempDS.Tables[0].Columns)
                {
                    var item = ems.SysBaseViewFindConfig.FindFirst(new[] { "ViewName", "FieleName" }, new object[] { XmlOperator.GetInnerText(initDoc, "ViewName"), col.ColumnName });

                    if (item != null)
                    {
                        col.Caption = item.Chinese;
                    }
                }
            }

            return tempDS;
        }
        #endregion

        #region Method_0 GetTotalCount

        /// <summary>
        /// Turns the search SQL into a count query. The lazy regex matches from the first uppercase
        /// SELECT to the first FROM after it; every occurrence of that text is removed and COUNT(*)
        /// is put in front. For example, 'SELECT a, b FROM t WHERE x=1 ORDER BY a asc' ends as
        /// 'SELECT  COUNT(*) as CountPage FROM  t WHERE x=1 '.
        /// </summary>
        private int GetTotalCount(string strSearchSql)
        {
            int strDataCount = 0;
            Regex re = new Regex(@"SELECT[\s\S]*?FROM");
            // The pattern is case-sensitive, so Matches[0] throws if the text has no uppercase
            // SELECT followed by FROM.
            string searchSql = "SELECT  COUNT(*) as CountPage FROM " + strSearchSql.Replace(re.Matches(strSearchSql)[0].ToString(), "");

            re = new Regex(@"ORDER BY[\s\S]*?asc");
            MatchCollection mc = re.Matches(searchSql);

            if (mc.Count > 0)
            {
                // Only the last match is removed, and each match runs from ORDER BY to the nearest
                // following lowercase asc. The desc pass below works the same way, so upper-case
                // ASC or DESC endings are not matched.
                searchSql = searchSql.Replace(mc[mc.Count - 1].ToString(), "");
            }

            re = new Regex(@"ORDER BY[\s\S]*?desc");
            mc = re.Matches(searchSql);

            if (mc.Count > 0)
            {
                searchSql = searchSql.Replace(mc[mc.Count - 1].ToString(), "");
            }

            // Runs with the current paraList, which must still hold the builder's parameters from
            // the calling method.
            strDataCount = Convert.ToInt32(DaoService.ExecuteScalar(CommandType.Text, searchSql, this.paraList));
            
            return strDataCount;
            #endregion
        }


        #region Method_0 retrievedata

        /// <summary>
        /// Returns at most requestMaxDataCount rows of the search result: 5000, unless the
        /// RequestMaxDataCount setting parses as an integer.
        /// </summary>
        public DataSet retrievedata(string strSearchSql)
        {
            string searchSql = string.Empty;
            int requestMaxDataCount = 5000;
            int configuredMaxDataCount;
            if (int.TryParse(ConfigurationManager.AppSettings["RequestMaxDataCount"], out configuredMaxDataCount))
            {
                requestMaxDataCount = configuredMaxDataCount;
            }
            int recordCount = requestMaxDataCount; //每页查询出来到最大行数

            // string.Replace puts TOP after every uppercase SELECT in the text, not only the first
            // one.
            searchSql = strSearchSql.Replace("SELECT", "SELECT TOP " + recordCount);

            
            return DaoService.GetDBDataSet(searchSql, this.paraList);
        }
        #endregion

        #endregion

        #region Method_1 GetGridDataByGUID
        /// <summary CustomName="GetGridDataByGUID">
        /// 
        /// </summary>
        /// <param name="strGUId"></param>
        /// <param name="iCurrentPage"></param>
        /// <returns></returns>
        public DataSet GetOnePageGridDataByGUID(string strGUId, int iCurrentPage, out int iPageCount)
        {
            DataSet tempDS;
            string strKeyFieldName;
            int iReader;
            // The inner call adjusts its own copy of iCurrentPage, so GetOnePageDS still gets -1
            // or -100 as passed in. With iReader at int.MaxValue, the row count is below it and
            // the whole set comes back.
            tempDS = this.GetGridDataByGUID(strGUId, iCurrentPage, out iPageCount, out strKeyFieldName, out iReader);

            return this.GetOnePageDS(tempDS, iReader, iCurrentPage);
        }
        #endregion

        #region Method_3 GetDataCount
        /// <summary CustomName="GetDataCount">
        /// 获取查询查询结果的总数
        /// </summary>
        /// <param name="ParaList"> </param>
        /// <param name="strSqlNoOrderBy">未添加排序的sql语句</param>
        /// <returns>总数</returns>
        private int GetDataCount(EMParameterList ParaList, string strSqlNoOrderBy)
        {
            // The unordered SQL becomes a derived table, which keeps its own filters intact; SQL
            // Server requires the alias on a derived table.
            string strDataCount = "SELECT COUNT(*) as CountPage FROM (" + strSqlNoOrderBy + ") as strtempTabName";

            DataSet datasetCount = DaoService.GetDBDataSet(strDataCount, ParaList);

            return (int)datasetCount.Tables[0].Rows[0]["CountPage"];
        }
        #endregion

        #region Method_4 根据功能潜代码查询字段显示配置数据
        /// <summary CustomName="GetEMModulePopedomFieldConfigData">
        /// 根据功能潜代码查询字段显示配置数据
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetEMModulePopedomFieldConfigData(int funId)
        {
            // Only @GNID is bound; the clear drops any earlier parameters.
            this.paraList.Clear();

            this.paraList.Add("@GNID", funId);

            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMModulePopedomFieldConfig", "GNID=@GNID"), this.paraList);
        }
        #endregion

        #region Method_5 GetPageRecordNum
        /// <summary>
        /// 获取每页要显示的纪录数
        /// </summary>
        ///<param name="oXml"></param>
        /// <returns></returns>
        /// GetConfigData
        private int GetPageRecordNum(ref int iCurrentPage, XmlDocument oXml)
        {
            int iReader;
            #region 如果选择了统计某些栏位
            // -1 (these pages) and -100 (the server's grid callers) both ask for every row
            if (iCurrentPage == -1 || iCurrentPage == -100)
            {
                // 统计,设置每页数据为最大值
                iReader = int.MaxValue;
                // 设置当前页数为第页1,方便SQL语句的编写
                iCurrentPage = 1;
            }
            else
            {
                // 每页所需显示的记录数（人工设置）
                string stRecordNum = XmlOperator.GetInnerText(oXml, "ReaderData");

                // A missing or empty ReaderData gives 30 rows per page; a non-numeric value makes
                // Convert.ToInt32 throw.
                if (string.IsNullOrEmpty(stRecordNum))
                {
                    iReader = 30;
                }
                else
                {
                    iReader = Convert.ToInt32(stRecordNum);
                }
            }
            #endregion

            return iReader;
        }
        #endregion

        #region Method_6 GetPageCount
        /// <summary>
        /// 根据数据条数求出总共的页数
        /// </summary>
        ///<param name="iCount">记录总共的条数</param>
        /// <param name="iReader">每页有多少条记录</param>
        /// <returns>总共页数</returns>
        // GetPageCount
        public int GetPageCount(int iCount, int iReader)
        {
            // Integer ceiling of iCount / iReader: 61 rows at 30 per page gives 60 / 30 + 1 = 3.
            // Zero rows gives 1, since -1 / iReader truncates to 0. An iReader of zero throws
            // DivideByZeroException.
            return (iCount - 1) / iReader + 1;
        }
        #endregion

        #region Method_7 获得需要的数据
        /// <summary>
        /// 获取所需的数据
        /// </summary>
        /// <param name="keyField">主键字段名称</param>
        /// <param name="iReader">每页显示的记录数量</param>
        /// <param name="iPageCount">总页数</param>
        /// <param name="iCurrentPage">当前页</param>
        /// <returns>所需的数据集</returns>
        // GetTempDS
        public DataSet GetSelectedPageData(string keyField, int iReader, int iPageCount, int iCurrentPage, string strSqlNoOrderBy, string strSearchSql)
        {
            string searchSql = string.Empty;

            #region 添加部分代码

            // 计算每页要显示的记录数量：需要显示的页数*每页显示的页数
            // 例如现在需要显示第n页
            int recordCount = 0;
            // 如果总的页数小于需要显示的页数
            if (iPageCount < iCurrentPage)
            {
                //比如总数小于等于20条，但是点击的时候
                if (iPageCount > 1)
                {
                    // Past the last page, the rows of all pages but the last are fetched: 4 pages
                    // of 30 with page 6 requested gives TOP 90.
                    recordCount = iReader * (iPageCount - 1);
                }
            }
            else
            {
                // 如果当前页数大于1页,比 如3＊（2＋1），后面的1是为了判断下一页记录是否存在准备的
                if (iCurrentPage > 1)
                {
                    // Every row through the requested page: page 3 at 30 per page gives TOP 90.
                    recordCount = iReader * (iCurrentPage);
                }
                else
                {
                    // Page 1 or lower fetches exactly one page's worth.
                    recordCount = iReader;
                }
            }

            string tempName = "EM" + Guid.NewGuid().ToString().Replace("-", "");

            // As in retrievedata, every uppercase SELECT in the text receives the TOP clause.
            searchSql = strSearchSql.Replace("SELECT", "SELECT TOP " + recordCount);
            #endregion
            // Uses paraList as the caller left it, which must hold the builder's parameters.
            return DaoService.GetDBDataSet(searchSql, this.paraList);
        }
        #endregion

        #region GetEMSession
        /// <summary>
        /// 查询任务表里面的信息
        /// </summary>
        /// <param name="formGuid">EMSession表中的GUID</param>
        /// <returns>任务表里面的信息</returns>
        private DataSet GetEMSession(string formGuid)
        {
            // Every grid method starts here. After the clear, paraList holds only @strGUID until
            // the caller clears it again.
            this.paraList.Clear();

            //添加参数
            this.paraList.Add("@strGUID", formGuid);

            DataSet queryDS = DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSession", "GUID=@strGUID"), this.paraList);

            return queryDS;
        }
        #endregion

        #region 截取需要的数据集
        /// <summary>
        /// 截取需要的数据集
        /// </summary>
        /// <param name="sourceDS">原数据集</param>
        /// <param name="iReader">每页需要显示的记录数</param>
        /// <param name="iCurrentPage">当前页</param>
        /// <returns>结果数据集</returns>
        private DataSet GetOnePageDS(DataSet sourceDS, int iReader, int iCurrentPage)
        {
            // A null source yields null. An empty source, or one with fewer rows than a page, is
            // returned as it is, without copying.
            if (sourceDS == null)
            {
                return null;
            }

            if (sourceDS.IsEmptyRows() || sourceDS.Tables[0].Rows.Count < iReader)
            {
                return sourceDS;
            }

            int count = sourceDS.Tables[0].Rows.Count;

            // Clone copies the schema only, so the rows are imported one by one below.
            DataSet tempDS = sourceDS.Clone();

            // For 30 per page on page 3, begin is 60. With 100 rows, end is 90; with 80 rows, end
            // is 80. A page past the end gives an empty table.
            int begin = (iCurrentPage - 1) * iReader;

            int end = 0;

            if (count > (iReader * iCurrentPage))
            {
                end = begin + iReader;
            }
            else
            {
                end = count;
            }

            for (int i = begin; i < end; i++)
            {
                tempDS.Tables[0].ImportRow(sourceDS.Tables[0].Rows[i]);
            }

            return tempDS;
        }
        #endregion

        #region GetBorrowDataByUserID
        /// <summary>
        /// Finds the user's approved borrow records for function gnid whose start and end times
        /// enclose now. It then loads those records' rows from viewName by their source numbers.
        /// </summary>
        private DataSet GetBorrowDataByUserID(string userId, int gnid, string keyFieldName, string viewName, string searchFieldItem = "*")
        {
            DataSet resulteDs = new DataSet();
            string strSql = "select * from 业务借阅视图 where 责任人=@责任人 and GNID=@gnid and 结束时间>=@当前时间 and 开始时间<=@当前时间 and 审批状态='通过审批会签'";
            paraList.Clear();
            paraList.Add("@责任人", userId);
            paraList.Add("@gnid", gnid);
            // A single DateTime.Now parameter serves both time bounds, so the window is checked at
            // one instant.
            paraList.Add("@当前时间", DateTime.Now);
            resulteDs = DaoService.GetDBDataSet(strSql, paraList);
            DataSet borrowDS = new DataSet();
            if (!DataSetUtil.IsEmptyRows(resulteDs))
            {
                string keyVal = "";
                List<string> keyValues = new List<string>();
                foreach (DataRow dr in resulteDs.Tables[0].Rows)
                {
                    // One placeholder per borrow row, numbered by list position: three rows give
                    // '@keyVal0,@keyVal1,@keyVal2', with their trimmed source numbers in the same
                    // order.
                    keyVal = keyVal + "@keyVal" + keyValues.Count + ",";
                    keyValues.Add(dr["来源编号"].ToString().Trim());
                }
                keyVal = keyVal.TrimEnd(',');
                borrowDS = GetDataByKeyVal(viewName, keyFieldName, keyVal, keyValues, searchFieldItem);
            }
            // With no borrow rows, an empty DataSet with no tables is returned, which the caller
            // tests with IsEmptyRows.
            return borrowDS;
        }

        #endregion

        #region GetDataByKeyVal
        private DataSet GetDataByKeyVal(string viewName, string keyFieldName, string keyVal, List<string> keyValues, string searchFieldItem)
        {
            DataSet resulteDs = new DataSet();
            // Placeholder i in keyVal must match keyValues[i], because parameters are added by
            // index. The view, key field and column list go into the SQL text as given.
            string strSql = SqlUtil.GetSelSql(searchFieldItem, viewName, keyFieldName + " in (" + keyVal + ")");
            // The clear drops the borrow query's parameters before the key values are bound.
            paraList.Clear();
            for (int i = 0; i < keyValues.Count; i++)
            {
                paraList.Add("@keyVal" + i, keyValues[i]);
            }
            resulteDs = DaoService.GetDBDataSet(strSql, paraList);
            return resulteDs;
        }


        #endregion
        /// <summary>
        /// Set from the XML's FunCode by the first GetGridData overload.
        /// </summary>
        private int funCode = 0;
        /// <summary>
        /// Read-only alias for the same DaoService object; the top-rows and all-rows overloads
        /// query through it.
        /// </summary>
        private IEMDataAccess dataAccessIntf { get { return DaoService; } } // 075's name (DataAccessBase) for the data access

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
            // Same count-then-fetch flow as GetGridDataByGUID, but the SQL is built by DataServer,
            // no captions are set, and FunCode is stored in funCode.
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
                // A null XmlResolver keeps LoadXml from resolving external resources referenced in
                // the session XML.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(dsConfig.Tables[0].Rows[0]["EMSessionXML"].ToString());
                string strKeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");
                strKeyFieldName = strKeyField;
                // int.Parse throws if FunCode is missing or not a whole number, so this overload
                // requires it, unlike the other grid methods.
                this.funCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));
                iReader = GetPageRecordNum(ref iCurrentPage, xmlDoc);
                //创建含分类统计查询的sql语句
                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                DataServer sev = new DataServer();
                // GetCreateSearchSql fills the builder and GetParaList then reads it, so the two
                // calls must stay in this order.
                string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);


                // Drops @strGUID so the count and fetch below see only the builder's parameters.
                paraList.Clear();
                sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数

                string sqlNoOrder = oEMPopedomQueryBuilder.StrOutSQLNoOrder;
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
            // Same as the overload above, but it also returns the total row count and leaves
            // funCode untouched.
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
        /// Returns null with an empty key field name when the GUID has no session row. Otherwise
        /// the stored XML is passed on as text and parsed again by the overload below.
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
        #region
        /// <summary>
        /// Runs the configured query once, without paging or counting, limited by TopCount. The
        /// text 'top N ' is put in front of SearchFieldItem, so TopCount 20 with 'a,b' becomes 'top
        /// 20 a,b'.
        /// </summary>
        public DataSet GetGridData(string XmlConfig, int TopCount,out string strKeyFieldName)
        {
            DataSet dataSet = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(XmlConfig);
            string SearchFieldItem=XmlOperator.GetInnerText(xmlDoc, "SearchFieldItem");
            XmlOperator.ModifyNodeText(xmlDoc, "SearchFieldItem", "top " + TopCount + " " + SearchFieldItem);
            string strKeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");
            strKeyFieldName = strKeyField;
            MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder oEMPopedomQueryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
            DataServer sev = new DataServer();
            string sql = sev.GetCreateSearchSql(xmlDoc, oEMPopedomQueryBuilder);
            paraList.Clear();
            sev.GetParaList(paraList, oEMPopedomQueryBuilder); //处理参数
            dataSet=dataAccessIntf.GetDBDataSet(sql, paraList);
            
            return dataSet;
        }
        #endregion

        #region
        /// <summary>
        /// Fetches every matching row with all columns, since SearchFieldItem is replaced by '*'
        /// before the SQL is built. Returns null when the GUID has no session row.
        /// </summary>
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
        #endregion
    }
}
