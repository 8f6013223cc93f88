/*
 * WCF contract for post agency records, exchanged as PostAgencyModel objects or strings. The add,
 * update and modify calls return an int, and the read calls return strings keyed by a user ID.
 */
using System.ServiceModel;
using MinoLix.PostAgency;

/// <summary>
/// 岗位代理WCF服务接口
/// </summary>
[ServiceContract]
public interface IPostAgency
{
    [OperationContract]
    PostAgencyModel DoWork();

    [OperationContract]
    string GetPostAgencyInfo(string AddPostAgencyUserID);

    [OperationContract]
    string GetHisPostAgencyInfo(string AddPostAgencyUserID);

    [OperationContract]
    string GetUserStation(string userID);

    [OperationContract]
    int AddPostAgencyInfo(PostAgencyModel sm);

    [OperationContract]
    int UpDateStation(PostAgencyModel sm);

    [OperationContract]
    int ModifyStatituteUserStation(string userID, string stationCode, string stationName);

    [OperationContract]
    string GetNoStationInfo(string userID);
}
