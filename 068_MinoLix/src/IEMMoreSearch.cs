/*
 * WCF contract for multi-condition search. GetManySearch is void, so callers get no data back from
 * it.
 */
using System.ServiceModel;

/// <summary>
/// 多条件查询WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMMoreSearch
{
    [OperationContract]
    string GetUIControl(string funCode, string userId);

    [OperationContract]
    string GetComboBoxData(string strEMFieldName, string strEMGNID);

    [OperationContract]
    void GetManySearch(string strDataXml);
}
