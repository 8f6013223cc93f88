/*
 * Reads and updates module configuration and contract data for the contract service. Each public
 * method builds SQL with SqlUtil, binds values into the shared paraList and runs the statement
 * through dataAccessIntf. It returns the result as XML from DSXmlConvertor, as a comma-joined
 * string, or as a plain success flag. Most methods catch exceptions, log them through
 * ExceptionHandler and return false with errMsg set, so callers must check the flag before using
 * the out data. paraList and strSql live on the instance and are refilled before each statement,
 * so calls on one instance depend on running one at a time. The contract amount methods first pass
 * a DataChecker approval gate, then update 合同表 and its derived 本币 column in sequence.
 */
using System;
using System.Data;
using System.Xml;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.CheckDataServer;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.EMData;
using MinoLix.DataBaseClient;
using Mirono.DEO;
using MinoLix.DataCache;

namespace ContractMgrService.ROService.DataVindicateServer
{
    /// <summary>
    /// Gets dataAccessIntf, paraList and strSql from DataAccessBase; every method here reuses those
    /// members instead of holding its own connection or parameter list.
    /// </summary>
    internal class DataVindicateLoader : DataAccessBase
    {
        /// <summary>
        /// Adds no setup of its own; the base class constructor runs first.
        /// </summary>
        public DataVindicateLoader()
        {
            
        }


