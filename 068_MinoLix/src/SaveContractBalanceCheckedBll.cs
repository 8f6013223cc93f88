/*
 * Checks the amount of a contract payment or gathering record against its contract and its balance
 * arrangement, once before a save and once after. funId 2918 selects payment records, and any
 * other funId selects gathering records. Both methods return true when the check ran and put any
 * prompt for the user in message as text, then '|', then a flag. False means an exception was
 * caught, and its text goes to errMsg. When the contract is not found, no check is made and
 * message stays empty.
 */
using System;
using System.Web;
using System.Data;

/// <summary>
///SaveContractBalanceCheckedBll 的摘要说明
/// </summary>
public class SaveContractBalanceCheckedBll
{
    private SaveContractBalanceCheckedDal _dal = null;

    public SaveContractBalanceCheckedBll()
    {
        _dal = new SaveContractBalanceCheckedDal();
    }

    /// <summary>
    /// 保存合同操作前,对保存金额和相应的“结款安排”进行判断
    /// </summary>
    public bool BeforeSaveContractPayment(int funId, string contractId, string balanceDetailId, string balancePlanId
        , decimal currentBalanceMoney, out string message, out string errMsg)
    {
        bool result = false;
        errMsg = string.Empty;
        message = string.Empty;

        #region 获取检查结果值
        // This runs before the try, so an exception here reaches the caller; its value follows '|'
        // in both warnings and in errMsg.
        int funResult = _dal.CheckedResult(funId);
        #endregion

        try
        {
            //取得合同记录
            DataRow dr_contract = _dal.GetContractByContractKeyVal(contractId);
            #region 合同存在的情况
            if (dr_contract != null)
            {
                decimal balanceArrange_money = 0; //结款安排金额
                #region 有结款安排的情况
                if (!string.IsNullOrEmpty(balancePlanId))
                {
                    //取得相应的结款安排
                    DataSet ds_ContractBalanceArrange = _dal.GetContractBalanceArrangeByKeyVal(balancePlanId);
                    // Only the first arrangement row is read, and with no rows the amount is not
                    // checked; decimal.Parse throws on an empty 金额, which ends in the catch.
                    if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_ContractBalanceArrange))
                    {
                        balanceArrange_money = decimal.Parse(ds_ContractBalanceArrange.Tables[0].Rows[0]["金额"].ToString());
                        // Example: an arrangement of 5000 and a current amount of 6000 give the
                        // warning and an early return of true.
                        if (currentBalanceMoney > balanceArrange_money)
                        {
                            message = "当前结款金额大于合同结算安排金额,您确定保存吗?";
                            message = message + "|" + funResult; ;
                            result = true;
                            return result;
                        }
                    }
                }
                #endregion
                #region 没有结款安排的情况
                else
                {
                    //获取相应合同的结款记录
                    DataSet ds_ContractBalance = null;
                    string keyField = "";
                    // 2918 reads payment records keyed by 合同付款单编号; other ids read gathering
                    // records keyed by 合同收款单编号.
                    if (funId == 2918)
                    {
                        ds_ContractBalance = _dal.GetContractPaymentByContractID(contractId);
                        keyField = "合同付款单编号";
                    }
                    else
                    {
                        ds_ContractBalance = _dal.GetContractGatheringByContractID(contractId);
                        keyField = "合同收款单编号";
                    }
                    decimal payment_Total = 0;
                    decimal current_money = 0;
                    // Every stored amount is summed, and the stored amount of the record being
                    // saved is found by balanceDetailId; a new record matches nothing and
                    // contributes 0.
                    foreach (DataRow i in ds_ContractBalance.Tables[0].Rows)
                    {
                        if (i[keyField].ToString() == balanceDetailId)
                        {
                            current_money = decimal.Parse(i["金额"].ToString());
                        }
                        payment_Total = payment_Total + decimal.Parse(i["金额"].ToString());

                    }
                    decimal contractInvoiceMoney = 0;
                    // The current amount replaces the stored one: a stored total of 8000 with 3000
                    // for this record and a new amount of 5000 gives 10000, which exceeds a
                    // contract amount of 9000 and sets the warning. Unlike the arrangement case,
                    // this falls through to result = true.
                    if ((payment_Total - current_money + currentBalanceMoney) > (decimal.Parse(dr_contract["合同金额"].ToString()) - contractInvoiceMoney))
                    {
                        message = "结款金额总和已经大于合同金额,您确定保存吗?";
                        message = message + "|" + funResult; ;
                    }
                }
                #endregion

            }
            #endregion

