/*
 * Data access for the system module menu table and its extended configuration. It returns enabled
 * menu rows sorted by 菜单项位置, the rows for one function number, or the EMSysModuleExtendConfig rows
 * whose EMGNID matches.
 */
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;

/// <summary>
/// 类名：SysModuleListDAL
/// 功能描述：系统模块菜单表管理
/// </summary>
public class SysModuleListDAL : MinoLix.DA.DAOBase
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public SysModuleListDAL()
    {
    }

    /// <summary>
    /// 获取系统模块菜单信息为启用的数据集
    /// </summary>
    public DataSet GetSysModuleListData()
    {
        string sqlStr = "select * from sysmoduleList where 启用=1 order by 菜单项位置 asc";
        // The query has no parameters, so null is passed as the parameter list.
        return DataAccess.GetDBDataSet(sqlStr, null);
    }

    
    /// <summary>
    /// 通过编号获取系统模块菜单信息.
    /// </summary>
    public DataSet GetSysModuleListData(int funId)
    {
        // The integer is written into the SQL text as decimal digits; for example, 12 gives
        // "功能编号=12".
        string sqlStr = "select * from sysmoduleList where 功能编号=" + funId;
        return DataAccess.GetDBDataSet(sqlStr, null);
    }

    public DataSet GetSysModuleExtend(int funId)
    {
        ParamList.Clear();
        // The shared ParamList is cleared first, so parameters left from earlier queries are not
        // sent.
        ParamList.Add("@funId",funId);
        DataSet ds = DataAccess.GetDBDataSet(SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig",
            "EMGNID=@funId"), ParamList);
        return ds;
    }
}
