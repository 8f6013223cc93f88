/*
 * Fetches a user's rights, personal settings and search settings from EMMainPageService as XML and
 * turns each into a typed EntitySet through ToEntitySet, while DeleteCacheAll removes a session's
 * four entries from the client cache by key. The three loaders share the one service instance each
 * EMCacheManage creates, and none of them reads errMsg, so each result rests on dataXml alone.
 */
using System.Data;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.MainPage;
using MinoLix.Util.Xml;
using Mirono.DEO;
using Mirono.DEO.Typed;

/// <summary>
/// 用户缓存管理: loads the logged-in user's rights and personal settings from the application server
/// and removes a session's entries from the client cache.
/// </summary>
public class EMCacheManage
{
    private EMMainPageService mainPageService = new EMMainPageService();

    /// <summary>
    /// 用户权限
    /// </summary>
    public EntitySet<PopedomOperate> LoadPopedomOperate(string userID)
    {
        string dataXml, errMsg;
        mainPageService.LoadPopedomOperate(userID, out dataXml, out errMsg);
        return ToEntitySet<PopedomOperate>(dataXml);
    }

    /// <summary>
    /// 个性化设置
    /// </summary>
    public EntitySet<SysEMPersonalityConfig> LoadSysEMPersonalityConfig(string userID)
    {
        string dataXml, errMsg;
        mainPageService.LoadSysEMPersonalityConfig(userID, out dataXml, out errMsg);
        return ToEntitySet<SysEMPersonalityConfig>(dataXml);
    }

    /// <summary>
    /// 查询个性化设置
    /// </summary>
    public EntitySet<EMSearchPersonalityConfig> LoadEMSearchPersonalityConfig(string userID)
    {
        string dataXml, errMsg;
        mainPageService.LoadEMSearchPersonalityConfig(userID, out dataXml, out errMsg);
        return ToEntitySet<EMSearchPersonalityConfig>(dataXml);
    }

    /// <summary>
    /// 删除会话的缓存
    /// </summary>
    public void DeleteCacheAll(EMClientDataCache clientDataCache, string strSessionID)
    {
        string errMsg;
        // Each key is a fixed prefix joined to the session ID, so session "abc" gives
        // "Popedomabc"; an entry stored under any other form of key stays cached. Each call
        // overwrites errMsg, and it is not read afterwards.
        clientDataCache.RemovePersonalData("Popedom" + strSessionID, out errMsg);
        clientDataCache.RemovePersonalData("SysEMPersonalityConfig" + strSessionID, out errMsg);
        clientDataCache.RemovePersonalData("EMSearchPersonalityConfig" + strSessionID, out errMsg);
        clientDataCache.RemovePersonalData("UserInfo" + strSessionID, out errMsg);
    }

    private static EntitySet<T> ToEntitySet<T>(string dataXml) where T : Entity<T>, new()
    {
        // Null or empty XML gives an empty set instead of being handed to the XML parser.
        if (string.IsNullOrEmpty(dataXml))
        {
            return new EntitySet<T>();
        }
        return new EntitySet<T>(DSXmlConvertor.GetDSFromXml(dataXml));
    }
}