            result = true;
        }
        catch (Exception ce)
        {
            // errMsg carries the funResult flag here, unlike in AfterSaveContractPayment.
            errMsg = ce.Message + "|" + funResult;
            result = false;
            message = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// 保存合同进项发票操作后,对保存金额和相应的“结款安排”进行判断
    /// </summary>
    /// <returns></returns>
    public bool AfterSaveContractPayment(int funId, string contractId, string balanceDetailId, string balancePlanId
        , decimal currentBalanceMoney, out string message, out string errMsg)
    {
        bool result = false;
        errMsg = string.Empty;
        message = string.Empty;

        try
        {
            //取得合同记录
            DataRow dr_contract = _dal.GetContractByContractKeyVal(contractId);
            #region 合同存在的情况
            if (dr_contract != null)
            {
                decimal balance_invoice_money = 0;//结款安排所对应的发票(含超连接引用发票)的总金额

                //取得相应的结款安排
                DataSet ds_ContractBalanceArrange = _dal.GetContractBalanceArrangeByKeyVal(balancePlanId);
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_ContractBalanceArrange))
                {
                    //加进当前结算安排的金额
                    object balance_money = ds_ContractBalanceArrange.Tables[0].Rows[0]["金额"];
                    // A null 金额 counts as 0 here, while the invoice amounts below are parsed
                    // directly and throw if empty.
                    balance_invoice_money = balance_invoice_money + (balance_money == DBNull.Value ? 0 : decimal.Parse(balance_money.ToString()));
                    //找到结款安排对应的合同进项发票记录
                    DataSet ds_ContractInvoice = null;
                    if (funId == 2918)
                    {
                        ds_ContractInvoice = _dal.GetContractPaymentByContractBalanceArrangeID(balancePlanId);
                    }
                    else
                    {
                        ds_ContractInvoice = _dal.GetContractGatheringByContractBalanceArrangeID(balancePlanId);
                    }
                    decimal balance_arrange_invoice_money = 0;//结款安排的总额
                    foreach (DataRow i in ds_ContractInvoice.Tables[0].Rows)
                    {
                        balance_arrange_invoice_money = balance_arrange_invoice_money + decimal.Parse(i["金额"].ToString());
                    }
                    //发票总金额等于结款安排的金额,提示用户更新结款安排的状态
                    if (balance_arrange_invoice_money == balance_invoice_money
                        && !string.IsNullOrEmpty(balancePlanId))
                    {
                        message = "您要标记相关的结算安排为结清吗？|1";
                        result = true;
                        return result;
                    }
                }
                #region 验证整个合同所有的发票
                // This is reached when there is no arrangement or its invoices do not yet match
                // it, and the whole contract's sum is checked next.
                DataSet ds_allBalancePayment = null;
                if (funId == 2918)
                {
                    ds_allBalancePayment = _dal.GetContractPaymentByContractID(contractId);
                }
                else
                {
                    ds_allBalancePayment = _dal.GetContractGatheringByContractID(contractId);
                }
                //取得合同中所有发票的金额总和
                decimal pur_money = 0;
                foreach (DataRow i in ds_allBalancePayment.Tables[0].Rows)
                {
                    pur_money = pur_money + decimal.Parse(i["金额"].ToString());
                }
                decimal contract_invoice_money_All = 0;
                pur_money = pur_money - contract_invoice_money_All;
                decimal contractMoney = decimal.Parse(dr_contract["合同金额"].ToString());
                #region MC
                // Equality prompts to mark the arrangement settled only if an arrangement row
                // exists; without one, nothing is reported.
                if (pur_money == contractMoney)
                {
                    if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_ContractBalanceArrange))//存在结算安排的情况
                    {
                        message = "您要标记相关的结算安排为结清吗？|1";
                        result = true;
                        return result;
                    }

                }
                else if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_ContractBalanceArrange) && pur_money > contractMoney)
                {
                    message = "付款金额大于合同金额,请手动修改合同结算安排的结清标志!|0";
                    result = true;
                    return result;

                }
                #endregion

                #endregion
            }
            #endregion
            result = true;
        }
        catch (Exception ce)
        {
            // errMsg holds only the exception text here, with no flag appended.
            errMsg = ce.Message;
            result = false;
            message = string.Empty;
        }
        return result;
    }
}
