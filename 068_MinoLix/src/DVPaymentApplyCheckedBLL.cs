/*
 * Business layer for payment applications. It passes codes and project ids to
 * DVPaymentApplyCheckedDAO and turns the returned rows into amounts. The amount checks read only
 * the first row of the project or contract data set and parse its columns as numbers, so a column
 * whose text is not a number makes the parse throw.
 */
using System.Data;
using Mirono.DEO.Typed;
using MinoLix.Util.DS;

public class DVPaymentApplyCheckedBLL
{
    public DVPaymentApplyCheckedBLL()
	{
    }
    public DataSet GetPaymentApplyData(string payMoneyApplyCide)
    {
        return new DVPaymentApplyCheckedDAO().GetPaymentApplyData(payMoneyApplyCide);
    }
    /// <summary>
    /// 获取课题已经拨款比例
    /// </summary>
    public float GetProjectPayPayPersent(string ProjectID)
    {
        float aPayPersent = 0;

        DataSet ds = new DVPaymentApplyCheckedDAO().GetProjectData(ProjectID);
        // A null data set, or one with no rows, gives 0 instead of an error.
        if (DataSetUtil.IsNullOrEmpty(ds) || DataSetUtil.IsEmptyRows(ds))
        {
            return 0;
        }
        aPayPersent = float.Parse(ds.Tables[0].Rows[0]["课题已拨款比例"].ToString());
        return aPayPersent;
    }
    /// <summary>
    /// 获取付款申请单可拨款金额
    /// </summary>
    public decimal GetPaymentApplyAvailableMoneyForFENNEDEX(string controlType, string contractID, string thePayProjectID, string QianYuKeTiID)
    {
        decimal theApplyAvaibleMoney = 0;
        DataSet ds = new DVPaymentApplyCheckedDAO().GetProjectData(thePayProjectID);
        // With no data for the paying project the result is 0 for every control type, including
        // the unlimited default.
        if (DataSetUtil.IsNullOrEmpty(ds) || DataSetUtil.IsEmptyRows(ds))
        {
            return 0;
        }
        switch (controlType)
        {
            // Balance mode adds 期末余额 and 承兑汇票拨款金额, e.g. 1000 + 200 = 1200.
            case "按余额":
                theApplyAvaibleMoney = decimal.Parse(ds.Tables[0].Rows[0]["期末余额"].ToString())
                    + decimal.Parse(ds.Tables[0].Rows[0]["承兑汇票拨款金额"].ToString());
                break;
            case "按到款比例":
                // The ratio is read from the QianYuKeTiID project when it differs from the paying
                // project. The balance always comes from the paying project.
                if (QianYuKeTiID != thePayProjectID)
                {
                    ds = new DVPaymentApplyCheckedDAO().GetProjectData(QianYuKeTiID);
                }
                decimal theProjectPayPersent = decimal.Parse(ds.Tables[0].Rows[0]["课题已拨款比例"].ToString());
                //获取合同数据
                DataSet contractDS = new DVPaymentApplyCheckedDAO().GetContractData(contractID);
                // The ratio is a percentage: a contract of 100000 at 30 allows 30000, and with
                // 25000 already paid, 5000 remains. The result can be negative.
                decimal theHavePayMoney = decimal.Parse(contractDS.Tables[0].Rows[0]["合同金额"].ToString()) * theProjectPayPersent / 100;
                theApplyAvaibleMoney = theHavePayMoney - decimal.Parse(contractDS.Tables[0].Rows[0]["已经付款金额"].ToString());
                break;
            case "按余额和到款比例":
                decimal theByYuE = decimal.Parse(ds.Tables[0].Rows[0]["期末余额"].ToString())
                    + decimal.Parse(ds.Tables[0].Rows[0]["承兑汇票拨款金额"].ToString());
                if (QianYuKeTiID != thePayProjectID)
                {
                    ds = new DVPaymentApplyCheckedDAO().GetProjectData(QianYuKeTiID);
                }
                decimal theByDaoKuan = decimal.Parse(ds.Tables[0].Rows[0]["课题已拨款比例"].ToString());

                DataSet contractDS2 = new DVPaymentApplyCheckedDAO().GetContractData(contractID);

                decimal theHavePayMoney2 = decimal.Parse(contractDS2.Tables[0].Rows[0]["合同金额"].ToString()) * theByDaoKuan / 100;
                decimal theAp = theHavePayMoney2 - decimal.Parse(contractDS2.Tables[0].Rows[0]["已经付款金额"].ToString());

                // The smaller of the two limits wins, e.g. min(1200, 5000) = 1200.
                theApplyAvaibleMoney = theByYuE > theAp ? theAp : theByYuE;

                break;
            default:
                // Any other control type has no practical cap and returns int.MaxValue as a
                // decimal.
                theApplyAvaibleMoney = int.MaxValue;
                break;
        }
        return theApplyAvaibleMoney;
    }
    /// <summary>
    /// 更改打印状态
    /// </summary>
    public void SetPrintState(string keyFieldVal)
    {
        new DVPaymentApplyCheckedDAO().SetPrintState(keyFieldVal);
    }
}
