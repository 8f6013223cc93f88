/*
 * Serves the batch settlement-plan screen for one contract. The read methods query the contract
 * view, the settlement-plan table and combo or key tables, and return results as XML strings,
 * except GetSumBalancePlan, which returns a bare total. AddBatchBalanceDetail parses two XML
 * fragments and hands them to AddBatchBalanceDetailDAO, which inserts the plan rows and refreshes
 * the contract's extended data in one transaction. The query methods share the inherited paraList
 * and dataAccessIntf, so each query clears paraList before binding its own values. Methods with
 * their own try block report failure as false plus a logged message in errMsg rather than
 * throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.AutoCodeRule;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.BatchBalanceServer
{
    internal class BatchBalance : DataAccessBase
    {
        public BatchBalance()
        {
        }

        /// <summary>
        /// 得到合同相关的信息
        /// </summary>
        /// <param name="contractID">合同编号</param>
        /// <param name="sumMoneyXml">合同结算安排表此合同总额</param>
        /// <param name="dataXml">合同相关xml(大部分信息)</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>是否成功</returns>
        public bool GetContractInfo(string contractID, out string sumMoneyXml, out string dataXml, out string errMsg)
        {
            bool result = false;
            sumMoneyXml = string.Empty;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string infoSql = SqlUtil.GetSelSql("合同编号,合同名称,货币类别,合同金额,货币汇率,合同金额本币,收付方向,结算方式", "合同视图", "合同编号=@contractID");
                // paraList belongs to the instance and is reused by every query here, so it is
                // cleared before the contract id is bound.
                paraList.Clear();
                paraList.Add("@contractID", contractID);
                DataSet infoDs = dataAccessIntf.GetDBDataSet(infoSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(infoDs);

                // The sum query runs with the same paraList, which still holds only @contractID
                // from the info query. Adding any parameter between the two queries would send it
                // to both.
                string sumSql = SqlUtil.GetSelSql("sum(金额) as '金额'", "合同结算安排表", "合同编号=@contractID");
                DataSet sumDs = dataAccessIntf.GetDBDataSet(sumSql, paraList);
                sumMoneyXml = DSXmlConvertor.GetXmlFromDS(sumDs);
                result = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs the same contract query as the four-argument overload, without the settlement-plan
        /// sum.
        /// </summary>
        public bool GetContractInfo(string contractId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string infoSql = SqlUtil.GetSelSql("合同编号,合同名称,货币类别,合同金额,货币汇率,合同金额本币,收付方向,结算方式", "合同视图", "合同编号=@contractID");
                paraList.Clear();
                paraList.Add("@contractID", contractId);
                DataSet infoDs = dataAccessIntf.GetDBDataSet(infoSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(infoDs);
                result = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the plan total as plain text in dataXml, not as XML.
        /// </summary>
        public bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string sumSql = SqlUtil.GetSelSql("sum(金额) as '金额'", "合同结算安排表", "合同编号=@contractID");
                paraList.Clear();
                paraList.Add("@contractID", contractId);
                DataSet sumDs = dataAccessIntf.GetDBDataSet(sumSql, paraList);
                // SUM over no matching rows still yields one row holding NULL, so Rows[0] exists
                // and DBNull.ToString() leaves dataXml as an empty string. Otherwise dataXml holds
                // the total's own ToString text.
                dataXml = sumDs.Tables[0].Rows[0]["金额"].ToString();
                result = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// language selects which column of EMComboItemView is returned, aliased as 收付方向. funId and
        /// the fixed field name are bound as parameters.
        /// </summary>
        public bool GetBlanceDir(int funId, string language, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // language is concatenated into the select list, so it cannot be a parameter. A
                // non-empty value must be word characters only: "Chinese" passes, while "a,b" or
                // "x--" throws here and comes back through errMsg.
                if (!string.IsNullOrEmpty(language) && !Regex.IsMatch(language, @"^\w+$"))
                {
                    throw new ArgumentException("Invalid language field name");
                }
                string dirSql = SqlUtil.GetSelSql(language + " as 收付方向,EMComboItemsText", "EMComboItemView", "EMGNID=@funId and EMFieldName=@EMFieldName");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@EMFieldName", "收付方向");
                DataSet dirDs = dataAccessIntf.GetDBDataSet(dirSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dirDs);
                result = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Delegates to a new DataServer. Its return value and both out strings pass through
        /// unchanged, with no local exception handling.
        /// </summary>
        public bool GetBalanceType(out string dataXml, out string errMsg)
        {
            bool result = false;
            DataServer dataServer = new DataServer();
            result = dataServer.GetKeyDataXml("结算方式", "结算方式表", "1", "1", out dataXml, out errMsg);
            return result;
        }

        /// <summary>
        /// Same pass-through as GetBalanceType, reading the 结算性质 table.
        /// </summary>
        public bool GetBalanceCharacter(out string dataXml, out string errMsg)
        {
            bool result = false;
            DataServer dataServer = new DataServer();
            result = dataServer.GetKeyDataXml("结算性质", "结算性质表", "1", "1", out dataXml, out errMsg);
            return result;
        }

        /// <summary>
        ///   批量添加合同结算安排表
        /// </summary>
        /// <param name="errMsg">异常信息</param>
        /// <returns>是否添加成功</returns>
        public bool AddBatchBalanceDetail(string detailBalanceXml, string contractInfoXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // The incoming strings are row fragments without a root element, so each is
                // wrapped in NewDataSet before parsing. Unparsable XML throws here and is reported
                // through errMsg.
                DataSet detailInfoDs = DSXmlConvertor.GetDSFromXml("<NewDataSet>" + detailBalanceXml + "</NewDataSet>");
                DataSet contractInfoDs = DSXmlConvertor.GetDSFromXml("<NewDataSet>" + contractInfoXml + "</NewDataSet>");

                // Argument order matters here. The detail rows land in the DAO's contractInfo
                // parameter and are looped over once per settlement line. The contract fragment
                // fills detailInfo and supplies the shared contract-level fields from its first
                // row. A false return with an empty errMsg comes from the DAO, not from this
                // catch.
                bool added = AddBatchBalanceDetailDAO(detailInfoDs, contractInfoDs);
                if (added)
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }

        /// <summary>
        /// Inserts one settlement-plan row per amount row, then runs EMSetContractExtendInfo once
        /// for the contract, all in one transaction. Any exception once the connection is open rolls
        /// it back and is reported only as false; a connection that does not open throws to the caller.
        /// </summary>
        private bool AddBatchBalanceDetailDAO(DataSet contractInfo, DataSet detailInfo)
        {
            bool result = false;
            AutoCodeBuilder codeBuilder = new AutoCodeBuilder();
            DbConnection conn = dataAccessIntf.GetTransDbConn();//事务
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                codeBuilder.DataBaseInf = dataAccessIntf;
                // If either set has no rows, nothing is inserted and the procedure is not called.
                // The empty transaction still commits, and the method returns false.
                if (!DataSetUtil.IsEmptyRows(detailInfo) && !DataSetUtil.IsEmptyRows(contractInfo))
                {
                    string code;
                    // Contract-level values come from the first row only; any extra rows in that
                    // set are ignored.
                    string contractID = detailInfo.Tables[0].Rows[0]["contractID"].ToString();
                    string principalID = detailInfo.Tables[0].Rows[0]["principalID"].ToString();
                    // One registration time is shared by every inserted row, whereas 修改日期 takes
                    // DateTime.Now separately for each row.
                    DateTime registerDate = DateTime.Now;
                    string operatorID = detailInfo.Tables[0].Rows[0]["operatorID"].ToString();
                    string moneyStyle = detailInfo.Tables[0].Rows[0]["moneyStyle"].ToString();
                    double moneyHuiLv = double.Parse(detailInfo.Tables[0].Rows[0]["moneyHuiLv"].ToString());

                    foreach (DataRow row in contractInfo.Tables[0].Rows)
                    {
                        // The code builder receives the open connection and transaction, so its
                        // work runs inside this batch's transaction.
                        codeBuilder.CreateNewCode(conn, trans, "合同结算安排表", "编号", out code);
                        double contractSum = double.Parse(row["money"].ToString());
                        string balanceWay = row["balanceWay"].ToString();
                        string balanceKinds = row["balanceKinds"].ToString();
                        string deliveryDerection = row["deliveryDerection"].ToString();
                        string balanceDate = row["balanceDate"].ToString();
                        // DateTime.Parse and double.Parse throw on bad text. A row that fails
                        // stops the loop, and the rows inserted before it are rolled back.
                        DateTime currentBalanceDate = DateTime.Parse(balanceDate);
                        double rate = double.Parse(row["rate"].ToString());

                        // Parameters bind by name: 金额本币 receives the row's rate value, and 货币汇率
                        // receives the contract-level moneyHuiLv.
                        string insertSql = SqlUtil.GetInsertsql("合同结算安排表",
                            "编号,合同编号,货币类别,货币汇率,金额,金额本币,结算方式,结算性质,收付方向,结算日期,责任人,登记日期,录入人编号,结清标志,修改日期",
                            "@code,@contractId, @moneyType, @exchangeRate, @money, @rate, @balanceWay, @balanceKinds, @deliveryDerection, @balanceDate,@principalID, @registerDate,@operatorID,@balanceFlag,@UpdateTime");

                        paraList.Clear();
                        paraList.Add("@code", code);
                        paraList.Add("@contractID", contractID);
                        paraList.Add("@moneyType", moneyStyle);
                        paraList.Add("@exchangeRate", moneyHuiLv);
                        paraList.Add("@money", contractSum);
                        paraList.Add("@rate", rate);
                        paraList.Add("@balanceWay", balanceWay);
                        paraList.Add("@balanceKinds", balanceKinds);
                        paraList.Add("@deliveryDerection", deliveryDerection);
                        paraList.Add("@balanceDate", currentBalanceDate);
                        paraList.Add("@principalID", principalID);
                        paraList.Add("@registerDate", registerDate);
                        paraList.Add("@operatorID", operatorID);
                        // New plan rows start with 结清标志 set to 0.
                        paraList.Add("@balanceFlag", 0);
                        paraList.Add("@UpdateTime", DateTime.Now);
                        cmd = dataAccessIntf.GetDbCommand(conn, insertSql, paraList);
                        // Each command is enlisted in trans so that the commit or rollback below
                        // covers it.
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                    }
                    // 调用存储过程更新合同扩展属性
                    paraList.Clear();
                    paraList.Add("@ContractID", contractID);
                    // The procedure runs once, after all inserts and inside the same transaction,
                    // so it sees the new plan rows. If it fails, the inserts are rolled back too.
                    cmd = dataAccessIntf.GetDbCommand(conn, "EMSetContractExtendInfo", paraList);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                trans.Commit();
            }
            catch (Exception)
            {
                trans.Rollback();
                result = false;
            }
            finally
            {
                // Runs after commit and after rollback alike, so the connection from
                // GetTransDbConn is closed on every path once it has been opened.
                conn.Close();
            }
            return result;
        }
    }
}
