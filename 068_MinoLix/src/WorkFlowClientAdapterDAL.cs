/*
 * Data access helper that looks up a module's workflow mode in SysModuleList by its function
 * number through a parameterized scalar query.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DA;

/// <summary>
/// 选择相关流程Dal
/// </summary>
public class WorkFlowClientAdapterDAL : DAOBase
{
    /// <summary>
    /// 获取模块的工作流模式
    /// </summary>
    /// <param name="gnid">功能编号</param>
    /// <returns>工作流分类：Text、Table</returns>
    public string GetWFMode(int gnid)
    {
        // Returned as-is when no row matches or the column is NULL.
        string wfModeSTR = "none";

        #region 获取模块的工作流模式

        StringBuilder sqlSB = new StringBuilder();
        sqlSB.Append(MinoLix.Util.Str.SqlUtil.GetSelSql("工作流模式", "SysModuleList", "功能编号=@功能编号"));

        // The shared parameter list is cleared first so values from an earlier query are not sent
        // along.
        ParamList.Clear();
        ParamList.Add("@功能编号", gnid);
        object wfModeObj = DaoService.ExecuteScalar(CommandType.Text, sqlSB.ToString(), ParamList);
        if ((wfModeObj != null) && (wfModeObj != DBNull.Value))
            wfModeSTR = wfModeObj.ToString();

        #endregion

        return wfModeSTR;
    }


}
