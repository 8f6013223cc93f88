/*
 * Keeps one process-wide record of the client GUID for each logged-in user. Add and Remove change
 * single entries under the SyncRoot lock, while Get reads without locking. RefreshOnlineUser
 * rebuilds the whole map from the main-page service's list of logged-in users.
 */
using System;
using System.Collections;
using System.Data;
using MinoLix.EMData;
using MinoLix.OperateDataSet;

/// <summary>
/// Process-wide map from user ID to client GUID. A plain Hashtable is shared across requests;
/// writes lock its SyncRoot.
/// </summary>
public static class EMOnlineUser
{
    public static Hashtable onlineUser = null;

    static EMOnlineUser()
    {
        onlineUser = new Hashtable();
    }
    public static string Get(string userID)
    {
        // A user with no entry, or a null value, yields an empty string rather than null.
        if (onlineUser[userID] != null)
        {
            return onlineUser[userID].ToString();
        }
        else
        {
            return "";
        }
    }
    public static void Add(string userID, string AppID)
    {
        lock (onlineUser.SyncRoot)
        {
            // Hashtable.Add throws on an existing key, so a repeated login overwrites the stored
            // GUID instead.
            if (onlineUser.Contains(userID))
                onlineUser[userID] = AppID;
            else
                onlineUser.Add(userID, AppID);
        }
    }
    public static void Remove(string userID)
    {
        lock (onlineUser.SyncRoot)
        {
            if (onlineUser.Contains(userID))
                onlineUser.Remove(userID);
        }
    }

    /// <summary>
    /// 重新获取在线用户表
    /// </summary>
    public static void RefreshOnlineUser()
    {
        try
        {
            lock (onlineUser.SyncRoot)
            {
                // The map is cleared before the service call. If the call throws, or returns no
                // table or no rows, the map stays empty until the next refresh or Add.
                onlineUser.Clear();
            }

            string messageCode = "";
            string message = "";
            MinoLix.MainPage.EMMainPageService MPS = new MinoLix.MainPage.EMMainPageService();
            MPS.GetAllLoginUsers(out message, out messageCode);
            DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(message);

            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    lock (onlineUser.SyncRoot)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A USERID repeated in the result keeps the last row's ClientGuid.
                            onlineUser[dr["USERID"].ToString()] = dr["ClientGuid"].ToString();
                        }
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // The exception is logged at Debug level and not rethrown, so callers never see a
            // refresh failure.
            NLog.LogManager.GetCurrentClassLogger().Debug("吃掉异常，刷新在线用户缓存失败，异常信息：" + ex.Message);
        }
    }
}
