/*
 * Pushes any excess of an actual settlement onto the contract's next planned arrangement. Execute
 * reads the first row of the actual settlement data and asks BalanceCompensationDAO for the
 * planned amount of the same arrangement. When the actual amount is larger, it has the DAO
 * subtract the difference from the next arrangement. The function number given to the constructor
 * goes into every DAO call and selects the plan view.
 */
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using System.Data;

/// <summary>
/// 近期结算计划差额补偿
/// </summary>
public class BalanceCompensation
{
    /// <summary>
    /// 实际结算数据集
    /// </summary>
    private DataSet ActualBalanceData;
    /// <summary>
    /// 数据服务类
    /// </summary>
    private BalanceCompensationDAO dao;
    /// <summary>
    /// 功能号
    /// </summary>
    private int GNID;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="actualBalanceData"></param>
    public BalanceCompensation(int gnid, DataSet actualBalanceData)
    {
        ActualBalanceData = actualBalanceData;
        GNID = gnid;
        dao = new BalanceCompensationDAO();
    }

    /// <summary>
    /// 执行入口
    /// </summary>
    public void Execute()
    {
        if (!ActualBalanceData.IsEmptyRows())
        {
            DataRow actualBalanceRow = ActualBalanceData.Tables[0].Rows[0];
            string actualBalanceID = actualBalanceRow.EMGet<string>("结算安排编号");
            // Without an arrangement number there is no plan to compare against, so nothing
            // changes.
            if (string.IsNullOrEmpty(actualBalanceID))
            {
                return;
            }
            string contractID = actualBalanceRow.EMGet<string>("合同编号");
            decimal actualMoney = actualBalanceRow.EMGet<decimal>("金额");
            //取对应计划安排金额
            decimal planMoney = dao.GetBalancePlanMoney(GNID, actualBalanceID);
            //差额
            if (actualMoney > planMoney)
            {
                // Example: an actual amount of 1200 against a planned 1000 gives 200 to take from
                // the next arrangement; equal or lower amounts change nothing.
                decimal balanceMargin = actualMoney - planMoney;
                dao.UpdateNextBalancePlanMoney(GNID, contractID, actualBalanceID, balanceMargin);
            }
        }
    }
}
