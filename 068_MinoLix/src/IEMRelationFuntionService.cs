/*
 * WCF contract for related functions. Every operation returns a string, looked up by function IDs,
 * a post ID or a user ID.
 */
using System.ServiceModel;

/// <summary>
/// 相关功能WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMRelationFuntionService
{
    [OperationContract]
    string GetRelationFunData(int iFunCode, int iPage, string strUserCode, string slanguage, string strOperatorMode);

    [OperationContract]
    string GetRelationCommonReportData(int iFunCode, string PostID);

    [OperationContract]
    string GetPopedomFunDataByUserID(string userId);

    [OperationContract]
    string GetRelationFieldValue(int MainFunId, int RelationFunId, string MainKeyFieldValue);
}
