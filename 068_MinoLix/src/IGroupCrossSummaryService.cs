/*
 * WCF contract for shortcut group and cross summaries, each returned as a string.
 */
using System.ServiceModel;

/// <summary>
/// 分组、交叉汇总WCF服务接口
/// </summary>
[ServiceContract]
public interface IGroupCrossSummaryService
{
    [OperationContract]
    string GetShortcutGroupData(string userId, string viewName);

    [OperationContract]
    string GetShortcutCrossData(string funCode, string userID);
}
