/*
 * Reads and writes contract-management records for a service layer. Most public methods build
 * parameterized SQL with SqlUtil, refill the shared paraList, run it through dataAccessIntf, and
 * report failure as false plus a logged message in errMsg instead of throwing. Every helper clears
 * and refills that same paraList, so calls on one instance must not overlap, and each helper
 * finishes its query before the next one builds parameters. Generic form saves go through
 * BusinessDataOperator, which runs a BusinessDataManager and leaves it in dm so
 * UpdateDataAccordToXMLAndSaveHistoryData can read its Suggestion and AutoID afterwards.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Logic.Data;
using MinoLix;
using MinoLix.AutoCodeRule;
using MinoLix.BL.BudgetController;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using NLog;

#endregion

namespace ContractMgrService.ROService.DataVindicateServer
{
    internal class DataVindicateSaver : DataAccessBase
    {
        /// <summary>
        /// Used only by ExecCalclateFieldConfig to find the module entry for a function id.
        /// </summary>
        private MinoLix.DataCache.DataCacheFactory dataCache;
        /// <summary>
        /// Holds the manager from the latest BusinessDataOperator call, whether that call succeeded
        /// or failed. The constructor gives it an empty manager, so Suggestion can be read before
        /// any save has run.
        /// </summary>
        private BusinessDataManager dm;

        /// <summary>
        /// Resolves the class logger each time the property is read.
        /// </summary>
        public Logger log
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        public DataVindicateSaver()
        {
            dm = new BusinessDataManager();
            dataCache = new DataCacheFactory();
        }

        /// <summary>
        /// Sets 结清标志 to 1 on the 合同结算安排表 row whose 编号 equals code. The affected-row count is not
        /// checked, so a code that matches nothing still returns true.
        /// </summary>
        public bool ModifySettleFlag(string code, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                string strSql = SqlUtil.GetUpdatesql("合同结算安排表", "结清标志=1", "编号 =@FieldVal");
                // Clearing first drops parameters left in the shared list by an earlier call on
                // this instance.
                paraList.Clear();
                paraList.Add("@FieldVal", code);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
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
        /// Stamps 退出时间 on the VisistPageRecord row for formGUID with the current local time, passed
        /// as a string.
        /// </summary>
        public bool ModifyPageVisitData(string formGUID, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                ModifyTableData("VisistPageRecord", "退出时间", DateTime.Now.ToString(), "FormGUID", formGUID);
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
        /// Generic single-column update. Table and column names are joined into the SQL text, while
        /// the two values travel as parameters. Failures are not caught here; they reach the
        /// caller's catch.
        /// </summary>
        private void ModifyTableData(string tableName,string modifyField,string modifyFieldValue,
            string conditionKeyField,string conditionFieldValue)
        {
            string strSql = SqlUtil.GetUpdatesql(tableName,modifyField+"=@FieldValue", conditionKeyField+"=@ConditionFieldValue");
            paraList.Clear();
            paraList.Add("@FieldValue", modifyFieldValue);
            paraList.Add("@ConditionFieldValue", conditionFieldValue);
            dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        /// <summary>
        /// Sets 完成标记 to true for the contract row. As in ModifySettleFlag, zero matched rows still
        /// returns true.
        /// </summary>
        public bool ModifyContractWanCheng(string keyVal, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                string strSql = SqlUtil.GetUpdatesql("合同表", "完成标记=@FieldValue", "合同编号=@ConditionFieldValue");
                paraList.Clear();
                paraList.Add("@FieldValue", true);
                paraList.Add("@ConditionFieldValue", keyVal);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        //执行计算
        public bool ExecCalclateFieldConfig(int funId, string keyVal, string userID, out string errMsg)
        {
            // Looks up the module's data view and key field, loads the source row by key, loads
            // the calculation configs for that function, and hands both sets to
            // RelationModuleCalculateField.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                string tableName = string.Empty;                

                #region 获取数据源及数据
                //获取数据源
                SysModuleList emSysMenu = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                // If FindFirst yields no entry, reading DataViewName throws, and the catch returns
                // false.
                tableName = emSysMenu.DataViewName;
                //数据源数据
                string strSql = SqlUtil.GetSelSql("*", tableName, emSysMenu.KeyFieldName + "=@keyVal");
                // This local list hides the shared paraList field, so this method leaves the
                // shared parameters untouched.
                EMParameterList paraList = new EMParameterList();
                paraList.Add("@keyVal", keyVal);
                DataSet sourceData = dataAccessIntf.GetDBDataSet(strSql, paraList);
                #endregion

                #region 获取关联待计算模块及数据
                //获取待计算数据
                string strSql2 = SqlUtil.GetSelSql("*", "EMRelationModuleCalculateFieldConfig", "EMGNID=@EMGNID and TriggerType<>@TriggerType");
                // Keeps only config rows whose TriggerType is not 0.
                EMParameterList paraList2 = new EMParameterList();
                paraList2.Add("@EMGNID", funId);
                paraList2.Add("@TriggerType", 0);
                // The config query goes through DataSetPrimitives rather than dataAccessIntf.
                DataSet otherData = ContractMgrService.Logic.DataSetPrimitives.SelectDataSet(strSql2, paraList2);
                #endregion

                RelationModuleCalculateField rmc = new RelationModuleCalculateField();
                rmc.EMGnid = funId;
                rmc.ExecCalculateField(otherData, sourceData, userID);
                // outErrMsg only picks the message text. result stays true either way, so callers
                // must read errMsg to tell the not-approved case from success.
                if (string.IsNullOrEmpty(rmc.outErrMsg))
                {
                    errMsg = "操作成功！";
                }
                else
                {
                    errMsg = "此数据没有通过审批或审核！";
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // errMsg gets the raw exception text. The handler call is kept only for logging,
                // and its return value is discarded.
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
            }           
            return result;
        }

        /// <summary>
        /// 修改合同金额为执行金额之和
        /// </summary>
        /// <param name="contractID">合同执行金额主键</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddExcMoneyToContractMoney(string contractID, out string errMsg)
        {
            // Recomputes the contract amount as the sum of its approved execution amounts. Both
            // the local-currency total and its value divided by the contract's exchange rate are
            // written to 合同表. The extension stored procedure then runs when the contract number
            // can be found.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Rows that are neither audited nor approved come back marked Deleted instead of
                // removed.
                DataSet dt = GetSumCurrentMoney(contractID);
                double sumMoney = 0;
                for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                {
                    // Reading a field of a Deleted DataRow throws, so these rows must be skipped
                    // before summing.
                    if (dt.Tables[0].Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    sumMoney = sumMoney + Util.ToDouble(dt.Tables[0].Rows[i]["执行金额本币"]);
                }
                // Example: approved rows of 300 and 400 give sumMoney 700. With 货币汇率 7, 合同金额
                // becomes 100 and 合同金额本币 700.
                double currencyRate = GetCurrencyRate(contractID);
                string sqlHT = SqlUtil.GetUpdatesql("合同表",
                    "合同金额=@dMoney,合同金额本币=@strHTMoneyBenBi", "合同编号=(select 合同编号 from 合同执行金额表 where 编号=@strContractCode)");
                paraList.Clear();
                paraList.Add("@strContractCode", contractID);
                paraList.Add("@dMoney", sumMoney / currencyRate);
                paraList.Add("@strHTMoneyBenBi", sumMoney);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sqlHT, paraList);

                // Looks the contract number up again to feed EMSetContractExtendInfo. When none is
                // found, the procedure call is skipped and the method still returns true.
                string abtractContractId = GetContractID(contractID, "合同执行金额表");
                if (!string.IsNullOrEmpty(abtractContractId))
                {
                    paraList.Clear();
                    paraList.Add("@ContractID", abtractContractId);
                    dataAccessIntf.ExecuteNonQuery(CommandType.StoredProcedure, "EMSetContractExtendInfo", paraList);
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

        private string GetContractID(string code, string strTabName)
        {
            // Returns the first column of the first matching row as a string, or an empty string
            // when no row matches.
            string sqlText = SqlUtil.GetSelSql("合同编号", strTabName, "编号=@strContractCode");
            paraList.Clear();
            paraList.Add("@strContractCode", code);
            DataSet ds = dataAccessIntf.GetDBDataSet(sqlText, paraList);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取此执行金额的总金额
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private DataSet GetSumCurrentMoney(string code)
        {
            // The subquery only yields a contract number when the given row's 合同执行方式 is 开口合同.
            // Otherwise it yields NULL, which under standard NULL comparison matches no rows, and
            // the sum is 0.
            string abstractStr = SqlUtil.GetSelSql("*", "合同执行金额表", "合同编号=(select 合同编号 from 合同执行金额表 where 编号=@strHTCode and 合同执行方式=@strZXFS)");
            paraList.Clear();
            paraList.Add("@strHTCode", code);
            paraList.Add("@strZXFS", "开口合同");
            DataSet dtJ = dataAccessIntf.GetDBDataSet(abstractStr, paraList);
            for (int i = 0; i < dtJ.Tables[0].Rows.Count; i++)
            {
                // A row is kept if 审核标志 parses as true or its approval record for function 325
                // says 同意. bool.Parse throws on an empty or non-boolean value, which ends the
                // whole recalculation in the caller's catch.
                if (!bool.Parse(dtJ.Tables[0].Rows[i]["审核标志"].ToString()) && !GetIsWorkFlowEnd(325, dtJ.Tables[0].Rows[i]["编号"].ToString()))
                {
                    // Delete on a row loaded from the database only flags it Deleted and leaves it
                    // in the collection. The loop index therefore stays valid while rows are
                    // flagged.
                    dtJ.Tables[0].Rows[i].Delete();
                }
            }
            return dtJ;
        }

        private double GetCurrencyRate(string code)
        {
            // Defaults to 1 when no table comes back.
            double currencyRate = 1;
            string sqlRate = SqlUtil.GetSelSql("货币汇率", "合同表", "合同编号=(select 合同编号 from 合同执行金额表 where 编号=@strHTCode)");
            paraList.Clear();
            paraList.Add("@strHTCode", code);
            DataSet dsRate = dataAccessIntf.GetDBDataSet(sqlRate, paraList);
            // Only the table count is checked. An empty result still has a table, so Rows[0] then
            // throws and the caller reports the error.
            if (dsRate.Tables.Count > 0)
            {
                currencyRate = Util.ToDouble(dsRate.Tables[0].Rows[0]["货币汇率"]);
            }
            return currencyRate;
        }

        /// <summary>
        /// 获取工作循环是否结束
        /// </summary>
        /// <param name="funCode">功能编号</param>
        /// <param name="srcCode">来源流水号</param>
        /// <returns></returns>
        private bool GetIsWorkFlowEnd(int funCode, string srcCode)
        {
            // Decides from the first returned approval row only. The workflow counts as ended
            // solely when that row's 审批结果 is 同意, and no row means not ended.
            bool isWorkFlowEnd = false;
            var sqlRate = SqlUtil.GetSelSql("*", "审批记录表", "来源编号=@KeyFieldVal and 功能编号=@funId");
            paraList.Clear();
            paraList.Add("@KeyFieldVal", srcCode);
            paraList.Add("@funId", funCode);
            var dsRate = dataAccessIntf.GetDBDataSet(sqlRate, paraList);
            if (dsRate.Tables[0].Rows.Count > 0 && dsRate.Tables[0].Rows[0]["审批结果"].ToString() == "同意")
            {
                isWorkFlowEnd = true;
            }
            return isWorkFlowEnd;
        }

        public virtual bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userId,
            int EMGNID, object KeyFieldValue,string StrMainTableXML, string StrDetailTableXML,
            EMDependDataBaseOperType AOperType, out string OutKeyFieldValue, out string ErrorInfo)
        {
            // Runs the save through BusinessDataOperator, then turns any Suggestion left on dm
            // into ErrorInfo and a false result. For adds and modifies it returns the manager's
            // AutoID.
            bool result = false;
            ErrorInfo = "";
            OutKeyFieldValue = "";
            try
            {
                BusinessDataOperator(EMGNID, StrMainTableXML, StrDetailTableXML, AOperType,
                    userId, KeyFieldValue, language, true, "Save");
                result = true;
            }
            catch (EMBusinessRuleException ex)
            {
                // Reached when the original exception was a business-rule exception with no
                // Suggestion set, because BusinessDataOperator rethrows it unchanged. The message
                // becomes the Suggestion and is reported by the check below.
                dm.Suggestion = ex.Message;
            }
            catch (Exception ex)
            {
                // When BusinessDataOperator replaced the error with its Suggestion, it has already
                // logged it, so logging here is skipped.
                if (string.IsNullOrEmpty(dm.Suggestion))
                {
                    log.Error(ex);
                    ErrorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                }
            }

            // A Suggestion overrides any other error text and forces false, even when DoWork
            // returned normally.
            if (!string.IsNullOrEmpty(dm.Suggestion))
            {
                ErrorInfo = dm.Suggestion + "\r\n";
                result = false;
            }

            // AutoID is read from whichever manager ran last, including a failed one. Deletes
            // leave OutKeyFieldValue empty.
            if (AOperType!=EMDependDataBaseOperType.otDel)
            {
                OutKeyFieldValue = dm.AutoID;
            }
            return result;
        }

        public void BusinessDataOperator(int EMGNID, string StrMainTableXML, string StrDetailTableXML,
            EMDependDataBaseOperType AOperType, string userId, object KeyFieldValue, string language,
            bool bChecked,string OpeatorMode)
        {
            // The main and detail XML fill the module data first, then the manager is configured
            // and DoWork runs. bm is stored in dm on both paths so callers can read Suggestion and
            // AutoID.
            BusinessDataManager bm = new BusinessDataManager();
            bm.SaveMode = OpeatorMode;
            try
            {
                BusinessData sbdt = new BusinessData(EMGNID);
                sbdt.FillMainDataSet(StrMainTableXML, sbdt.MainTableSysModuleList.DataTableName, dataAccessIntf);
                sbdt.FillDetailDataSets(StrDetailTableXML, dataAccessIntf);

                bm.ModuleDataSet = sbdt;
                bm.UserID = userId;
                bm.GNID = EMGNID;
                if (AOperType == EMDependDataBaseOperType.otAdd)
                {
                    // For an add, any key the caller passed is dropped, and DoWork gets an empty
                    // key.
                    bm.KeyFieldValue = "";
                }
                else
                {
                    bm.KeyFieldValue = KeyFieldValue;
                }
                bm.DataOperateMode = AOperType;
                bm.Language = language;

                // The manager gets its own client from DataAccessCreator, while the data sets
                // above were filled through the inherited dataAccessIntf.
                bm.DataBaseClient = DataAccessCreator.Create();
                bm.MainDataXml = StrMainTableXML;
                // The same detail string given to FillDetailDataSets is also handed over as
                // DetailDataJson.
                bm.DetailDataJson = StrDetailTableXML;
                bm.DoWork(bChecked, AOperType);
                dm = bm;
            }
            catch (Exception e)
            {
                dm = bm;
                log.Error(e);
                if (string.IsNullOrEmpty(dm.Suggestion))
                {
                    throw e;

                }
                // When the manager left a Suggestion, it replaces the original exception, so
                // callers receive that text as the message.
                throw new Exception(dm.Suggestion);
            }
        }

        private OperState GetOperationLocation(EMDependDataBaseOperType operationMode)
        {
            // Maps the add, modify and delete operation types to OperState. Any other value gives
            // OperState.None.
            if (operationMode == EMDependDataBaseOperType.otAdd)
            {
                return OperState.Add;
            }
            else if (operationMode == EMDependDataBaseOperType.otModify)
            {
                return OperState.Modify;
            }
            else if (operationMode == EMDependDataBaseOperType.otDel)
            {
                return OperState.Delete;
            }
            return OperState.None;
        }

        /// <summary>
        /// 调整前重算汇兑损益
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg)
        {
            // Loads the business data for the key and runs its extension stored procedures on one
            // connection and transaction, so they commit or roll back together.
            bool ret = false;
            errMsg = "";
            SqlConnection conn = (SqlConnection)dataAccessIntf.GetDbConn();
            // Opening the connection and starting the transaction happen before the try. A failure
            // there reaches the caller as an exception instead of through errMsg.
            conn.Open();
            SqlTransaction tx = conn.BeginTransaction();
            try
            {
                BusinessData data = new BusinessData(funId);
                data.Load(keyFieldVal, true);
                data.ExecuteExtensionInfoStoredProcedures(conn, tx);
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                tx.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            finally
            {
                // Commit waits until finally and runs only after success. The catch has already
                // rolled back on failure, so each path ends the transaction once before disposal.
                if (ret)
                {
                    tx.Commit();
                }
                tx.Dispose();
                conn.Close();
            }
            return ret;
        }

        /// <summary>
        /// 保存默认值
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="formName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveDefaultValue(int funId, string userID,string formName, string dataXml, out string errMsg)
        {
            // Replaces a user's defaults for a function by deleting the old row and inserting a
            // new one. The delete's result is overwritten by the insert's, so a first save with no
            // earlier row still returns true. errMsg keeps any message the delete wrote.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                result = DelDefaultValue(funId, userID, out errMsg);
                string strSql = SqlUtil.GetInsertsql("EMFormMoRenZhi", "GNID,USERID,FormName,MoRenZhi",
                    "@funId,@userID,@formName,@dataXml");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@userID", userID);
                paraList.Add("@formName", formName);
                paraList.Add("@dataXml", dataXml);
                int EMSettlementbackID = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
               
                // A positive affected-row count means the insert went through.
                if (EMSettlementbackID > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool UpdateDefaultValue(int funId, string userID,string formName, string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Returns true only when at least one row matched GNID and USERID. A user with no
                // saved defaults gets false, and SaveDefaultValue is the path that creates the
                // row.
                string strSql = SqlUtil.GetUpdatesql("EMFormMoRenZhi",
                  "FormName=@FormName , MoRenZhi=@MoRenZhi",
                  "GNID=@GNID and USERID=@USERID");
                paraList.Clear();
                paraList.Add("@GNID", funId);
                  paraList.Add("@userID", userID);
                                    paraList.Add("@formName", formName);
                  paraList.Add("@MoRenZhi", dataXml);
                int EMSettlementbackID = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                if (EMSettlementbackID > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool UpdateContractReturnDate(string contractId,string returndate, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Marks the contract's seal-usage rows archived, then sets 正式归档日期 on the contract
                // only if at least one such row changed. The two updates are separate statements
                // without a shared transaction.
                string sql = SqlUtil.GetUpdatesql("公章使用记录表", "是否归档=1", "合同编号=@contractId");
                paraList.Clear();
                paraList.Add("@contractId", contractId);
                int i= dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (i>0)
                {
                    string strSql = SqlUtil.GetUpdatesql("合同表",
                      "正式归档日期=@returndate",
                      "合同编号=@contractId");
                    paraList.Clear();
                    paraList.Add("@returndate", returndate);
                    paraList.Add("@contractId", contractId);
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    result = true;
                }
                else
                {
                    // No seal-usage row for the contract leaves the contract date untouched and
                    // returns false with this message.
                    errMsg = "公章使用记录表修改不成功!";
                }
               
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool UpdateYongYinDate(string keyVal,string returndate, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
               // Sets 用印日期 to the given date and 要求归档时间 to ten days from now. For example, a call
               // on the 1st gives the 11th.
               string sql = SqlUtil.GetUpdatesql("印章使用申请表", "用印日期=@yydate,要求归档时间=@GDDate", "编号=@contractId");
                paraList.Clear();
                paraList.Add("@contractId", keyVal);
                paraList.Add("@yydate", returndate);
                paraList.Add("@GDDate", DateTime.Now.AddDays(10));
                int i = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (i > 0)
                {
                    string selSql = SqlUtil.GetSelSql("盖章确审编号", "印章使用申请表", "编号=@contractId");
                    paraList.Clear();
                    paraList.Add("@contractId",keyVal);
                    DataSet  ds= dataAccessIntf.GetDBDataSet(selSql, paraList);
                    // When the application names a 盖章确审编号, that text row is flagged 是否用印=1. When
                    // it does not, this step is skipped and the method still returns true.
                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        string updSql = SqlUtil.GetUpdatesql("盖审核章确审文本表","是否用印=1","盖审核章确审文本编号=@Keycode");
                        paraList.Clear();
                        paraList.Add("@Keycode", ds.Tables[0].Rows[0]["盖章确审编号"].ToString());
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, updSql, paraList);
                    }
                  
                    result = true;
                }
                else
                {
                    errMsg = "修改失败!";
                }

            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
 
        /// <summary>
        /// Returns the display and suzerain relation configs for one main function as two XML
        /// strings, each ordered by EMSort. If the second query fails, dispRelationData may already
        /// be filled while the result is false.
        /// </summary>
        public bool GetRelationDetailTabConfigData(int funId,string langage, out string suzerainRelationData,out string dispRelationData, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dispRelationData = string.Empty;
            suzerainRelationData = string.Empty;
            try
            {
                
                //获取配置关系
                string strSql = SqlUtil.GetSelSql("*", "EMDispRelationConfigView", "MainGNID=@MainGNID", "EMSort");
                paraList.Clear();
                paraList.Add("@MainGNID", funId);
                DataSet dsView = dataAccessIntf.GetDBDataSet(strSql, paraList);
                dispRelationData = DSXmlConvertor.GetXmlFromDS(dsView);


                strSql = SqlUtil.GetSelSql("*", "EMSuzerainRelationConfigView", "SuzerainGNID=@SuzerainGNID", "EMSort");
                paraList.Clear();
                paraList.Add("@SuzerainGNID", funId);
                DataSet dsView2 = dataAccessIntf.GetDBDataSet(strSql, paraList);               
                suzerainRelationData = DSXmlConvertor.GetXmlFromDS(dsView2);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the display relation config rows for one main and one related function as XML.
        /// </summary>
        public bool GetDispRelationConfigData(int MainFunId,int RelationFunId,out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                //获取配置关系
                string strSql = SqlUtil.GetSelSql("*", "EMDispRelationConfigView",
                    "MainGNID=@MainGNID and RelationGNID=@RelationGNID");
                paraList.Clear();
                paraList.Add("@MainGNID", MainFunId);
                paraList.Add("@RelationGNID", RelationFunId);
                DataSet dsView = dataAccessIntf.GetDBDataSet(strSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsView);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the suzerain relation config rows for one suzerain and one dependency function
        /// as XML.
        /// </summary>
        public bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
                //获取配置关系
                string strSql = SqlUtil.GetSelSql("*", "EMSuzerainRelationConfigView",
                    "SuzerainGNID=@SuzerainGNID and DependencyGNID=@DependencyGNID");
                paraList.Clear();
                paraList.Add("@SuzerainGNID", MainFunId);
                paraList.Add("@DependencyGNID", relationFunId);
                DataSet dsView = dataAccessIntf.GetDBDataSet(strSql, paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsView);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        public bool SavePdf(string draftcode, string userCode, object FieldValue,out string errMsg)
        {
            // Takes a PDF held in EMTempImage under the GUID in FieldValue and stores it as a new
            // 确审文本表 row with a fresh code, linked to the draft. On success it sends a reminder to
            // the draft's handler.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                paraList.Clear();
                // A null FieldValue throws here, and the catch returns false.
                paraList.Add("@GUID", FieldValue.ToString());
                DataSet pdfInfo = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMTempImage", "GUID=@GUID"), paraList);
               string strSql = SqlUtil.GetInsertsql("确审文本表", "编号,合同草案编号,确审PDF合同文本,责任人,登录日期,录入人编号,修改日期,文件名称",
                    "@code,@draftcode,@PDF,@zrr,@date,@zrr,@date,@fileName");
               AutoCodeBuilder ac = new AutoCodeBuilder();
                ac.DataBaseInf = dataAccessIntf;
                string strCode = "";
                // The new 编号 is generated before the insert and supplied as the @code parameter.
                ac.CreateNewCode("确审文本表", "编号", out strCode);
                paraList.Clear();
                paraList.Add("@draftcode", draftcode);
                DataSet dsDraft = dataAccessIntf.GetDBDataSet("select * from 合同草案表 where 合同草案编号=@draftcode", paraList);
                // An unknown draft code leaves no row, so Rows[0] throws and the method returns
                // false.
                DataRow drDraft = dsDraft.Tables[0].Rows[0];
               paraList.Clear();
               paraList.Add("@code", strCode);
               paraList.Add("@draftcode", draftcode);
               // The first temp-image row supplies the PDF bytes, and any further rows for the
               // GUID are not used.
               paraList.Add("@PDF", pdfInfo.Tables[0].Rows[0]["ImageField"]);
               paraList.Add("@zrr", userCode);
               paraList.Add("@date",DateTime.Now);
                // Example: draft code D1 with 合同名称 X gives the file name D1X.pdf.
                paraList.Add("@fileName", draftcode + drDraft["合同名称"].ToString() + ".pdf");
               int EMSettlementbackID = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
               if (EMSettlementbackID > 0)
               {
                   ContractMgrService.ROService.RemindServer.BaseRemind re = new ContractMgrService.ROService.RemindServer.BaseRemind();
                   // The reminder goes only to the draft's 经手人编号, with the current user as sender.
                   re.AddRemind(drDraft["合同名称"].ToString() + "生成PDF", draftcode, 303, new string[] { drDraft["经手人编号"].ToString() }, userCode, "", "已生成确审文本", true, null, null, null, null);
                   SqlUtil.GetDelsql("EMTempImage", "GUID='" + FieldValue.ToString() + "'");
                    result = true;
               }
               else
               {
                   result = false;
               }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// Deletes the user's defaults row for the function. It returns false both on error and
        /// when there was no row to delete, so a false result does not by itself mean a failure.
        /// </summary>
        public bool DelDefaultValue(int funId, string userID, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                string strSql = SqlUtil.GetDelsql("EMFormMoRenZhi", "GNID=@GNID and USERID=@USERID");
               
                paraList.Clear();
                paraList.Add("@GNID", funId);
                paraList.Add("@userID", userID);
                int EMSettlementbackID = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                if (EMSettlementbackID > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
    }
}
