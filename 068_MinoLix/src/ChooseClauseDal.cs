/*
 * Reads clause data for format-document selection through the DaoService of DAOBase, building each
 * SELECT with SqlUtil.GetSelSql on a fixed table or view. The two search methods reuse the shared
 * ParamList and clear it first, so no parameter from an earlier call is sent.
 */
using System.Data;//  DataSet 类型
using MinoLix.DataBaseClient;//  EMParameterList、EMParameter
using MinoLix.Util.Str;//  SqlUtil


public class ChooseClauseDal : MinoLix.DA.DAOBase
{
	public ChooseClauseDal()
	{
        
	}
    /// <summary>
    /// 得到选择格式文档条款数据集
    /// </summary>
    /// <returns></returns>
    public DataSet GetSelectClauseData()
    {
        string strsql = SqlUtil.GetSelSql("*", "选择格式文档条款视图");
        return this.DaoService.GetDBDataSet(strsql, null);
    }

    /// <summary>
    /// 得到条款类别表数据集
    /// </summary>
    /// <returns></returns>
    public DataSet GetClauseTypeData()
    {
        string strsql = SqlUtil.GetSelSql("*", "条款类别表");
        return this.DaoService.GetDBDataSet(strsql, null);
    }

    public DataSet GetSelectClauseDataByLikeSearch(string searchval)
    {
        string strsql = SqlUtil.GetSelSql("*", "选择格式文档条款视图", "条款 like @searchVal or 条款类别 like @searchVal");
        ParamList.Clear();
        // The term is wrapped in % on both sides, so "ab" matches any 条款 or 条款类别 containing ab.
        // The one @searchVal value serves both conditions.
        ParamList.Add("@searchVal", "%" + searchval + "%");
        return this.DaoService.GetDBDataSet(strsql, ParamList);
    }

    public DataSet GetSelectClauseDataByClauseType(string searchval)
    {
        string strsql = SqlUtil.GetSelSql("*", "选择格式文档条款视图", "条款类别=@type");
        ParamList.Clear();
        ParamList.Add("@type", searchval);
        return this.DaoService.GetDBDataSet(strsql, ParamList);
    }
}
