/*
 * WCF contract for search trees and fast search. Every operation returns a string, and
 * GetAdvSearchGUID takes a scheme GUID, an old GUID, a function ID and a user ID.
 */
using System.ServiceModel;

/// <summary>
/// 搜索树WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMSearchTreeService
{
    [OperationContract]
    string GetAdvFastSearchData(string str_userID, int funId);

    [OperationContract]
    string GetSearchTreeConfig(int funID);

    [OperationContract]
    string GetBaseDataXml(string tabName);

    [OperationContract]
    string GetAdvSearchGUID(string SchemeGUID, string Language, string oldGuid, int FunId, string UserId);
}