        #region  获得当前功能编号所拥有的详细选项
        /// <summary>
        /// 获得当前功能编号所拥有的详细选项
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetDetailField(int funId, string userID, out string dataXml, out string errMsg)
        {
            // Pattern shared by the query methods: the outputs start empty and the flag false, so
            // a caught exception leaves dataXml as an empty string and errMsg filled.
            bool blRtn = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                // Reads only the OUTFIELDLIST column of EMDetailOutFieldList for this function and
                // user pair; both values are bound as parameters.
                string strSql = SqlUtil.GetSelSql("OUTFIELDLIST", "EMDetailOutFieldList", "funId=@funId and userID=@userID");

                // paraList is shared by the whole instance, so it is cleared first; otherwise
                // parameters left from the previous call would be sent with this query.
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@userID", userID);

                DataSet detailFiledDS = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // Serialized whether or not any row matched, unlike the methods further down that
                // leave dataXml empty when no rows come back.
                dataXml = DSXmlConvertor.GetXmlFromDS(detailFiledDS);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                // Logs the exception and turns it into the message handed to the caller, so errors
                // raised inside the try never escape this method.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        #endregion

        #region 获得发起人获是共享人编号
        /// <summary>
        /// 获得发起人获是共享人编号
        /// </summary>
        /// <param name="srcID"></param>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetShareEmployeeID(string srcID, int funId, out string dataXml, out string errMsg)
        {
            bool blRtn = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                // Assigns the inherited strSql field rather than a local, so the text stays on the
                // instance after the call; it selects 共享人编号 from 共享数据表 where both the source id
                // and the function id match.
                strSql = SqlUtil.GetSelSql("共享人编号", "共享数据表", "来源编号=@srcID and 功能编号=@funId");

                paraList.Clear();
                paraList.Add("@srcID", srcID);
                paraList.Add("@funId", funId);

                DataSet shareEmpIdDS = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // Every matching row is returned, so several share entries for one source give
                // several rows in the XML.
                dataXml = DSXmlConvertor.GetXmlFromDS(shareEmpIdDS);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        #endregion

        #region 获得上级部门的ID
        /// <summary>
        /// 获得上级部门的ID
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sortID"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetSuperiorID(int funId, string sortID, string stortName, out string dataXml, out string errMsg)
        {
            bool blRtn = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                // Resolves the function's data table through the module cache; a function id with
                // no cache row makes GetTableName throw, which lands in the catch below and
                // returns false.
                string strTabName = GetTableName(funId);

                // Returns all columns of the rows whose 分类编号 equals sortID, in whichever table the
                // function maps to.
                strSql = SqlUtil.GetSelSql("*", strTabName, "分类编号=@sortID");

                paraList.Clear();
                paraList.Add("@sortID", sortID);

                DataSet tmpDataSet = dataAccessIntf.GetDBDataSet(strSql, paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(tmpDataSet);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        #endregion

        #region 根据功能编号获得表名称

        /// <summary>
        /// 根据功能编号获得表名称
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        private string GetTableName(int funId)
        {
            string strTableName = string.Empty;

            // A new DataCacheFactory is created on each call, and the module list is read from its
            // EMDataCache every time.
            DataCacheFactory dataCacheClient = new DataCacheFactory();

            // Filters the cached SysModuleList table with a DataTable.Select expression; funId is
            // an int, so for 12 the expression is " 功能编号=12".
            DataRow[] getTableName = dataCacheClient.EMDataCache.SysModuleList.ToDataSet().Tables[0].Select(" 功能编号=" + funId);

            // Takes the first match only; zero matches make the [0] index throw
            // IndexOutOfRangeException, which GetSuperiorID catches.
            strTableName = getTableName[0]["数据表名称"].ToString();

            return strTableName;
        }
        #endregion

        #region 相关附件数量统计
        /// <summary>
        ///  相关附件数量统计
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyValue"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSumNote(int funId, string keyValue, out string data, out string errMsg)
        {
            bool blRtn = false;

            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The parameter names here are the stored procedure's own, @SourceID and
                // @FunctionID, not the names used by the text queries.
                paraList.Clear();
                paraList.Add("@SourceID", keyValue);
                paraList.Add("@FunctionID", funId);

                // Calls the stored procedure EMGetSpecifyRelationalAnnalCount and expects its
                // first table to hold one row with four count columns.
                DataSet sumDataSet = dataAccessIntf.GetDBDataSet(CommandType.StoredProcedure, "EMGetSpecifyRelationalAnnalCount", paraList);

                // Joins the four counts in a fixed order: 相关附件, 审批会签记录, 相关记录, 反馈记录. Counts 2, 0, 5
                // and 1 give "2,0,5,1", so a reader must split on commas in this order. A missing
                // row or column throws and is reported through errMsg.
                data = sumDataSet.Tables[0].Rows[0]["相关附件"].ToString() + "," + sumDataSet.Tables[0].Rows[0]["审批会签记录"].ToString() + "," + sumDataSet.Tables[0].Rows[0]["相关记录"].ToString() + "," + sumDataSet.Tables[0].Rows[0]["反馈记录"].ToString();

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 获得相应表查询的SQL
        /// <summary>
        /// 获得相应表查询的SQL
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <returns>SQL</returns>
        private string GetSearchSQL(string tableName)
        {
            // Builds a count query for any table that has 来源编号 and 功能编号 columns; whoever runs it
            // must bind @strSourceCode and @funId, and tableName goes into the SQL text as given.
            string strRtnSQL = string.Empty;
            //根据对应表的来源编号和功能编号进行规则串查讯
            strRtnSQL = SqlUtil.GetSelSql("COUNT(来源编号) as 总记录数", tableName, "来源编号=@strSourceCode and 功能编号=@funId");
            return strRtnSQL;
        }
        #endregion

        #region 获取语言对应表名称
        /// <summary>
        /// 获取语言对应表名称
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTableSheetCaption(int funId, string language, out string data, out string errMsg)
        {
            bool blRtn = false;

            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The language argument names the caption column to read, so it is bracketed by
                // QuoteIdentifier and aliased to TabSheetCaption; "en" selects [en] as
                // TabSheetCaption. The order by clause rides inside the where text, so rows come
                // back sorted by TabSheetID.
                string strSql = SqlUtil.GetSelSql(QuoteIdentifier(language) + " as TabSheetCaption,TabSheetID,TabeSheetType", "FormTabSheetUIControl", "EMGNID=@funId order by TabSheetID");

                // Uses a fresh EMParameterList instead of the shared paraList, so this call leaves
                // the instance's parameters untouched.
                EMParameterList parameterList = new EMParameterList();
                parameterList.Add("@funId", funId);

                DataSet tableSetDs = dataAccessIntf.GetDBDataSet(strSql, parameterList);

                data = DSXmlConvertor.GetXmlFromDS(tableSetDs);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion


        #region 相关审批会签记录
        /// <summary>
        /// 获取相关审批会签记录
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSPHQData(int funId, string keyFieldVal, out string dataXml, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // Selects every column of 审批记录表 for the source and function pair, passing 提交时间 as
                // the extra fourth argument to GetSelSql.
                string strSql = SqlUtil.GetSelSql("*", "审批记录表", "来源编号=@keyval and 功能编号=@funId", "提交时间");

                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@keyval", keyFieldVal);

                DataSet resultDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // Only non-empty results are serialized. With zero rows dataXml stays empty while
                // the method still returns true, so callers tell "no records" from failure by the
                // flag together with the empty string.
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                }

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 模块功能徽标配置
        /// <summary>
        /// 模块功能徽标配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetEMModuleBadgeConfigData(int funId, out string dataXml, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // Reads every column of the EMWebModuleBadgeBtnConfig rows whose GNID equals
                // funId.
                string strSql = SqlUtil.GetSelSql("*", "EMWebModuleBadgeBtnConfig", "GNID=@funId");

                paraList.Clear();
                paraList.Add("@funId", funId);

                DataSet resultDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // Same rule as GetSPHQData: no rows gives true with an empty dataXml.
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                }

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion


        #region 模块功能HTML模板配置
        /// <summary>
        /// 模块功能HTML模板配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMModuleHTMLTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // Same query shape as the badge lookup, against EMModuleHTMLTemplateBtnConfig
                // keyed by GNID.
                string strSql = SqlUtil.GetSelSql("*", "EMModuleHTMLTemplateBtnConfig", "GNID=@funId");

                paraList.Clear();
                paraList.Add("@funId", funId);

                DataSet resultDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // An empty dataXml with a true result means the function has no HTML template
                // configuration.
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                }

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 模块功能Word模板配置
        /// <summary>
        /// 模块功能Word模板配置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMModuleWordTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // Same query shape again, against EMModuleWordTemplateBtnConfig keyed by GNID.
                string strSql = SqlUtil.GetSelSql("*", "EMModuleWordTemplateBtnConfig", "GNID=@funId");

                paraList.Clear();
                paraList.Add("@funId", funId);

                DataSet resultDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // An empty dataXml with a true result means the function has no Word template
                // configuration.
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                }

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 获得部门信息
        /// <summary>
        /// 获得部门信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDeptInfo(string userID, out string data, out string errMsg)
        {
            bool blRtn = false;

            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Looks up the user's row in the 员工视图 view by 員工编号 and returns all of its columns.
                string strSql = SqlUtil.GetSelSql("*", "员工视图", "员工编号=@userId");

                paraList.Clear();
                paraList.Add("@userId", userID);

                DataSet detptDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                // An unknown user id gives true with empty data, not an error.
                if (detptDs.Tables[0].Rows.Count > 0)
                {
                    data = DSXmlConvertor.GetXmlFromDS(detptDs);
                }
                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 通过合同编号获得合同金额和结算安排的总计
        /// <summary>
        /// 通过合同编号获得合同金额和结算安排的总计
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractAndArrangeMoney(string contractId, out string data, out string errMsg)
        {
            bool blRtn = false;

            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Loads the contract row. The amount is read from Rows[0] without a count check,
                // so an unknown contract id throws there and is reported as failure.
                string strSql = SqlUtil.GetSelSql("*", "合同表", "合同编号=@HTCode");

                paraList.Clear();
                paraList.Add("@HTCode", contractId);

                DataSet contractDs = dataAccessIntf.GetDBDataSet(strSql, paraList);

                string contractMoney = contractDs.Tables[0].Rows[0]["合同金额"].ToString();


                // Sums 金额 over 合同结算安排表 for the same contract, reusing paraList, which still holds
                // @HTCode from the first query.
                string strSql2 = SqlUtil.GetSelSql("sum(金额) as 金额总计", "合同结算安排表", "合同编号=@HTCode");

                DataSet sumMoneyDs = dataAccessIntf.GetDBDataSet(strSql2, paraList);

                // Used only if the aggregate returns no row. A SUM over no matches normally
                // returns one row holding DBNull, whose ToString is an empty string, so a contract
                // of 1000 with no arrangements yields "1000," rather than "1000,0".
                string arrangeMoney = "0";

                if (sumMoneyDs.Tables[0].Rows.Count > 0)
                {
                    arrangeMoney = sumMoneyDs.Tables[0].Rows[0]["金额总计"].ToString();
                }

                // The result is "contract amount,arranged total", for example "5000.00,3200.00".
                data = contractMoney + "," + arrangeMoney;

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 获得数据合同金额,某安排号获得金额合计
        /// <summary>
        /// 获得数据合同金额,某安排号获得金额合计
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractAboutMoney(string contractId, string arrangeId, out string data, out string errMsg)
        {
            bool blRtn = false;

            data = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The four parts of the result default to "0", so a lookup that returns no row
                // leaves a zero in that slot.
                string sJsje = "0";
                string sHTAppay = "0";
                string sHTDetails = "0";
                string sHtje = "0";

                string strSql1 = SqlUtil.GetSelSql("合同金额", "合同表", "合同编号=@HTCode");
                string strSql2 = "";

                paraList.Clear();
                // Without an arrangement id the settled total covers the whole contract; with one
                // it is limited to that arrangement. Both branches bind @HTCode, which the
                // contract query strSql1 also needs.
                if (string.IsNullOrEmpty(arrangeId))
                {
                    strSql2 = SqlUtil.GetSelSql("sum(金额) as 金额", "合同结算细节表", "合同编号=@HTCode");
                    paraList.Add("@HTCode", contractId);
                }
                else
                {
                    strSql2 = SqlUtil.GetSelSql("sum(金额) as 金额", "合同结算细节表", "合同编号=@HTCode and 结算安排编号=@strHTApCode");
                    paraList.Add("@HTCode", contractId);
                    paraList.Add("@strHTApCode", arrangeId);
                }

                // strSql1 runs with the paraList built for strSql2, which holds @HTCode in both
                // branches.
                DataSet contractDs = dataAccessIntf.GetDBDataSet(strSql1, paraList);

                if (contractDs.Tables[0].Rows.Count > 0)
                {
                    sHtje = contractDs.Tables[0].Rows[0]["合同金额"].ToString();
                }


                DataSet detailsDs = dataAccessIntf.GetDBDataSet(strSql2, paraList);

                if (detailsDs.Tables[0].Rows.Count > 0)
                {
                    sJsje = detailsDs.Tables[0].Rows[0]["金额"].ToString();
                }


                // The parameters are rebuilt for the two arrangement lookups: 合同结算安排表 is matched
                // on its 编号 column and 合同结算细节表 on 结算安排编号, both using arrangeId.
                paraList.Clear();
                paraList.Add("@HTApCode", arrangeId);

                string strSql3 = SqlUtil.GetSelSql("金额", "合同结算安排表", "编号=@HTApCode");

                DataSet applyDs = dataAccessIntf.GetDBDataSet(strSql3, paraList);

                if (applyDs.Tables[0].Rows.Count > 0)
                {
                    sHTAppay = applyDs.Tables[0].Rows[0]["金额"].ToString();
                }

                // strSql4 reuses the @HTApCode list just bound for strSql3. For an arrangement of
                // 800 whose details add up to 500, the last two slots read "800,500".
                string strSql4 = SqlUtil.GetSelSql("sum(金额) as 金额", "合同结算细节表", "结算安排编号=@HTApCode");

                DataSet sumcontractDs = dataAccessIntf.GetDBDataSet(strSql4, paraList);

                if (sumcontractDs.Tables[0].Rows.Count > 0)
                {
                    sHTDetails = sumcontractDs.Tables[0].Rows[0]["金额"].ToString();
                }

                // Result format is "contract amount,settled total,arrangement amount,arrangement
                // details total". Values that are not found stay "0".
                data = sHtje + "," + sJsje + "," + sHTAppay + "," + sHTDetails;

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 得到合同草案的文件名称
        /// <summary>
        /// 得到合同草案的文件名称
        /// </summary>
        /// <param name="draftId"></param>
        /// <param name="draftName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractDraftFileName(string draftId, string GUID, out string draftName, out string errMsg)
        {
            bool blRtn = false;

            draftName = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Reads both the WORD草案 content and 文件名称 for the draft in one query.
                string strSql = SqlUtil.GetSelSql("WORD草案,文件名称", "合同草案表", "合同草案编号=@编号");

                paraList.Clear();
                paraList.Add("@编号", draftId);
                DataSet draftNameDs = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // Rows[0] is read without a count check, so an unknown draftId throws here before
                // anything is inserted, and the method returns false.
                draftName = draftNameDs.Tables[0].Rows[0]["文件名称"].ToString();

                // Copies the draft's WORD草案 value into EMTempImage under the caller-supplied GUID
                // with the current time. The document content is staged under that key, and only
                // the file name is returned.
                string strImportSQL_Img = SqlUtil.GetInsertsql("EMTempImage", "GUID,ImageField,CreateTime", "@GUID,@ImageField,@CreateTime");

                paraList.Clear();
                paraList.Add("@GUID", GUID);
                paraList.Add("@ImageField", draftNameDs.Tables[0].Rows[0]["WORD草案"]);
                paraList.Add("@CreateTime", System.DateTime.Now);

                // Inserts one row per call; whether a repeated GUID is rejected depends on the
                // table's constraints, and any database error is reported through errMsg.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strImportSQL_Img, paraList);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return blRtn;
        }
        #endregion

        #region 锁定和解锁数据信息
        /// <summary>
        /// 锁定信息
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="srcId"></param>
        /// <param name="appId"></param>
        /// <param name="userCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool LockData(int funCode, string srcId, string appId, string userCode, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;

            try
            {
                // Records a lock as a new EMLockCurrentEditRecord row carrying the source id, app
                // id, user, function id and lock time.
                string lockSql = SqlUtil.GetInsertsql("EMLockCurrentEditRecord", "ID,EMSourceID,APPID,USERID,GNID,LockTime", "@ID,@SourceID,@AppID,@UserCode,@GNID,@LockTime");

                paraList.Clear();
                paraList.Add("@SourceID", srcId);
                paraList.Add("@AppID", appId);
                paraList.Add("@UserCode", userCode);
                paraList.Add("@GNID", funCode);
                // Guid.NewGuid gives each lock row its own ID, so locking the same record twice
                // adds a second row rather than colliding on this key.
                paraList.Add("@ID", Guid.NewGuid());
                paraList.Add("@LockTime", System.DateTime.Now);

                // Success means the insert did not throw; the affected-row count is not checked.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, lockSql, paraList);

                blRtn = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                blRtn = false;
            }

            return blRtn;
        }

        /// <summary>
        /// 解锁数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="srcId"></param>
        /// <param name="userCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UnLockData(int funCode, string srcId, string userCode, out string errMsg)
        {
            bool blRtn = false;

            errMsg = string.Empty;

            try
            {
                // Deletes by source id, user and function id, not by the lock row's ID. Every lock
                // row this user holds on the record for that function is removed, whatever its app
                // id.
                string unLock = SqlUtil.GetDelsql("EMLockCurrentEditRecord", "EMSourceID=@SourceID and USERID=@UserCode and GNID=@GNID");

                paraList.Clear();
                paraList.Add("@SourceID", srcId);
                paraList.Add("@UserCode", userCode);
                paraList.Add("@GNID", funCode);

                // Returns true even when nothing was deleted, for example when the record was not
                // locked.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, unLock, paraList);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        #endregion

        /// <summary>
        /// 根据功能编号获取默认值
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="userId"></param>
        /// <param name="defaultValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>      
        public bool GetDefaultValue(string gnid, string userId, out string defaultValue, out string errMsg)
        {
            bool isSuccess = false;
            errMsg = string.Empty;
            defaultValue = string.Empty;
            try
            {
                // gnid arrives as a string here, unlike the int funId used elsewhere, and is bound
                // as a parameter against GNID.
                string querySql = SqlUtil.GetSelSql("MoRenZhi", "EMFormMoRenZhi", "GNID=@GNID and userID=@userID");
                paraList.Clear();
                paraList.Add("@GNID", gnid);
                paraList.Add("@userID", userId);
                DataSet resultDs = dataAccessIntf.GetDBDataSet(querySql, paraList);

                // Guards against a null DataSet, no tables and no rows; in each of these cases
                // defaultValue stays empty and the method still returns true.
                if (resultDs != null && resultDs.Tables.Count > 0 && resultDs.Tables[0].Rows.Count > 0)
                {
                    // Any 登记日期 or 修改日期 column in the loaded row is stamped with the current time
                    // in memory only. Nothing is written back, and the returned value comes from
                    // MoRenZhi alone.
                    if (resultDs.Tables[0].Columns.Contains("登记日期"))
                        resultDs.Tables[0].Rows[0]["登记日期"] = DateTime.Now;
                    if (resultDs.Tables[0].Columns.Contains("修改日期"))
                        resultDs.Tables[0].Rows[0]["修改日期"] = DateTime.Now;
                    defaultValue = resultDs.Tables[0].Rows[0]["MoRenZhi"].ToString();
                }

                isSuccess = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSuccess = false;
            }
            return isSuccess;
        }

        #region 获取详细表网格控件布局信息
        /// <summary>
        /// 获取详细表网格控件布局信息
        /// </summary>
        /// <param name="funId">功能标识</param>
        /// <param name="dataXml">返回结果</param>
        /// <param name="errMsg">返回异常信息</param>
        /// <returns></returns>
        public bool GetDetailGridUIControls(int funId, out string dataXml, out string errMsg)
        {
            // Delegates to a new DataServer, passing funId as text for the EMGNID key column;
            // dataXml, errMsg and the flag come straight from that call.
            DataServer dataServer = new DataServer();
            return dataServer.GetTableDataXml("FormDetailGridUIControl", "EMGNID", funId.ToString(), out dataXml, out errMsg);
        }
        #endregion

        #region 获取指定模块详细表对应控件字段名与指定语言
        /// <summary>
        /// 获取指定模块详细表对应控件字段名与指定语言
        /// </summary>
        /// <param name="funId">功能标识</param>
        /// <param name="language">指定语言</param>
        /// <param name="dataXml">返回结果</param>
        /// <param name="errMsg">返回异常信息</param>
        /// <returns></returns>
        public bool GetDetailFieldNameAndLanguage(int funId, string language, out string dataXml, out string errMsg)
        {
            // Asks for EMFieldName plus the column named by language, bracketed by
            // QuoteIdentifier; "zh" requests "EMFieldName,[zh]".
            DataServer dataServer = new DataServer();
            return dataServer.GetKeyDataXml("EMFieldName," + QuoteIdentifier(language), "FormDetailGridUIControl", "EMGNID", funId.ToString(), out dataXml, out errMsg);
        }
        #endregion

        /// <summary>
        /// 将名称作为SQL标识符括起
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in square brackets and doubles any closing bracket inside it, so the
            // whole text is read as one identifier: a]b becomes [a]]b]. null is treated as empty,
            // giving [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #region 获取指定模块详细表主键名
        /// <summary>
        /// 获取指定模块详细表主键名
        /// </summary>
        /// <param name="detailTableName">详细表名</param>
        /// <param name="dataXml">返回结果</param>
        /// <param name="errMsg">返回异常信息</param>
        /// <returns></returns>
        public bool GetModuleDetailConfigFieldName(string detailTableName, out string dataXml, out string errMsg)
        {
            DataServer dataServer = new DataServer();
            // Reads DetailTableKeyFieldName from EMSysModuleDetailConfig where DetailTableName
            // equals the given name, through DataServer.GetKeyDataXml.
            return dataServer.GetKeyDataXml("DetailTableKeyFieldName", "EMSysModuleDetailConfig", "DetailTableName", detailTableName, out dataXml, out errMsg);
        }
        #endregion

        #region 获取指定模块详细表记录
        /// <summary>
        /// 获取指定模块详细表记录
        /// </summary>
        /// <param name="funId">功能标识</param>
        /// <param name="keyValue">主键值</param>
        /// <param name="dataXml">返回结果</param>
        /// <param name="errMsg">返回异常信息</param>
        /// <returns></returns>
        public bool GetModuleDetailConfigData(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            bool blRtn = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataCacheFactory dataCache = new DataCacheFactory();
                // Uses the cached EMSysModuleDetailConfig, not the database, to find which table
                // and key column belong to this detail function.
                DataSet ds = dataCache.EMDataCache.EMSysModuleDetailConfig.ToDataSet();
                // A DataTable.Select expression such as "DetailTableGNID=7"; only the first
                // matching config row is used.
                DataRow[] drList = ds.Tables[0].Select("DetailTableGNID=" + funId);

                // When no config row matches, blRtn stays false and errMsg stays empty, unlike the
                // exception path, where errMsg is set.
                if (drList != null && drList.Length > 0)
                {
                    string fieldName = drList[0]["MasterTableKeyFieldName"].ToString();
                    string detailName = drList[0]["DetailTableName"].ToString();

                    // The table and column names come from the cache row while keyValue is bound
                    // as @key; top 1 returns at most one row whose master key column equals
                    // keyValue.
                    string querySql = SqlUtil.GetSelSql(" top 1 *", detailName, fieldName + "=@key");
                    paraList.Clear();
                    paraList.Add("@key", keyValue);
                    dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(querySql, paraList));

                    blRtn = true;
                }
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        #endregion

        #region 获取指定功能以及键值的DataSet
        /// <summary>
        /// 获取指定功能以及键值的数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="keyFieldName">指定功能的键值对象名称</param>
        /// <param name="keyValue">键值</param>
        /// <param name="dataXml">返回结果</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetRelateConfigData(int funId, string keyFieldName, string keyValue, out string dataXml, out string errMsg)
        {
            bool blRtn = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The private overload does the lookup and the query; this wrapper only converts
                // the result to XML and traps errors.
                DataSet dsRelateConfigData = GetRelateConfigData(funId, keyFieldName, keyValue);

                dataXml = DSXmlConvertor.GetXmlFromDS(dsRelateConfigData);

                blRtn = true;
            }
            catch (Exception ex)
            {
                blRtn = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return blRtn;
        }
        /// <summary>
        /// 获取指定功能及键值的DataSet
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldName"></param>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        private DataSet GetRelateConfigData(int funId, string keyFieldName, string keyValue)
        {
            // Maps funId to its data table through FindFirst on the cached module list's
            // FunctionID.
            string dataTableName = (new DataCacheFactory().EMDataCache.SysModuleList.FindFirst("FunctionID", funId)).DataTableName;
            // The caller-chosen key column is bracketed by QuoteIdentifier while the value is
            // bound, so keyFieldName 合同编号 gives [合同编号]=@keyValue.
            string querySql = SqlUtil.GetSelSql("*", dataTableName, QuoteIdentifier(keyFieldName) + "=@keyValue");
            paraList.Clear();
            paraList.Add("@keyValue", keyValue);
            // This overload has no try of its own; its exceptions reach the public overload's
            // catch.
            return dataAccessIntf.GetDBDataSet(querySql, paraList);
        }
        #endregion

        #region 相应合同表金额
        /// <summary>
        /// 相应合同表金额
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="contractId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public Boolean AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg)
        {
            Boolean backResult = false;
            errMsg = "";
            // DataChecker is built for this function and serves as the approval gate.
            DataChecker chk = new DataChecker(funId);

            // Proceeds when the record passes either the approval check or the checked check.
            // These checks and the queries that follow run before the try, so exceptions from them
            // propagate to the caller instead of becoming errMsg.
            if (!(chk.IsCheckData_Approve(funId, keyFieldVal, out errMsg) || chk.IsCheckData_Checked(funId, keyFieldVal)))
            {
                errMsg = "没有通过审批或审核,不能执行操作!";
                return backResult;
            }
            // Jsje accumulates the new contract total from two parts: execution rows with an
            // agreeing final approval, and the sum of rows flagged 审核标志=1.
            decimal Jsje = new Decimal(0);
            //查询出合同执行金额表中所有已审核通过的金额
            paraList.Clear();
            paraList.Add("@contractId", contractId);
            string strSql = SqlUtil.GetSelSql("编号,执行金额", "合同执行金额表", "合同编号=@contractId");
            DataSet msgDs = dataAccessIntf.GetDBDataSet(strSql, paraList);
            // For each 合同执行金额表 row of the contract, looks up an agreeing final approval record by
            // the row's 编号; only rows that have one add their 执行金额. Rows of 300 (approved) and 200
            // (not approved) add 300.
            foreach (DataRow drEach in msgDs.Tables[0].Rows)
            {
                EMParameterList approveParaList = new EMParameterList();
                approveParaList.Add("@sourceId", drEach["编号"].ToString());
                DataSet dsTemp = dataAccessIntf.GetDBDataSet("select * from 审批记录表 where 来源编号=@sourceId and 审批结果='同意' and 终审标志=1", approveParaList);  //终审标志为1表示审批结束
                if (!(DataSetUtil.IsEmptyRows(dsTemp)))
                {
                    Jsje += Decimal.Parse(drEach["执行金额"].ToString());
                }
            }

            //查询合同表中以审核过的金额
            strSql = SqlUtil.GetSelSql("sum(执行金额) as 金额总计", "合同执行金额表", "合同编号=@contractId and 审核标志=1");
            // Reuses paraList, which still holds @contractId from the per-row loop's outer query.
            DataSet heDs = dataAccessIntf.GetDBDataSet(strSql, paraList);
            // A SUM over no rows yields one row with DBNull, so this guard skips the addition and
            // Jsje keeps the approved-row total. Approved rows of 300 plus a flagged sum of 500
            // give 800.
            if (heDs.Tables[0].Rows[0]["金额总计"] != System.DBNull.Value && !string.IsNullOrEmpty(heDs.Tables[0].Rows[0]["金额总计"].ToString()))
            {
                Jsje += Decimal.Parse(heDs.Tables[0].Rows[0]["金额总计"].ToString());
            }

            // The SET clause carries the total as text, for example 合同金额=800; only the contract id
            // is bound.
            strSql = SqlUtil.GetUpdatesql("合同表", "合同金额=" + Jsje + "", "合同编号=@contractId");
            paraList.Clear();
            paraList.Add("@contractId", contractId);
            try
            {
                int result = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                //同时修改合同本币值
                DataSet hregionDs = dataAccessIntf.GetDBDataSet("select 合同金额,货币汇率 from 合同表 where 合同编号=@contractId", paraList);
                if (!DataSetUtil.IsEmptyRows(hregionDs))
                {
                    // 合同金额本币 = 合同金额 × 货币汇率, so 800 × 6.5 gives 5200. An empty or non-numeric rate
                    // makes decimal.Parse throw; the catch then reports it after the amount update
                    // has already run.
                    strSql = SqlUtil.GetUpdatesql("合同表", "合同金额本币=" + (decimal.Parse(hregionDs.Tables[0].Rows[0]["合同金额"].ToString()) * decimal.Parse(hregionDs.Tables[0].Rows[0]["货币汇率"].ToString())) + "", "合同编号=@contractId");
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

                    //修改合同执行金额表标志
                    paraList.Clear();
                    paraList.Add("@keyID", keyFieldVal);
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, SqlUtil.GetUpdatesql("合同执行金额表", "执行标志=1", "编号=@keyID"), paraList);
                }


                // Success is judged by the first update's affected-row count alone; the counts of
                // the later updates are not checked.
                if (result > 0)
                {
                    backResult = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return backResult;
        }
        #endregion

        #region 修改合同表金额
        /// <summary>
        /// 修改合同表金额
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="contractId"></param>
        /// <param name="money"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public Boolean ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money, out string errMsg)
        {
            Boolean backResult = false;
            errMsg = "";
            DataChecker chk = new DataChecker(funId);
            // Parses the function's XML from DataChecker; malformed text throws here, before any
            // try.
            string strQuery = chk.GetCurrentFuntionXml(funId);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strQuery);

            #region 已经变更就不修改合同表金额
            strSql = SqlUtil.GetSelSql("*", "合同变更表", "编号=@keyFieldVal");
            paraList.Clear();
            paraList.Add("@keyFieldVal", keyFieldVal);
            // The change record keyed by keyFieldVal must exist; with no row the method stops with
            // a not-found message.
            DataSet changeDs = dataAccessIntf.GetDBDataSet(strSql, paraList);
            if (DataSetUtil.IsEmptyRows(changeDs))
            {
                errMsg = "没有找到相应的数据！";
                return backResult;
            }
            // A non-null 变更标志 that parses as true blocks a second application of the same change.
            // bool.Parse accepts the "True" and "False" text that ToString gives for a boolean
            // column.
            if (changeDs.Tables[0].Rows[0]["变更标志"] != DBNull.Value && bool.Parse(changeDs.Tables[0].Rows[0]["变更标志"].ToString()))
            {
                errMsg = "当前数据已经变更，不能重复变更！";
                return backResult;
            }
            #endregion
            // Same gate as AddToContractMoney: passing either the approval check or the checked
            // check is enough.
            if (!(chk.IsCheckData_Approve(funId, keyFieldVal, out errMsg) || chk.IsCheckData_Checked(funId, keyFieldVal)))
            {
                errMsg = "没有审批或审核,不能执行操作!";
                return backResult;
            }
            // The new amount comes straight from money and replaces the stored amount, rather than
            // being summed as AddToContractMoney does; money 1200.5 sets 合同金额=1200.5.
            strSql = SqlUtil.GetUpdatesql("合同表", "合同金额=" + money + "", "合同编号=@contractId");
            paraList.Clear();
            paraList.Add("@contractId", contractId);
            try
            {
                int result = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                //同时修改合同本币值
                DataSet hregionDs = dataAccessIntf.GetDBDataSet("select 合同金额,货币汇率 from 合同表 where 合同编号=@contractId", paraList);
                if (!DataSetUtil.IsEmptyRows(hregionDs))
                {
                    // Recomputes 合同金额本币 in double from the stored amount and rate, so 1200.5 × 2
                    // gives 2401.
                    strSql = SqlUtil.GetUpdatesql("合同表", "合同金额本币=" + (double.Parse(hregionDs.Tables[0].Rows[0]["合同金额"].ToString()) * double.Parse(hregionDs.Tables[0].Rows[0]["货币汇率"].ToString())) + "", "合同编号=@contractId");
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    //更新变更记录标志
                    strSql = SqlUtil.GetUpdatesql("合同变更表", "变更标志=1", "编号=@keyFieldVal");
                    // 变更标志=1 is set only after both amounts are written, so once this succeeds the
                    // check above blocks a repeat.
                    paraList.Clear();
                    paraList.Add("@keyFieldVal", keyFieldVal);
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                }


                // As in AddToContractMoney, only the first update's row count decides the result.
                if (result > 0)
                {
                    backResult = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return backResult;
        }
        #endregion

        #region 清除图片
        /// <summary>
        /// 清除图片
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="ImgField"></param>
        /// <param name="keyValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public Boolean ClearImage(int funId, string ImgField, string keyValue, out string errMsg)
        {
            Boolean backResult = false;
            errMsg = "";
            DataCacheFactory m_DataClient = new DataCacheFactory();
            // The module cache supplies both the table name and the key column for funId.
            SysModuleList m_List = m_DataClient.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
            string tName = m_List.DataTableName;
            //获取对应的filedLink字段

            string strQuery = SqlUtil.GetSelSql("*", "FormInputUIControlView", "EMGNID=@funId and EMFieldName=@EMFieldName");
            // Looks up the field's UI configuration in FormInputUIControlView to find its
            // LinkBinaryField. This query runs before the try, so a missing configuration row
            // makes Rows[0] throw to the caller.
            EMParameterList pList = new EMParameterList();
            pList.Add("@funId", funId);
            pList.Add("@EMFieldName", ImgField);
            DataSet ds = dataAccessIntf.GetDBDataSet(strQuery, pList);

            // The default statement nulls the image column and sets the linked field to an empty
            // string, for example [Pic]=null,PicName=''; ImgField is bracketed while the linked
            // name is used as stored.
            string strSql = SqlUtil.GetUpdatesql(tName, QuoteIdentifier(ImgField) + "=null," + ds.Tables[0].Rows[0]["LinkBinaryField"].ToString() + "=''", m_List.KeyFieldName + "=@keyval");
            // When no linked field is configured, the statement is rebuilt to null only the image
            // column, since the first form would hold an empty column name.
            if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["LinkBinaryField"].ToString()))
            {
                strSql = SqlUtil.GetUpdatesql(tName, QuoteIdentifier(ImgField) + "=null", m_List.KeyFieldName + "=@keyval");
            }
            paraList.Clear();
            paraList.Add("@keyval", keyValue);
            try
            {

                // True only when the update touched at least one row; a key that matches nothing
                // returns false with errMsg empty.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    backResult = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return backResult;
        }
        #endregion

        #region 修改合同完成标志
        /// <summary>
        /// 修改合同完成标志
        /// </summary>
        /// <param name="htCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public Boolean ModifyContractCompleteFlag(string htCode, out string errMsg)
        {
            Boolean backResult = false;
            errMsg = "";
            // Sets 完成标志=1 on the contract. Running it again on a contract that is already complete
            // still matches the row and returns true.
            string strSql = SqlUtil.GetUpdatesql("合同表", "完成标志=1", "合同编号=@contractId");
            paraList.Clear();
            paraList.Add("@contractId", htCode);
            try
            {
                // False with an empty errMsg means the contract id matched no row; a database
                // error instead fills errMsg.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    backResult = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return backResult;
        }
        #endregion
    }
}
