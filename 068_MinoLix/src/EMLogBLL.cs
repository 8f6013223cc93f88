/// <summary>
/// EMLogBLL 的摘要说明
/// </summary>
public class EMLogBLL
{
    /// <summary>
    /// Stateless wrapper. Every call to AddLog creates a fresh EMLogDAL.
    /// </summary>
    public EMLogBLL()
    {
    }

    /// <summary>
    /// 根据pageUrl 添加记录日志
    /// </summary>
    /// <param name="PageUrl"></param>
    /// <param name="userId"></param>
    public void AddLog(string PageUrl, string userId)
    {
        // Logging goes straight to the data layer, with no checks on PageUrl or userId here.
        EMLogDAL log = new EMLogDAL();
        log.AddLog(PageUrl, userId);
    }
}
