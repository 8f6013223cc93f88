/*
 * Checks contract settlement plans (合同结算安排表) and settlement details (合同结算细节表) against their
 * contract row in 合同表, both before and after they are saved. Each public method loads rows through
 * GetDataSet, sums the 金额 column and compares the total with 合同金额 or with one plan's amount. A
 * mismatch becomes a warning in message rather than a false result. Before-checks append "|" plus
 * CheckedResult's 0 or 1, while after-checks embed a fixed |0 or |1 flag. Every query reuses the
 * inherited ParamList, which each helper clears before adding its single @value parameter, so the
 * queries run one after another.
 */
using System;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;


namespace ContractMgrService.ROService.DataVindicateServer.ContractBalanceValidateServer
{
    /// <summary>
    /// 合同结算验证,验证不通过,返回验证结果
    /// </summary>
    class ContractBalanceValidator : DAOBase
    {
        #region 验证外键的方法
        /// <summary>
        /// 合同结算插入之前,验证合同外键,结算外键,金额
        /// </summary>
        /// <param name="contractId">合同外键</param>
        /// <param name="balanceDetailId">结算细节外键</param>
        /// <param name="currentBalanceMoney">当前结算金额</param>
        /// <param name="message">验证结果返回的消息</param>
        /// <returns></returns>
        public bool BeforeBalancePlan(string contractId,string balanceDetailId, decimal currentBalanceMoney, string balanceDirect,
                                     string language, out string message, out string errMsg)
        {
            // The return value says whether the check ran without an exception, not whether it
            // passed; a warning shows up as a non-empty message while bol is still true.
            bool bol = false;
            errMsg = string.Empty;
            message = string.Empty;
            try
            {
                DataSet ds = GetDataSet("合同结算安排表", "合同编号", contractId);
                DataSet dsContract = GetDataSet("合同表", "合同编号", contractId);
                // The contract is looked up again inside the loaded set by its 合同编号, and a null
                // array is treated as the contract no longer existing.
                DataRow[] contractDrAry = DataSetUtil.QueryRows(dsContract, "合同编号='" + contractId + "'");
                if (contractDrAry == null)
                {
                    message = "当前合同已经不存在";
                    // Every warning from this method carries the suffix from CheckedResult(309),
                    // so it ends in |0 when that config row has CompelChecked false and in |1
                    // otherwise.
                    message = GetLanguage(language, message) + "|" + CheckedResult(309); //返回当前的消息是否通过
                }
                else
                {
                    // A direction mismatch is reported first, and the amount check is then
                    // skipped.
                    if (contractDrAry[0]["收付方向"].ToString() != balanceDirect)
                    {
                        message = "合同结算安排的收付方向和合同的收付方向不一致,是否保存?";
                        message = GetLanguage(language, message) + "|" + CheckedResult(309);
                    }
                    else
                    {
                        decimal planMoney = 0;//计划的金额累计
                        decimal editPlanMoney = 0;  //修改之前的计划金额
                        //以表中编号是否相等
                        foreach (DataRow planDr in ds.Tables[0].Rows)
                        {
                            // When the plan being edited is already stored, its old amount is
                            // found by 编号, so it can be replaced by the new amount instead of
                            // being counted twice.
                            if (planDr["编号"].ToString() == balanceDetailId)
                            {
                                editPlanMoney = decimal.Parse(planDr["金额"].ToString());
                            }
                            planMoney += decimal.Parse(planDr["金额"].ToString());
                        }
                        // The projected total is all stored plans, minus the edited plan's old
                        // amount, plus the new amount. Example: plans of 100 and 200, the 200 row
                        // edited to 450, contract 500: 300 - 200 + 450 = 550 > 500, so the warning
                        // is set. Editing it to 250 gives 350, and message stays empty. For a new
                        // plan no row matches, editPlanMoney stays 0 and the new amount is simply
                        // added.
                        if ((planMoney - editPlanMoney + currentBalanceMoney) > (decimal.Parse(contractDrAry[0]["合同金额"].ToString()) - 0))
                        {
                            message = "此合同的结算安排金额总和已经大于合同金额,您确定保存吗?";
                            message = GetLanguage(language, message) + "|" + CheckedResult(309);
                        }
                    }
                }
                // Reached on every path that did not throw, including the missing-contract and
                // warning paths.
                bol = true;
            }
            catch (Exception ex)
            {
                // On an exception the logged error text goes to errMsg with the same 309 suffix,
                // message is cleared and false is returned.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex) + "|" + CheckedResult(309);
                bol = false;
                message = string.Empty;
            }
            return bol;
        }

