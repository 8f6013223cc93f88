/*
 * Reads permission rows from the PopedomOperate table for a user, either for one function number
 * or for all of the user's functions. Both queries are parameterized and run through the inherited
 * data access object.
 */
using System;
using System.Data;
using RemObjects.SDK;
using System.Web.SessionState;
using System.Web;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

/// <summary>
/// 合同权限获取
/// </summary>
public class EMPopedomDAL:DAOBase
{
    public EMPopedomDAL()
        : base()
    { 
    }
    /// <summary>
    /// 获取权限信息
    /// </summary>
    /// <param name="userId">用户ID</param>
    /// <param name="funId">函数编号</param>
    public DataSet GetPopedomData(String userId, int funId)
    {
        String strQuery = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "PopedomOperate", "UserID=@userId and 功能编号=@funId");
        // ParamList belongs to the instance and is reused, so it is cleared first; otherwise
        // parameters from an earlier call would stay in the list.
        this.ParamList.Clear();
        this.ParamList.Add("@userId", userId);
        this.ParamList.Add("@funId", funId);
        return this.DataAccess.GetDBDataSet(strQuery, this.ParamList);
    }
    /// <summary>
    /// 获取权限信息
    /// </summary>
    /// <param name="userId">用户ID</param>
    public DataSet GetPopedomData(String userId)
    {
        // With no function filter, this returns every permission row of the user.
        String strQuery = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "PopedomOperate", "UserID=@userId");
        this.ParamList.Clear();
        this.ParamList.Add("@userId", userId);
        return this.DataAccess.GetDBDataSet(strQuery, this.ParamList);
    }

}
