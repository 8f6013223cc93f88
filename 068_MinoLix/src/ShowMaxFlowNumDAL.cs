/*
 * Looks up the largest 流水号 in 项目表 among projects that match the account type, centre, business
 * category, approval year and project nature, and whose flow number starts with the given prefix.
 */
using System;
using System.Data;
using MinoLix.DA;

/// <summary>
/// 取项目最大流水号
/// </summary>
public class ShowMaxFlowNumDAL
{
    public ShowMaxFlowNumDAL()
    { }

    public string GetMaxFlowNum(string accountType, string execDept, string bizCatalog, string retYear, string programCharacter, string flowNum)
    {
        string sql = "select max(流水号) from 项目表 where 账户类型=@accountType and 所属中心编号=@execDept and 业务分类=@bizCatalog and 批复年份=@retYear and 项目性质=@programCharacter and 流水号 like @flowNum;";
        DAOBase dao = new DAOBase();
        dao.ParamList.Add("@accountType", accountType);
        dao.ParamList.Add("@execDept", execDept);
        dao.ParamList.Add("@bizCatalog", bizCatalog);
        dao.ParamList.Add("@retYear", retYear);
        dao.ParamList.Add("@programCharacter", programCharacter);
        // Appending % makes the LIKE a prefix match, so flowNum "2301" becomes "2301%".
        dao.ParamList.Add("@flowNum", flowNum.EMToString() + "%");
        string maxFlowNum = dao.DaoService.ExecuteScalar(CommandType.Text, sql, dao.ParamList).EMTo<string>("0");
        return maxFlowNum;
    }
}
