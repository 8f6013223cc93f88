/*
 * Forwards workflow approval button configuration calls to a remote service proxy. XML strings
 * pass in and out, and each call returns the service's success flag with an error message.
 */
using System.Web;

public class WorkFlowApproveBtnConfig_SerWrap : AccessROServer
{
    /// <summary>
    /// Each access creates a new proxy from the inherited message and channel members, so every
    /// wrapper call builds its own.
    /// </summary>
    private WorkFlowApproveBtnConfig.IWorkFlowApproveBtnConfigService Ser
    {
        get
        {
            return WorkFlowApproveBtnConfig.CoWorkFlowApproveBtnConfigService.Create(this.binMessageStand, this.ipTcpChannelStand);
        }
    }
    public bool GetAppBtnCon(string userID, int gnid,  out string dataXml, out string errMsg)
    {
        // The service takes gnid before userID, the reverse of this method's parameters.
        return Ser.GetWFAppBtnInfo(gnid, userID, out dataXml, out errMsg);
    }

    public bool GeConfigWFBtnShow(string GNType, string userID, out string dataXml, out string errMsg)
    {
        return Ser.GeConfigWFBtnShow(GNType, userID, out dataXml, out errMsg);
    }

    public bool SaveWFBtnConfigByFun(string userID, string dataXml, out string errMsg)
    {
        return Ser.SaveWFBtnConfigByFun(userID, dataXml, out errMsg);
    }

}
