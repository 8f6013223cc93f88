/*
 * WCF service with ASP.NET compatibility allowed that answers two summary lookups. Each call
 * creates its own ShortcutGroupCross data-access object, runs one query and returns the resulting
 * DataSet serialized to XML through DSXmlConvertor.
 */
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.Util.Xml;
using MinoLix.DA;

/// <summary>
/// 数据汇总及交叉汇总
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class GroupCrossSummaryService : IGroupCrossSummaryService
{
    /// <summary>
    /// 获取分组的汇总模式
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="viewName"></param>
    /// <returns></returns>
    public string GetShortcutGroupData(string userId, string viewName)
    {
        ShortcutGroupCross Dal = new ShortcutGroupCross();
        return DSXmlConvertor.GetXmlFromDS(Dal.GetGroupMethodForUserId(userId, viewName));
    }
    /// <summary>
    /// Note the argument order: funCode comes first, then the user id.
    /// </summary>
    public string GetShortcutCrossData(string funCode, string userID)
    {
        ShortcutGroupCross Dal = new ShortcutGroupCross();
        DataSet ds = Dal.GetAcrossCollectProjectList(funCode, userID);
        return DSXmlConvertor.GetXmlFromDS(ds);
    }
}
