/*
 * Reads and writes rows of the exchange-rate table 货币汇率表 and reads the currency list in 货币类别表. The
 * listing methods hand off to a new DataServer. The single-row reads and writes build
 * parameterized SQL through SqlUtil and run it with the inherited dataAccessIntf, reusing the
 * inherited paraList. Methods that touch the database directly catch exceptions and report them as
 * a false return plus errMsg. For writes, true means at least one row was affected. IsExist and
 * IsAuditing return their answer in a separate out flag.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.EMData;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.SystemTools.ExchangeRate
{
    /// <summary>
    /// Every method fills the same inherited paraList, so calls on one instance must not overlap.
    /// </summary>
    class ExchangeRate:DataAccessBase
    {
        /// <summary>
        /// 取得所有货币汇率
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetExchenageRate(out string dataXml, out string errMsg)
        {
            DataServer dataService = new DataServer();
           // This delegates entirely to a new DataServer. The two "1" arguments are passed through
           // as given, and the outcome comes back in dataXml and errMsg.
           return dataService.GetTableDataXml("货币汇率表", "1", "1", out dataXml, out errMsg);
         
        }
        /// <summary>
        /// 按ID取得货币汇率
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetExchenageRateByID(int ID, out string dataXml, out string errMsg)
        {
            bool ret = true;
            // The outputs are set first, so they hold empty strings if the query throws.
            dataXml = string.Empty;
            errMsg = string.Empty;
           
            try
            {
                DataSet ds = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "货币汇率表", "ID=@ID");
                // Clearing drops parameters left in the shared list by an earlier call before @ID
                // is added.
                paraList.Clear();
                paraList.Add("@ID", ID);
                // This result replaces the DataSet created above. An ID with no row still succeeds
                // and returns the XML of an empty result.
                ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
            }
            catch (Exception ex)
            {
                ret = false;
                // Here the raw exception text, including the stack trace, is returned without
                // going through ExceptionHandler.
                errMsg = ex.ToString();
            }
            return ret;
        }



        /// <summary>
        /// 添加货币汇率
        /// </summary>
        /// <param name="currencyType"></param>
        /// <param name="dTime"></param>
        /// <param name="rate"></param>
        /// <param name="auditingFlag"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Add(string currencyType,DateTime dTime, string rate,
           string auditingFlag, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            
            try
            {
                // The column order must match the parameter order in insertFieldValueList:
                // currency type, date, rate, audit flag.
                string insertFieldList = "货币类别,日期,货币汇率,审核标志";
                string insertFieldValueList = "@currencyType,@dTime,@rate,@auditingFlag";

                //拼出INSERT语句
                string sqlStr = SqlUtil.GetInsertsql("货币汇率表", insertFieldList, insertFieldValueList);
                paraList.Clear();
                paraList.Add("@currencyType", currencyType);
                paraList.Add("@dTime", dTime);
                // The rate is sent as the caller's string and is not parsed here.
                paraList.Add("@rate", rate);
                // The audit flag arrives as text and is stored as the integer that Util.BoolToInt
                // gives for it.
                paraList.Add("@auditingFlag", Util.BoolToInt(auditingFlag));
                int rs = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlStr, paraList);

                // Zero affected rows gives false with an empty errMsg, which lets callers tell
                // "nothing written" apart from an exception.
                if (rs > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }


         /// <summary>
        /// 修改货币汇率信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="currencyType"></param>
        /// <param name="dTime"></param>
        /// <param name="rate"></param>
        /// <param name="auditingFlag"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string ID, string currencyType, DateTime dTime, string rate,
            string auditingFlag, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            try
            {
                // Every editable column is updated at once, so callers must pass the current
                // values for fields they are not changing.
                string updateFieldList = "货币类别=@currencyType,日期=@dTime,货币汇率=@rate,审核标志=@auditingFlag";

                //拼出UPDATE语句
                string sqlStr = SqlUtil.GetUpdatesql("货币汇率表", updateFieldList, "ID=@ID");
                paraList.Clear();
                paraList.Add("@currencyType", currencyType);
                paraList.Add("@dTime", dTime);
                paraList.Add("@rate", rate);
                paraList.Add("@auditingFlag", Util.BoolToInt(auditingFlag));
                // The ID is bound as the caller's string, and the WHERE clause ID=@ID limits the
                // update to that row.
                paraList.Add("@ID", ID);
                int rs = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlStr, paraList);

                // An ID that matches no row affects zero rows, so the result is false with an
                // empty errMsg.
                if (rs > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
       /// 反审核
       /// </summary>
       /// <param name="ID"></param>
       /// <param name="errMsg"></param>
       /// <returns></returns>
        public bool Unauditing(string ID, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            try
            {
                // This always writes 0 whatever the current flag is, so unauditing a row that is
                // already unaudited still returns true when the row exists.
                int auditingFlag = 0;
                string  updateFieldList = "审核标志=@auditingFlag";

                //拼出UPDATE语句
                string sqlStr = SqlUtil.GetUpdatesql("货币汇率表", updateFieldList, "ID=@ID");
                paraList.Clear();
                paraList.Add("@auditingFlag", auditingFlag);
                paraList.Add("@ID", ID);
                int rs = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlStr, paraList);

                if (rs > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 删除货币汇率信息
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Delete(string ID, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            try
            {
                // Rows are deleted by ID alone; no audit-state check is made here.
                string sqlStr = SqlUtil.GetDelsql("货币汇率表", "ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", ID);
                int rs = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlStr, paraList);

                if (rs > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 判断该货币汇率是否存在
        /// </summary>
        /// <param name="currencyType"></param>
        /// <param name="dTime"></param>
        /// <param name="hasExist"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsExist(string currencyType, DateTime dTime, out bool hasExist, out string errMsg)
        {
            // The return value means the count query ran; the answer itself is in hasExist.
            bool ret = false;
            hasExist = false;
            errMsg = string.Empty;
            try
            {
                // Currency type and date are matched by equality, so a DateTime carrying a time of
                // day only matches rows stored with that same time.
                string sqlStr = SqlUtil.GetSelSql("count(*)", "货币汇率表", "货币类别=@currencyType and 日期=@dTime");
                paraList.Clear();
                paraList.Add("@currencyType", currencyType);
                paraList.Add("@dTime", dTime);
                // COUNT(*) comes back as an object and is parsed through its string form. Any
                // count above zero means the currency/date pair is already present.
                if (int.Parse(dataAccessIntf.ExecuteScalar(CommandType.Text, sqlStr, paraList).ToString()) > 0)
                {
                    hasExist = true;
                }
                else
                {
                    hasExist = false;
                }
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// 得到所有货币类别
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetMoneyType(out string dataXml, out string errMsg)
        {
            DataServer dataService = new DataServer();
            // Only the 货币类别 key column of 货币类别表 is read, through DataServer.
            return dataService.GetKeyDataXml("货币类别","货币类别表", "1", "1", out dataXml, out errMsg);
        }
        /// <summary>
        /// 是否已经审核
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="haveAuditing"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsAuditing(string ID, out bool haveAuditing, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            haveAuditing = false;
            try
            { 
                // The SQL goes into the inherited strSql field rather than a local.
                strSql = SqlUtil.GetSelSql("审核标志", "货币汇率表","ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", ID);
                object obj =dataAccessIntf.ExecuteScalar(CommandType.Text, strSql, paraList);
                // Both common forms of the flag count as audited: "True" or "true" compared
                // ignoring case, or "1". Any other text, such as "0" or "False", counts as not
                // audited.
                if (string.Compare(obj.ToString(),"true",true)==0||obj.ToString()=="1")
                {
                    haveAuditing = true;
                }
                else
                {
                    haveAuditing =false;
                }
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
    }
}
