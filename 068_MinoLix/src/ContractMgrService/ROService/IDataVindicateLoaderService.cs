/*
 * Remote contract for loading the data that edit forms use: detail fields, defaults, captions,
 * contract amounts and module template configuration. Nearly every call is keyed by a function ID
 * and returns XML or string out values alongside errMsg.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 数据维护加载服务接口
    /// </summary>
    public interface IDataVindicateLoaderService : IROService
    {
        bool GetDetailField(int funId, string userID, out string dataXml, out string errMsg);
        bool GetShareEmployeeID(int funId, string srcID, out string dataXml, out string errMsg);
        bool GetSuperiorID(int funId, string sortID, string stortName, out string dataXml, out string errMsg);
        bool GetSumNote(int funId, string keyValue, out string data, out string errMsg);
        bool GetTableSheetCaption(int funId, string language, out string data, out string errMsg);
        bool GetDeptInfo(string userID, out string data, out string errMsg);
        bool GetContractAndArrangeMoney(string contractID, out string data, out string errMsg);
        bool GetContractAboutMoney(string contractID, string arrangeID, out string data, out string errMsg);
        /// <summary>
        /// GetContractDraftFileName returns only the file name, through draftName.
        /// </summary>
        bool GetContractDraftFileName(string draftID, string GUID, out string draftName, out string errMsg);
        /// <summary>
        /// LockData and UnLockData take the same function code, source ID and user code, and
        /// LockData also takes an appID.
        /// </summary>
        bool LockData(int funCode, string srcID, string appID, string userCode, out string errMsg);
        bool UnLockData(int funCode, string srcID, string userCode, out string errMsg);
        bool ManageDefaultValue(string GNID, string userID, out string defaultValue, out string errMsg);
        bool GetDetailGridUIControls(int funId, out string dataXml, out string errMsg);
        bool GetDetailFieldNameAndLanguage(int funId, string language, out string dataXml, out string errMsg);
        bool GetModuleDetailConfigFieldName(string detailTableName, out string dataXml, out string errMsg);
        bool GetModuleDetailConfig(int funId, string keyValue, out string dataXml, out string errMsg);
        bool GetRelateConfigData(int funId, string fieldName, string fieldVal, out string dataXml, out string errMsg);
        bool UpdateContractCompleteFlag(string contractId, out string errMsg);
        bool ClearImageField(int funId, string keyFieldVal, string ImgFieldName, out string errMsg);
        bool GetEMModuleWordTemplateConfigData(int funId, out string dataXml, out string errMsg);
        bool GetEMModuleHTMLTemplateConfigData(int funId, out string dataXml, out string errMsg);
        bool GetEMModuleBadgeConfigData(int funId, out string dataXml, out string errMsg);
        bool GetSQHQData(int funId, string keyFieldVal, out string dataXml, out string errMsg);
        /// <summary>
        /// DestdataXml is passed by ref, so the caller's string is both the input and the updated
        /// output; this is the only member here that does not use out for its result.
        /// </summary>
        bool UpdateExendFieldValue(int funId, ref string DestdataXml, out string errMsg);
    }
}
