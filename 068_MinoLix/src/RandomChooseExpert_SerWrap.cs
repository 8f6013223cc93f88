/*
 * Exposes the remote expert-selection service through the RemObjects SDK. Each method returns the
 * service's result and passes its out parameters back unchanged.
 */
using System.Web;

/// <summary>
/// 类名：RandomChooseExpert_SerWrap
/// 说明：RemObjects的SDK封装的服务下载专家
/// </summary>
public class RandomChooseExpert_SerWrap : AccessROServer
{
    private RandomChoosePersons.IRandomChooseExpert RCE
    {
        get
        {
            // Every read of RCE creates a new proxy over the inherited message and TCP channel, so
            // the two methods never share one proxy.
            return RandomChoosePersons.CoRandomChooseExpert.Create
                (binMessageStand, ipTcpChannelStand);
        }
    }

    public bool GetExpertByGroup(out string dataXml, out string errMsg)
    {
        return RCE.GetExpertByGroup(out dataXml, out errMsg);
    }

    public bool GetExpertList(out string dataXml, out string errMsg)
    {
        return RCE.GetExpertList(out dataXml, out errMsg);
    }
}
