/*
 * Remote contract for saving form data and its side effects, such as contract money totals,
 * default values and relation configuration. UpdateDataAccordToXMLAndSaveHistoryData takes master
 * and detail rows as separate XML strings, a key value typed as object and an
 * EMDependDataBaseOperType. It returns the resulting key as a string through outKeyFieldValue.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// 数据维护保存服务接口
    /// </summary>
    public interface IDataVindicateSaverService : IROService
    {
        bool ModifySettleFlag(string code, out string errMsg);
        bool ModfyPageVisitData(string formGUID, out string errMsg);
        bool AddExcMoneyToContractMoney(string contractID, out string errMsg);
        bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, int EMGNID, object keyFieldValue, string mainTableXml, string detailTableXml, EMDependDataBaseOperType operType, out string outKeyFieldValue, out string errMsg);
        bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg);
        /// <summary>
        /// SaveDefaultValue and UpdateDefaultValue take the same four inputs, while DelDefaultValue
        /// needs only the function ID and the user ID.
        /// </summary>
        bool SaveDefaultValue(int funId, string userID, string formName, string dataXml, out string errMsg);
        bool UpdateDefaultValue(int funId, string userID, string formName, string dataxml, out string errMsg);
        bool DelDefaultValue(int funId, string userID, out string errMsg);
        bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg);
        bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money, out string errMsg);
        bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg);
        bool CheckData_Approve(string funId, string SourceId, out string errMsg);
        bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg);
        bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg);
        /// <summary>
        /// GetRelationDetailTabConfigData returns two XML results at once, while the next two
        /// methods each return one result for a pair of main and relation function IDs.
        /// </summary>
        bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg);
        bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg);
        bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg);
        bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg);
    }
}
