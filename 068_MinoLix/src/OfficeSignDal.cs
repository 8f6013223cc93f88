/*
 * Returns the signing-button configuration rows of EMSignBtnConfig for function funID, but only
 * when 员工表 has a row for userID with 允许盖章=1. Otherwise it returns an empty DataSet with no tables.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;

/// <summary>
/// 盖章按钮配置
/// </summary>
public class OfficeSignDal : DAOBase
{
    public OfficeSignDal()
    { }

    /// <summary>
    /// 用户允许盖章时取当前功能的盖章按钮配置
    /// </summary>
    public DataSet GetSignBtnConfig(string userID, int funID)
    {
        DataSet result = new DataSet();
        try
        {
            string sql = SqlUtil.GetSelSql("*", "员工表", "员工编号=@UserID and 允许盖章=1");
            // ParamList is shared on the DAO base, so it is cleared before each query to keep the
            // first query's parameter out of the second.
            base.ParamList.Clear();
            base.ParamList.Add("@userID", userID);
            if (base.DaoService.GetDBDataSet(sql, base.ParamList).Tables[0].Rows.Count > 0)
            {
                sql = SqlUtil.GetSelSql("*", "EMSignBtnConfig", "GNID=@GNID");
                base.ParamList.Clear();
                base.ParamList.Add("@GNID", funID);
                result = base.DaoService.GetDBDataSet(sql, base.ParamList);
            }
        }
        catch (Exception)
        {
            throw;
        }
        return result;
    }
}