        /// <summary>
        /// 插入合同结算安排成功之后,检测合同的结算安排总和是否应该大于,等于,小于合同金额
        /// </summary>
        /// <param name="contractId">合同外键</param>
        /// <param name="balanceDetailId">结算细节外键</param>
        /// <param name="language">当前系统语言</param>
        /// <param name="message">验证结果返回的消息</param>
        /// <returns></returns>
        public bool AfterBalancePlan(string contractId, string balanceDetailId,
                                    string language, out string message, out string errMsg)
        {
            bool bol = false;
            errMsg = string.Empty;
            message = string.Empty;
            try
            {
                // Unlike the before-check, this selects SUM(金额) for the contract's plans, so
                // planDs holds aggregate rows rather than plan rows; the loop below adds up
                // whatever rows come back.
                DataSet planDs = GetDataSetCountData("合同结算安排表", "合同编号", contractId);
                DataSet contractDs = GetDataSet("合同表", "合同编号", contractId);
                DataRow[] contranctDr = DataSetUtil.QueryRows(contractDs, "合同编号='" + contractId + "'");
                if (contranctDr == null)
                {
                    message = "当前合同已经不存在";
                    // This missing-contract message carries no | flag, unlike the CompareMoney
                    // results.
                    message = GetLanguage(language, message);
                }
                else
                {
                    decimal balancedMoneySum=0;
                    foreach (DataRow dr in planDs.Tables[0].Rows)
                    {
                        balancedMoneySum += decimal.Parse(dr["金额"].ToString()); ;
                    }
                    decimal contractMoney = decimal.Parse(contranctDr[0]["合同金额"].ToString());

                    // CompareMoney turns the stored plan total versus the contract amount into one
                    // of three messages, each ending in |0.
                    message = this.CompareMoney(balancedMoneySum, contractMoney);
                    message = GetLanguage(language, message);
                }
                bol = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                bol = false;
                message = string.Empty;
            }
            return bol;
        }
        #endregion
        #region 合同结算细节相关的验证
        /// <summary>
        /// 合同结算细节插入之前验证合同编号和计划编号和结算金额是否已经超过计划金额和合同金额
        /// </summary>
        /// <param name="contractId">合同表编号</param>
        /// <param name="balanceDetailId">结算细节表编号</param>
        ///  <param name="balancePlanId">结算计划表编号</param>
        /// <param name="currentBalanceMoney">当前结算金额</param>
        /// <param name="language">系统当前语言</param>
        /// <param name="message">返回的消息</param>
        /// <param name="errMsg">返回的错误消息</param>
        /// <returns></returns>
        public bool BeforeBalanceDetail(string contractId, string balanceDetailId, string balancePlanId, decimal currentBalanceMoney,
                                        string balanceDirect,
            string language, out string message, out string errMsg)
        {
            bool bol = false;
            errMsg = string.Empty;
            message = string.Empty;
            try
            {
                DataRow contractDr;
                // GetContractInfo fills contractDr; when the contract is missing it sets message
                // to the missing-contract text with no flag, and that path falls through to bol =
                // true.
                if (this.GetContractInfo(contractId, out contractDr, out message))
                {
                    //验证收付方向
                    if (contractDr["收付方向"].ToString() != balanceDirect)
                    {
                        message = "合同结算细节的收付方向和合同的收付方向不一致,是否保存?";
                        // Warnings in the detail checks use check config 311 rather than 309.
                        message = GetLanguage(language, message) + "|" + CheckedResult(311);//返回当前的消息是否通过
                    }
                    else
                    {
                        //查询当前要插入的金额以及结算计划
                        decimal balancedMoneySum = 0;//表中合同结算安排金额或组合

                        decimal editBalancePlanMoney = 0; //当前选中的结算细节安排金额

                        // A detail linked to a plan is checked only against that plan's amount;
                        // the contract-wide sum further down applies only when balancePlanId is
                        // null or empty.
                        if (!string.IsNullOrEmpty(balancePlanId))
                        {
                            DataSet dsPlans = GetDataSet("合同结算安排表", "合同编号", contractId);//得到结算安排列表
                            if (DataSetUtil.IsEmptyRows(dsPlans))
                            {
                                // With no plans stored for the contract there is nothing to
                                // compare, so the method returns true with an empty message.
                                bol = true;
                                return bol;
                            }
                            // editBalancePlanMoney ends as the amount of the plan whose 编号 equals
                            // balancePlanId, or 0 if none matches.
                            foreach (DataRow dr in dsPlans.Tables[0].Rows)
                            {
                                if (dr["编号"].ToString() == balancePlanId)
                                    editBalancePlanMoney = decimal.Parse(dr["金额"].ToString());
                                balancedMoneySum += decimal.Parse(dr["金额"].ToString());
                            }

                            // Only the single new detail amount is compared with the plan amount.
                            // Example: with a plan of 300, a detail of 350 warns and a detail of
                            // 300 does not. If no plan matched, any positive amount exceeds 0 and
                            // warns.
                            if (currentBalanceMoney > editBalancePlanMoney)
                            {
                                message = "当前结算金额大于合同结算安排金额,您确定保存吗?";
                                message = GetLanguage(language, message) + "|" + CheckedResult(311);
                            }
                            bol = true;
                            return bol;
                        }
                        DataSet dsBalances = GetDataSet("合同结算细节表", "合同编号", contractId);

                        decimal editBalaceDetailMoney = 0;    //编辑当前的合同结算细节金额总和，不包含当前修改项

                        foreach (DataRow dr1 in dsBalances.Tables[0].Rows)
                        {
                            if (dr1["编号"].ToString() == balanceDetailId)
                                editBalaceDetailMoney = decimal.Parse(dr1["金额"].ToString());
                            balancedMoneySum += decimal.Parse(dr1["金额"].ToString());
                        }
                        // This applies the same replace-the-old-amount rule as BeforeBalancePlan,
                        // over all of the contract's details. Example: details of 100 and 150, the
                        // 150 row edited to 200, contract 400: 250 - 150 + 200 = 300, so no
                        // warning. Editing it to 400 gives 500 > 400, and the warning is set.
                        if ((balancedMoneySum - editBalaceDetailMoney + currentBalanceMoney) > (decimal.Parse(contractDr["合同金额"].ToString()) - 0))
                        {
                            message = "结算金额总和已经大于合同金额,您确定保存吗?";
                            message = GetLanguage(language, message) + "|" + CheckedResult(311);
                        }
                    }
                }
                bol = true;
            
            }
            catch (Exception ex)
            {
                // The error text carries the 311 suffix here as well.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex) + "|" + CheckedResult(311);
                bol = false;
                message = string.Empty;
            }
            return bol;
        }

