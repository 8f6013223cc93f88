/*
 * Wraps the advance-search remote service for callers: each public method forwards its arguments
 * unchanged to a proxy and returns the proxy's boolean result. Out values come back as they are,
 * with errMsg carrying whatever text the server sent. The proxy comes from AdvanceFindSer, which
 * is built from the message and channel objects inherited from AccessROServer.
 */
using MinoLix.BL.ROService.AdvanceSearchServer;

public class AdvanceSearch_Ser : AccessROServer
{
    /// <summary>
    /// Builds a fresh proxy on every get, so each method below uses a new proxy over the same
    /// inherited message and channel. Nothing is cached here.
    /// </summary>
    private IAdvanceSearchService AdvanceFindSer
    {
        get 
        {
            return CoAdvanceSearchService.Create(binMessageStand, ipTcpChannelStand);
        }
    }

    #region 增删改

    public bool Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen, string tableName,string  chkcommonUse, out string errMsg)
    {
        return AdvanceFindSer.Add(code, userId, methodName, description, searchCondition, orderSetting, isOpen, tableName,chkcommonUse, out errMsg);
    }

    public bool Del(string code, out string errMsg)
    {
        return AdvanceFindSer.Del(code, out errMsg);
    }


    public bool Update(string code, string methodName, string description, bool isOpen,string chkcommonUse, out string errMsg)
    {
        return AdvanceFindSer.Update(code, methodName, description, isOpen,chkcommonUse, out errMsg);
    }

    #endregion

    public bool GetDetailMethod(string code, out string dataXml, out string errMsg)
    {
        return AdvanceFindSer.GetDetailMethod(code, out dataXml, out errMsg);
    }

    public bool GetDetailOpenMethod(string code, string methodName, bool isOpen, out string dataXml, out string errMsg)
    {
        return AdvanceFindSer.GetDetailOpenMethod(code, methodName, isOpen, out dataXml, out errMsg);
    }
    public bool GetExistMethod(string userId, string tableName, out string dataXml, out string errMsg)
    {
        return AdvanceFindSer.GetExistMethod(userId, tableName, out dataXml, out errMsg);
    }

    public bool GetSchemeNameAndFlag(string code, out string dataXml, out string errMsg)
    {
        return AdvanceFindSer.GetSchemeNameAndFlag(code, out dataXml, out errMsg);
    }
}
