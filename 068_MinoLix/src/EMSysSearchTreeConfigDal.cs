/*
 * Data access for search tree settings. It builds SELECT statements with SqlUtil and runs them
 * through DaoService, clearing the shared ParamList before each query.
 */
using MinoLix.DA;
using System.Data;
using System.Text.RegularExpressions;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

public class EMSysSearchTreeConfigDal : DAOBase
{
    public EMSysSearchTreeConfigDal()
    { }
    /// <summary>
    /// 获取配置表关联数据
    /// </summary>
    public DataSet GetSysSearchTreeDataByFunID(int funID)
    {
        // Returns rows for the given function plus rows flagged as applying to all functions,
        // sorted by EMSort.
        string sql = SqlUtil.GetSelSql("*", "SysSearchTreeConfig", "功能编号=@funId or 适用全部=@bit", "EMSort");
        ParamList.Clear();
        ParamList.Add("@funId", funID);
        ParamList.Add("@bit", true);
        return DaoService.GetDBDataSet(sql, ParamList);
    }
    /// <summary>
    /// 获取基础配置
    /// </summary>
    public DataSet GetBaseData(string tabName)
    {
        // A table name is accepted only if it contains just word characters, dots and square
        // brackets, e.g. dbo.[Table]. Any other name returns null without a query.
        if (!string.IsNullOrEmpty(tabName) && !Regex.IsMatch(tabName, @"^[\w\.\[\]]+$"))
        {
            return null;
        }
        string sql = SqlUtil.GetSelSql("*", tabName);
        ParamList.Clear();
        return DaoService.GetDBDataSet(sql, ParamList);
    }
    /// <summary>
    /// 获取财务报表的结算月日期配置
    /// </summary>
    public DataSet GetSettleAccountsMonthConfig()
    {
        string sql = SqlUtil.GetSelSql("*", "结算月日期配置表");
        ParamList.Clear();
        return DaoService.GetDBDataSet(sql, ParamList);
    }
}
