/*
 * WCF contract for form and grid controls. Most operations return strings, while master grid data,
 * session data, module list data and permission data come back as typed objects that WCF
 * serializes. Grid and session data are looked up by a search GUID, and the rest mostly by
 * function IDs and user IDs.
 */
using System.ServiceModel;

/// <summary>
/// 表单控件WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMDControlsService
{
    [OperationContract]
    GridDataEntity GetMasterGridDataXml(string searchGUID, int _icurrentPage);

    [OperationContract]
    string GetGridSummaryData(string MainFunCode, int funcode, string strUserCode);

    [OperationContract]
    string GetDetailTableData(int iFunCode, string strUserID, string language);

    [OperationContract]
    string GetDetailGridData(int MainFunId, int RelationFunId, string MainKeyFieldValue, string RelationMode, string userId);

    [OperationContract]
    string GetSysFreeGridConfigData(string formName, string dataSetName, string userCode);

    [OperationContract]
    EMSessionLoad GetEMSessionData(string searchGUID);

    [OperationContract]
    EMSysModuleListEntity GetSysModuleListData(int funId);

    [OperationContract]
    EMPopedomOperateEntity GetPopedomOperateData(string userId, int FunctionID);

    [OperationContract]
    string BeforeEditVialdate(int funcode, string UserID, string strlanguage, string KeyFieldValue, string OpenType);
}
