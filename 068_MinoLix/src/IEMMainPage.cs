/*
 * WCF contract with one operation, which returns a user's module list and permissions as a string.
 */
using System.ServiceModel;

/// <summary>
/// 主页面WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMMainPage
{
    [OperationContract]
    string GetModuleListAndPopedom(string userId);
}