        /// <summary>
        /// 合同结算细节插入成功后验证合同编号和计划编号和结算金额是否已经超过计划金额和合同金额
        /// </summary>
        /// <param name="contractId">合同表编号</param>
        /// <param name="balanceDetailId">结算细节表编号</param>
        /// <param name="balancePlanId">结算计划表编号</param>
        /// <param name="currentBalanceMoney">当前结算金额</param>
        /// <param name="language">系统当前语言</param>
        /// <param name="message">返回的消息</param>
        /// <param name="errMsg">返回的错误消息</param>
        /// <returns></returns>
        public bool AfterBalanceDetail(string contractId, string balanceDetailId, string balancePlanId, decimal currentBalanceMoney,string balanceDirect,
                                      string language, out string message, out string errMsg)
        {
            bool bol = false;
            errMsg = string.Empty;
            message = string.Empty;
            try
            {
                DataRow contractDr;
                if (this.GetContractInfo(contractId, out contractDr, out message))
                {
                    // planMoney sums every plan row whose 编号 equals balancePlanId, and stays 0
                    // when none match.
                    decimal planMoney = 0;
                    DataSet dsPlans = GetDataSet("合同结算安排表", "合同编号", contractId);//得到结算安排列表
                    if (!DataSetUtil.IsEmptyRows(dsPlans))
                    {
                        foreach (DataRow planDr in dsPlans.Tables[0].Rows)
                        {
                            if (planDr["编号"].ToString() == balancePlanId)
                                planMoney += decimal.Parse(planDr["金额"].ToString());
                        }
                        // Details are gathered by their 结算安排编号, so detailMoney covers the details
                        // saved under that plan.
                        DataSet balanceDetailDs = GetDataSet("合同结算细节表", "结算安排编号", balancePlanId);
                        decimal detailMoney = 0;
                        foreach (DataRow dr in balanceDetailDs.Tables[0].Rows)
                        {
                            detailMoney += decimal.Parse(dr["金额"].ToString());
                        }
                        // When the plan's details add up exactly to its amount, the message offers
                        // to mark the plan settled, with the |1 flag written into the text.
                        // Example: a plan of 300 with details of 100 and 200 matches. An empty
                        // balancePlanId is excluded here.
                        if ((detailMoney) == planMoney && !string.IsNullOrEmpty(balancePlanId))
                        {
                            message = "您要标记相关的结算安排为结清吗？|1";
                            message = GetLanguage(language, message);
                            bol = true;
                            return bol;
                        }
                    }
                    // Otherwise the check widens to all details of the contract.
                    DataSet contractBalanceDetailDs = GetDataSet("合同结算细节表", "合同编号", contractId);
                    decimal balanceMoneySum = 0;
                    foreach (DataRow dr in contractBalanceDetailDs.Tables[0].Rows)
                    {
                        balanceMoneySum += decimal.Parse(dr["金额"].ToString());
                    }
                    decimal contractMoney = decimal.Parse(contractDr["合同金额"].ToString());
                    decimal planSum = 0;

                    // planSum is 0, so the detail total is compared with the full contract amount.
                    // Example: contract 1000 with details totalling 1000 returns the settle prompt
                    // when plans exist, and an empty message when there are none.
                    if ((balanceMoneySum) == (contractMoney - planSum))
                    {
                        if (!DataSetUtil.IsEmptyRows(dsPlans))
                        {
                            message = "您要标记相关的结算安排为结清吗？|1";
                            message = GetLanguage(language, message);
                        }

                        bol = true;
                        return bol;
                    }

                    // A detail total above the contract amount gets the |0 message only when plans
                    // exist. A total below it, or above it with no plans, ends with an empty
                    // message.
                    if ((!DataSetUtil.IsEmptyRows(dsPlans) && (balanceMoneySum) > (contractMoney - planSum)))
                    {
                        message = "结算细节金额大于合同金额,请手动修改合同结算安排的结清标志!|0";
                        message = GetLanguage(language, message);
                        bol = true;
                        return bol;
                    }

                }
                bol = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                bol = false;
                message = string.Empty;
            }
            return bol;
        }
        #endregion

