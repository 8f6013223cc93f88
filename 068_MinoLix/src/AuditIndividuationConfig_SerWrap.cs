/*
 * Forwards audit personalization calls to a remote service proxy. These calls read, add or delete
 * a user's auditor settings for a GNID. Each call returns the service's bool result and passes
 * back its data and error text through out parameters.
 */
using System;
using System.Web.UI;
using System.ServiceModel;
using System.Xml.Serialization;
using System.IO;
using RemObjects.SDK.Server;
using MinoLix.Util.Xml;

public class AuditIndividuationConfig_SerWrap : AccessROServer
{

    /// <summary>
    /// Each read of this property creates a new proxy from binMessageStand and ipTcpChannelStand,
    /// so every wrapper method call goes through its own proxy instance.
    /// </summary>
    private MinoLix.Rem.ROService.AuditIndividuationConfig.IAuditIndividuationConfigService auditIndividuationConfigService
    {
        get
        {
            return MinoLix.Rem.ROService.AuditIndividuationConfig.CoAuditIndividuationConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
    }

    #region 审批个性化设置
    /// <summary>
    /// 获取审批人设置
    /// </summary>
    /// <param name="userid"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetAuditorCongfigDs(String userid, out String dataXml, out String errMsg)
    {
        // The result and both out values come straight from the remote call; the wrapper neither
        // checks nor converts them.
        return auditIndividuationConfigService.GetAuditorCongfigDs(userid, out dataXml, out errMsg);
    }

    /// <summary>
    /// 增加审批人设置
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="GNID"></param>
    /// <param name="auditUserID"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool AddAuditorCongfig(String userID, int GNID, String auditUserID, String auditUserName, out String errMsg)
    {
        return auditIndividuationConfigService.AddAuditorCongfig(userID, GNID, auditUserID, auditUserName, out errMsg);
    }

    /// <summary>
    /// 删除审批人设置
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="GNID"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool DeleteAuditConfig(String userID, String GNID, out String errMsg)
    {
        // GNID is passed here as a string, whereas AddAuditorCongfig takes it as an int.
        return auditIndividuationConfigService.DeleteAuditConfig(userID, GNID, out errMsg);
    }
    #endregion
}
