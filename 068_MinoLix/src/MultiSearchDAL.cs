/*
 * Reads the extended module settings row for one function id through a parameterised query, using
 * the ParamList and DaoService inherited from DAOBase.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DA;

/// <summary>
/// 多表查询DAL
/// </summary>
public class MultiSearchDAL : DAOBase
{
    /// <summary>
    /// 获取配置表数据
    /// </summary>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public DataSet GetConfigTableData(int gnid)
    {
        string selCmdStr = SqlUtil.GetSelSql("SearchModules", "SysModuleListExtend", "GNID=@GNID");
        // ParamList is shared instance state, so it is cleared first to keep parameters from
        // earlier queries out of this one.
        this.ParamList.Clear();
        this.ParamList.Add("@GNID",gnid);
        return this.DaoService.GetDBDataSet(selCmdStr, this.ParamList);
    }
}
