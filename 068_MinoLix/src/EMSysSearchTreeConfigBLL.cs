/*
 * Thin logic layer that creates one EMSysSearchTreeConfigDal in its constructor and forwards each
 * query to it, returning the DataSet it produces without changes.
 */
using System.Data;


/// <summary>
/// 树型结构设置信息逻辑类
/// </summary>
public class EMSysSearchTreeConfigBLL
{
    private EMSysSearchTreeConfigDal Bll;
    public EMSysSearchTreeConfigBLL()
    {
        this.Bll = new EMSysSearchTreeConfigDal();
    }
    public DataSet GetSysSearchTreeDataByFunID(int funID)
    {
        return this.Bll.GetSysSearchTreeDataByFunID(funID);
    }
    /// <summary>
    /// 基础数据
    /// </summary>
    /// <param name="tabName">表名</param>
    public DataSet GetBaseData(string tabName)
    {
        // The table name is passed straight to the data layer; no check is made here.
        return this.Bll.GetBaseData(tabName);
    }
    /// <summary>
    /// 结算月份配置信息
    /// </summary>
    /// <returns>返回结算月份配置信息</returns>
    public DataSet GetSettleAccountsMonthConfig()
    {
        return this.Bll.GetSettleAccountsMonthConfig();
    }
}
