/*
 * Reads the data behind contract balance checks: a contract's number and amount, its settlement
 * arrangements, its payment and receipt documents by contract number or by arrangement number, and
 * a global check switch. Each query builds a SELECT through SqlUtil.GetSelSql with one named
 * parameter. It clears the inherited ParamList, adds that parameter, and runs
 * DaoService.GetDBDataSet. Because ParamList is reused by every query on the instance, the
 * clear-then-add order matters, and calls on one instance must not overlap.
 */
using System;


using MinoLix.DataBaseClient;
using MinoLix.DynamicEntity;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DA;
using System.Data;


public class SaveContractBalanceCheckedDal:DAOBase
{
	public SaveContractBalanceCheckedDal()
    {
    }
    /// <summary>
    /// 获取合同表待修订的记录
    /// </summary>
    /// <param name="contractId">修订对象:合同编号</param>
    /// <returns>返回待修订的记录</returns>
    public DataRow GetContractByContractKeyVal(string contractId)
    {
        // Only the contract number and amount columns are fetched.
        string strSQL = SqlUtil.GetSelSql("合同编号,合同金额", "合同表", "合同编号=@ContractCode");
        // Clearing first keeps parameters left over from an earlier query on this instance out of
        // this one.
        ParamList.Clear();
        ParamList.Add("@ContractCode", contractId);
        DataSet ds = DaoService.GetDBDataSet(strSQL, ParamList);

        DataRow drVal = null;

        // Returns null when no contract matches; if several rows match, only the first is
        // returned.
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            drVal = ds.Tables[0].Rows[0];
        }
        return drVal;

    }
    /// <summary>
    /// 获取合同结算安排待修订的记录
    /// </summary>
    /// <param name="contractId">修订对象:合同编号</param>
    /// <returns>返回待修订的记录</returns>
    public DataSet GetContractBalanceArrangeByKeyVal(string contractId)
    {
        // Matches the arrangement table's 编号 column against the given contract ID, not a 合同编号
        // column.
        string strSQL = SqlUtil.GetSelSql("*",
                                          "合同结算安排表",
                                          "编号=@ContractCode");
        ParamList.Clear();
        ParamList.Add("@ContractCode", contractId);
        return DaoService.GetDBDataSet(strSQL, ParamList);

    }
    /// <summary>
    ///根据合同编号获取合同付款单表
    /// </summary>
    /// <param name="contractId"></param>
    /// <returns></returns>
    public DataSet GetContractPaymentByContractID(string contractId)
    {
        string strSQL = SqlUtil.GetSelSql("*",
                                          "合同付款单",
                                          "合同编号=@ContractCode");
        ParamList.Clear();
        ParamList.Add("@ContractCode", contractId);
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }
    /// <summary>
    /// 根据结算安排编号获取合同付款单表
    /// </summary>
    /// <param name="ContractBalanceArrangeCode"></param>
    /// <returns></returns>
    public DataSet GetContractPaymentByContractBalanceArrangeID(string ContractBalanceArrangeCode)
    {
        // Filters by settlement arrangement number rather than contract number, giving the
        // payments of one arrangement.
        string strSQL = SqlUtil.GetSelSql("*",
                                          "合同付款单",
                                          "结算安排编号=@ContractBalanceArrangeCode");
        ParamList.Clear();
        ParamList.Add("@ContractBalanceArrangeCode", ContractBalanceArrangeCode);
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }

    /// <summary>
    /// 根据合同编号获取合同收款单表
    /// </summary>
    /// <param name="contractId"></param>
    /// <returns></returns>
    public DataSet GetContractGatheringByContractID(string contractId)
    {
        string strSQL = SqlUtil.GetSelSql("*",
                                          "合同收款单",
                                          "合同编号=@ContractCode");
        ParamList.Clear();
        ParamList.Add("@ContractCode", contractId);
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }
    /// <summary>
    /// 根据结算安排编号获取合同收款单表
    /// </summary>
    /// <param name="ContractBalanceArrangeCode"></param>
    /// <returns></returns>
    public DataSet GetContractGatheringByContractBalanceArrangeID(string ContractBalanceArrangeCode)
    {
        string strSQL = SqlUtil.GetSelSql("*",
                                          "合同收款单",
                                          "结算安排编号=@ContractBalanceArrangeCode");
        ParamList.Clear();
        ParamList.Add("@ContractBalanceArrangeCode", ContractBalanceArrangeCode);
        return DaoService.GetDBDataSet(strSQL, ParamList);
    }

    /// <summary>
    /// Returns 0 only when the first config row for the function has a non-null CompelChecked that
    /// parses as false. A missing row or a DBNull value both give 1.
    /// </summary>
    public int CheckedResult(int funId)
    {
        string strSQL = SqlUtil.GetSelSql("*",
                                        "EMGlobalCheckConfig",
                                        "GNID=@value");
        ParamList.Clear();
        ParamList.Add("@value", funId);
        DataSet dsCheckConfig = DaoService.GetDBDataSet(strSQL, ParamList);
        if (!DataSetUtil.IsEmptyRows(dsCheckConfig))
        {
            if (dsCheckConfig.Tables[0].Rows[0]["CompelChecked"] != DBNull.Value)
            {
                // bool.Parse accepts "True" or "False" in any case, so "False" gives 0 and "True"
                // gives 1; any other text throws FormatException instead of returning a value.
                if (!bool.Parse(dsCheckConfig.Tables[0].Rows[0]["CompelChecked"].ToString()))
                {
                    return 0;//如果强制关闭联动，就不执行合同、收款单与付款单的过账与反过账动作
                }
                return 1;
            }
            else
            {
                return 1;//如果配置表没有该值，就默认执行合同、收款单与付款单的过账与反过账动作
            }
        }
        else{
            return 1;//默认执行
        }
    }
}