        #region 验证共用的方法

        /// <summary>
        /// 获取当前指定表指定字段的和
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        private DataSet GetDataSetCountData(string tableName, string fieldName, string fieldValue)
        {
            // Same query shape as GetDataSet, but it selects sum(金额) aliased back to 金额, so
            // callers can read the column under its usual name.
            string selStrSql = SqlUtil.GetSelSql("sum(金额) as 金额", tableName, fieldName + "=@value");

            // ParamList is shared by every query in this class; clearing it first keeps an earlier
            // call's @value from being sent again.
            this.ParamList.Clear();
            this.ParamList.Add("@value", fieldValue);
            return base.DataAccess.GetDBDataSet(selStrSql, this.ParamList);
        }

        /// <summary>
        ///  获取当前表的DataSet集合
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="fieldValue">字段值</param>
        /// <returns></returns>
        private DataSet GetDataSet(string tableName, string fieldName, string fieldValue)
        {
            // Selects every column of tableName where fieldName equals the value, which is passed
            // as the @value parameter rather than written into the SQL.
            string selStrSql = SqlUtil.GetSelSql("*", tableName, fieldName + "=@value");

            this.ParamList.Clear();
            this.ParamList.Add("@value", fieldValue);
            return base.DataAccess.GetDBDataSet(selStrSql, this.ParamList);
        }

