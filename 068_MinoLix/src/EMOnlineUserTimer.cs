/*
 * Starts a System.Timers timer that calls EMOnlineUser.RefreshOnlineUser on a thread-pool thread
 * each time the interval elapses.
 */
using System.Timers;

/// <summary>
/// 在线用户定时处理（定时更新在线用户信息）
/// </summary>
public class EMOnlineUserTimer
{
    public EMOnlineUserTimer()
    { }
    /// <summary>
    /// 定时刷新（刷新在线用户信息）
    /// </summary>
    public void StartRefreshOnlineUserTimer()
    {
        System.Timers.Timer onlineUserTimer = new System.Timers.Timer();
        //二十分钟执行一次
        onlineUserTimer.Interval = 200 * 6 * 1000;//单位：亳秒
        onlineUserTimer.Elapsed += new ElapsedEventHandler(RefreshOnlineUser);
        onlineUserTimer.Start();
    }
    public void RefreshOnlineUser(object sender, ElapsedEventArgs e)
    {
        EMOnlineUser.RefreshOnlineUser();
    }
}
