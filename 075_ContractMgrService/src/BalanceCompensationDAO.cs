/*
 * Reads and rewrites arrangement amounts in the contract plan views, chosen by function number:
 * 2918 selects the payment view and 2916 the receipt view. UpdateNextBalancePlanMoney loads a
 * contract's arrangements through GetBalancePlanDataByContractID and finds the first one dated
 * after the given arrangement. It lowers that amount through UpdateBalancePlanMoney, which also
 * rewrites the base-currency amount using the stored rate. All queries share the inherited
 * ParamList, so each method clears it before adding its own parameters.
 */
using System;
using System.Linq;
using MinoLix.Common.EmException;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DA;

/// <summary>
/// 差额补偿数据操作类
/// </summary>
public class BalanceCompensationDAO : DAOBase
{
     
    /// <summary>
    /// 取结算安排计划的金额
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="balancePlanID"></param>
    /// <returns></returns>
    public decimal GetBalancePlanMoney(int gnid, string balancePlanID)
    {
        try
        {
            string sql = null;
            if (gnid == 2918)
            {
                sql = SqlUtil.GetSelSql("金额", "合同付款安排视图", "编号=@BalanceID");
            }
            else if (gnid == 2916)
            {
                sql = SqlUtil.GetSelSql("金额", "合同收款安排视图", "编号=@BalanceID");
            }
            ParamList.Clear();
            ParamList.Add("@BalanceID", balancePlanID);
            DataSet set = DaoService.GetDBDataSet(CommandType.Text, sql, ParamList);
            if (!set.IsEmptyRows())
            {
                return set.Tables[0].Rows[0].EMGet<decimal>("金额");
            }
            else
            {
                // A missing arrangement counts as a planned amount of 0, so the caller treats the
                // whole actual amount as excess.
                return 0;
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and then rethrown unchanged, so the caller still sees the failure.
            ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    /// <summary>
    /// 修改下一笔的结算金额
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="contractID"></param>
    /// <param name="balancePlanID"></param>
    /// <param name="moneyToSubtract"></param>
    public void UpdateNextBalancePlanMoney(int gnid, string contractID, string balancePlanID, decimal moneyToSubtract)
    {
        try
        {
            // An empty result for the contract leaves every amount unchanged and raises no error.
            DataSet set = GetBalancePlanDataByContractID(contractID, gnid);
            if (!set.IsEmptyRows())
            {
                var query = set.Tables[0].AsEnumerable();
                //本次安排
                DateTime thisBalanceDate = query.Where(r => r.EMGet<string>("编号") == balancePlanID).Select(r => r.EMGet<DateTime>("结算日期")).FirstOrDefault();
                //先找出结算日期晚于本次安排的记录
                var result = query.OrderBy(r => r.EMGet<DateTime>("结算日期")).Where(r => r.EMGet<DateTime>("结算日期") > thisBalanceDate);
                if (result.Count() > 0)
                {
                    //下一笔安排           
                    DataRow nextBalanceRow = result.FirstOrDefault();
                    decimal nextMoney = nextBalanceRow.EMGet<decimal>("金额");
                    // Example: an excess of 200 against a next amount of 150 throws and asks for a
                    // manual change; against 500 the next amount becomes 300.
                    if (moneyToSubtract > nextMoney)
                    {
                        // Exceptions thrown inside the try pass through the catch below, so they
                        // are logged before reaching the caller.
                        throw new Exception(string.Format("调整金额超出下一笔收（付）款安排金额，请手动修改编号为{0}的收（付）款安排金额", nextBalanceRow.EMGet<string>("编号")));
                    }

                    if (!UpdateBalancePlanMoney(gnid, nextBalanceRow.EMGet<string>("编号"), nextMoney - moneyToSubtract))
                    {
                        throw new Exception("更新下一笔安排金额失败！");
                    }
                }
                else
                {
                    throw new Exception("找不到下一笔收（付）款安排！");
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    /// <summary>
    /// 通过合同编号获取对应的结算安排信息
    /// </summary>
    /// <param name="contractID"></param>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public DataSet GetBalancePlanDataByContractID(string contractID, int gnid)
    {
        string sql = null;
        if (gnid == 2918)
        {
            sql = SqlUtil.GetSelSql("*", "合同付款安排视图", "合同编号=@ContractID");
        }
        else if (gnid == 2916)
        {
            sql = SqlUtil.GetSelSql("*", "合同收款安排视图", "合同编号=@ContractID");
        }
        // Clearing first keeps parameters from an earlier query on this object out of this one.
        ParamList.Clear();
        ParamList.Add("@ContractID", contractID);
        return DaoService.GetDBDataSet(sql, ParamList);
    }

    /// <summary>
    /// 修改结算安排金额
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="balancePlanID"></param>
    /// <param name="moneyToUpdate"></param>
    /// <returns></returns>
    public bool UpdateBalancePlanMoney(int gnid, string balancePlanID, decimal moneyToUpdate)
    {
        decimal rate = 1;
        // The rate is read from the receipt plan view for 2916 and the payment plan view otherwise;
        // if no row is found, the rate stays 1.
        string rateSql = SqlUtil.GetSelSql("货币汇率", gnid == 2916 ? "合同收款安排视图" : "合同付款安排视图", "编号=@ID");
        ParamList.Clear();
        ParamList.Add("@ID", balancePlanID);
        //获取汇率
        DataSet rateSet = DaoService.GetDBDataSet(rateSql, ParamList);
        if (!rateSet.IsEmptyRows())
        {
            rate = rateSet.Tables[0].Rows[0].EMGet<decimal>("货币汇率");
        }
        string sql = null;
        if (gnid == 2918)
        {
            sql = SqlUtil.GetUpdatesql("合同付款安排视图", "金额=@Money,金额本币=@RateMoney", "编号=@ID");
        }
        else if (gnid == 2916)
        {
            sql = SqlUtil.GetUpdatesql("合同收款安排视图", "金额=@Money,金额本币=@RateMoney", "编号=@ID");
        }
        // The list still holds @ID from the rate query, so it is cleared before the update
        // parameters are added.
        ParamList.Clear();
        ParamList.Add("@Money", moneyToUpdate);
        // Example: 300 at a rate of 7 stores 300 in 金额 and 2100 in 金额本币.
        ParamList.Add("@RateMoney", moneyToUpdate * rate);
        ParamList.Add("@ID", balancePlanID);
        // The method returns true only when at least one row changed; UpdateNextBalancePlanMoney
        // turns false into an exception.
        return DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) > 0;
    }
}