        /// <summary>
        /// 强制修改权限是否可以修改
        /// </summary>
        /// <param name="funId">模块ID</param>
        /// <returns></returns>
        private int CheckedResult(int funId)
        {
            // Reads the EMGlobalCheckConfig row whose GNID equals funId.
            string selStrSql = SqlUtil.GetSelSql("*", "EMGlobalCheckConfig", "GNID=@value");
            this.ParamList.Clear();
            this.ParamList.Add("@value", funId);
            DataSet ds = base.DataAccess.GetDBDataSet(selStrSql, this.ParamList);
            // Returns 0 only when a row exists and its CompelChecked parses as false; a missing
            // row or a DBNull value yields 1.
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                if (ds.Tables[0].Rows[0]["CompelChecked"] != DBNull.Value)
                {
                    if (bool.Parse(ds.Tables[0].Rows[0]["CompelChecked"].ToString()) == false)
                    {
                        return 0;//当前执行的正常的验证
                    }
                    else
                        return 1;//强制验证
                }
                else
                    return 1;
            }
            else
                return 1;
        }

      

        //返回合同的外键

        private bool GetContractInfo(string contractId,out DataRow contractDr,out string message)
        {
            bool bol = false;
            message = string.Empty;
            contractDr = null;
            DataSet dsContract = GetDataSet("合同表", "合同编号", contractId);
             // A null array from QueryRows means no matching contract; otherwise the first
             // matching row is handed back.
             DataRow[] arryContractDr = DataSetUtil.QueryRows(dsContract, "合同编号='" + contractId + "'");
             if (arryContractDr == null)
             {
                 message = "当前合同已经不存在";
                 bol = false;
             }
             else
             {
                 contractDr = arryContractDr[0];
                 bol = true;
             }
            return bol;

        }
        //验证金额
        private string CompareMoney(decimal balancedMoney,decimal contractMoney)
        {
               string message=string.Empty;
                if (balancedMoney < contractMoney)
                {
                    // Example: balanced 800 against contract 1000 gives a message listing 1000 as
                    // 总和 and 200 as 余额. All three outcomes end in |0.
                    message = "该合同结算安排金额总和小于合同金额，总和为：" + contractMoney +",余额为："+(contractMoney-balancedMoney)+ "!|0";
                }
                else if (balancedMoney == contractMoney)
                {
                    message = "此合同的结算安排金额总和已经等于合同金额!|0";
                }
                else
                {
                    message = "此合同的结算安排金额总和已经大于合同金额!|0";
                }
                return message;
        }

        /// <summary>
        /// 获取语言
        /// </summary>
        /// <param name="message">当前消息</param>
        /// <returns></returns>
        private string GetLanguage(string language, string message)
        {
            return message;
        }
        #endregion
    }
}
