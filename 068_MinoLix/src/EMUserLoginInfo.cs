/*
 * Runs login and session queries against the database through the inherited DataAccess and
 * ParamList. Each method clears the shared ParamList before adding its own parameters, so calls on
 * one instance must not overlap. Values are always passed as parameters, never joined into the SQL
 * text.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

/// <summary>
///EMUserLoginInfo 的摘要说明
/// </summary>
public class EMUserLoginInfo : MinoLix.DA.DAOBase
{
    public EMUserLoginInfo()
    {
    }
     /// <summary>
    /// 获取用户登录语言
    /// </summary>
    /// <param name="CurrentUserID"></param>
    /// <returns></returns>
    public DataSet GetUserLoginLanguage(string CurrentUserID)
    {
        // Any failure, including a database error, is swallowed and reported as a null result.
        try
        {
            string ExecSql = "select * from EMSysPersonalityConfigView where LoginName=@LoginName";
            base.ParamList.Clear();
            // A null user ID is bound as an empty string, so the query still runs and matches on
            // "".
            base.ParamList.Add(new EMParameter("@LoginName", CurrentUserID ?? string.Empty));
            return base.DataAccess.GetDBDataSet(ExecSql, base.ParamList);
        }
        catch { return null; }
    }
    public void DeleteSpecifyUserAllLockData(string userId)
    {
        string delSql = SqlUtil.GetDelsql("EMLockCurrentEditRecord", "USERID=@UserID");
        base.ParamList.Clear();
        base.ParamList.Add(new EMParameter("@UserID", userId));
        // The delete is sent through GetDBDataSet, and its result is not used.
        base.DataAccess.GetDBDataSet(delSql, base.ParamList);
    }

    public void DeleteEMSessionData()
    {
        string delSql = SqlUtil.GetDelsql("EMSession", "CreateTime<=@CreateTime");
        ParamList.Clear();
        // The cutoff is exactly one day before now; rows created at or before that moment are
        // removed.
        ParamList.Add(new EMParameter("@CreateTime", DateTime.Now.AddDays(-1)));
        base.DataAccess.ExecuteNonQuery(CommandType.Text, delSql, ParamList);

        //删除错误情况下的产生的图片数据
        delSql = SqlUtil.GetDelsql("EMTempImage", "CreateTime<=@CreateTime");
        // This delete reuses the @CreateTime parameter added above, so temporary images and
        // sessions are purged with the same cutoff.
        base.DataAccess.ExecuteNonQuery(CommandType.Text, delSql, ParamList);
    }

    public DataSet getEMSessionData(string sessionid)
    {
        string SelSql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@GUID");
        ParamList.Clear();
        ParamList.Add(new EMParameter("@GUID", sessionid));
        return base.DataAccess.GetDBDataSet(SelSql, ParamList);
    }

    /// <summary>
    /// 获取指定用户的人员数据
    /// </summary>
    /// <param name="userid"></param>
    /// <returns></returns>
    public DataSet GetEmpData(string userid)
    {
        string SelSql = SqlUtil.GetSelSql("*", "员工表", "员工编号=@userid");
        ParamList.Clear();
        ParamList.Add(new EMParameter("@userid", userid));
        return base.DataAccess.GetDBDataSet(SelSql, ParamList);
    }
    /// <summary>
    /// 更新指注册会话指定的数据
    /// </summary>
    /// <param name="sGUID"></param>
    /// <param name="sessionXml"></param>
    public void UpdateEMSessionData(string sGUID, string sessionXml)
    {
        string Updatesql = SqlUtil.GetUpdatesql("EMSession", "EMSessionXML=@EMSessionXML", "GUID=@GUID");
        ParamList.Clear();
        ParamList.Add(new EMParameter("@GUID", sGUID));
        ParamList.Add(new EMParameter("@EMSessionXML", sessionXml));
        base.DataAccess.ExecuteNonQuery(CommandType.Text, Updatesql, base.ParamList);
    }
}
