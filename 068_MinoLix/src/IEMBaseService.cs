/*
 * WCF contract for shared lookups. It creates a search GUID from language, find condition, sort
 * fields, an old GUID and a linked function code. It also looks up module summaries by id, by
 * master module or by property values. It returns field name-to-type maps and find configuration,
 * and serves grid page data for a GUID and page number.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoLix.ZalvoTra;

[ServiceContract]
public interface IEMBaseService
{
    /// <summary>
    /// Same inputs as CreateGUID, except that the find condition arrives as a byte array.
    /// </summary>
    [OperationContract]
    string CreateGUIDWithBigXml(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode);

    [OperationContract]
    string CreateGUID(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode);

    [OperationContract]
    List<EMSysModuleSummary> GetDetailSysModSummary(int masterModuleGNID);

    [OperationContract]
    EMSysModuleSummary GetSysModSummary(int moduleGNID);

    [OperationContract]
    List<EMSysModuleSummary> FindSysModList(string propName, object propValue);

    [OperationContract]
    List<EMSysModuleSummary> FindSysModListByProps(string[] propNames, object[] propValues);

    [OperationContract]
    Dictionary<string, string> GetFieldNameTypeDict(int gnid, int dataSourceType, bool isOutTextFields);

    [OperationContract]
    List<SysBaseViewFindConfigSL> GetSysBaseViewFindConfig(int gnid);

    [OperationContract]
    EMGridPageData GetGridData(string strGUID, int iCurrentPage);

    [OperationContract]
    EMGridPageData GetOnePageGridData(string strGUID, int iCurrentPage);
}
