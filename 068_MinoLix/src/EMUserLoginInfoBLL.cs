/*
 * Passes user login requests straight through to EMUserLoginInfo, creating a new instance for
 * every call and keeping no state of its own. It covers the login language, clearing a user's lock
 * records, clearing, reading and updating stored session data, and personnel data. Results and
 * behaviour come from EMUserLoginInfo alone.
 */
using System.Data;
using MinoLix.OperateDataSet;

/// <summary>
/// UserLoginInfo 的摘要说明
/// </summary>
public class EMUserLoginInfoBLL
{
    public EMUserLoginInfoBLL()
    {
    }
    #region 取得用户登录语言
    /// <summary>
    /// 取得用户登录语言
    /// </summary>
    public DataSet GetUserLoginLanguage(string CurrentUserID)
    {
        return new EMUserLoginInfo().GetUserLoginLanguage(CurrentUserID);
    }
    #endregion
    /// <summary>
    /// 清除指定用户的所有锁定记录数据
    /// </summary>
    public void DeleteSpecifyUserAllLockData(string userId)
    {
        new EMUserLoginInfo().DeleteSpecifyUserAllLockData(userId);
    }
    /// <summary>
    /// 清空登陆时记录的sessionid号数据
    /// </summary>
    public void DeleteEMSessionData()
    {
        // No user or session argument is passed, so this layer does not limit what gets cleared.
        new EMUserLoginInfo().DeleteEMSessionData();
    }
    /// <summary>
    /// 取得当前session的保存的数据
    /// </summary>
    public System.Data.DataSet getEMSessionData(string sessionid)
    {
        return new EMUserLoginInfo().getEMSessionData(sessionid);
    }
    /// <summary>
    /// 修改当前session的保存的数据
    /// </summary>
    public void UpdateEMSessionData(string sGUID, string sessionXml)
    {
        new EMUserLoginInfo().UpdateEMSessionData(sGUID, sessionXml);
    }
    #region  取得人事数据
    /// <summary>
    /// 取得人事数据
    /// </summary>
    public DataSet GetEmpData(string userid)
    {
        return new EMUserLoginInfo().GetEmpData(userid);
    }
    #endregion
}
