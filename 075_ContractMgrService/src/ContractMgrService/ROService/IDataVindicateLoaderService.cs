/*
 * Remote service contract whose calls look up detail fields, sharing, department, contract money,
 * draft file names, and module and template configuration by function ID or record keys; it also
 * locks and unlocks records, manages default values and runs a few updates. Every method returns
 * bool and ends with an out errMsg, and results come back as strings rather than typed data.
 * LockData and UnLockData share funCode, srcID and userCode, and only LockData also takes appID.
 * UpdateExendFieldValue takes DestdataXml by ref, so one string serves as both its input and its
 * output.
 */
using System;
using RemObjects.SDK;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService
{
    public interface IDataVindicateLoaderService : IROService
    {
        /// <summary>
        /// Keyed by function and user, unlike the function-and-language key of
        /// GetTableSheetCaption.
        /// </summary>
        bool GetDetailField(int funId, string userID, out String dataXml, out string errMsg);

        bool GetShareEmployeeID(int funId, string srcID, out string dataXml, out string errMsg);

        bool GetSuperiorID(int funId, string sortID, string stortName, out string dataXml, out string errMsg);

        /// <summary>
        /// keyValue picks one record of the function; its result goes to data, not dataXml.
        /// </summary>
        bool GetSumNote(int funId, string keyValue, out string data, out string errMsg);

        bool GetTableSheetCaption(int funId, string language, out string data, out string errMsg);

        /// <summary>
        /// Needs only a user ID; no function ID is involved.
        /// </summary>
        bool GetDeptInfo(string userID, out string data, out string errMsg);

        /// <summary>
        /// Both money lookups take a contractID; GetContractAboutMoney also takes an arrangeID.
        /// </summary>
        bool GetContractAndArrangeMoney(string contractID, out string data, out string errMsg);

        bool GetContractAboutMoney(string contractID, string arrangeID, out string data, out string errMsg);

        /// <summary>
        /// Takes a draft ID and a GUID and hands back a single name in draftName.
        /// </summary>
        bool GetContractDraftFileName(string draftID, string GUID, out string draftName, out string errMsg);

        /// <summary>
        /// 锁定数据
        /// </summary>
        /// <returns></returns>
        bool LockData(Int32 funCode, string srcID, string appID, string userCode, out string errMsg);

        /// <summary>
        /// 解锁数据
        /// </summary>
        /// <returns></returns>
        bool UnLockData(Int32 funCode, string srcID, string userCode, out string errMsg);


        /// <summary>
        /// 根据GNID,操作人员ID默认功能输入字段默认值
        /// </summary>
        /// <returns></returns>
        bool ManageDefaultValue(string GNID, string userID, out string defaultValue, out string errMsg);

        /// <summary>
        /// 获取明细表Grid列控制参数
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="DataXml"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool GetDetailGridUIControls(Int32 funId, out String dataXml, out String errMsg);

        /// <summary>
        /// 获取明细表字段名和其对于的语言
        /// </summary>
        /// <returns></returns>
        bool GetDetailFieldNameAndLanguage(Int32 funId, string language, out String dataXml, out String errMsg);

        /// <summary>
        /// 获取模块明细表字段配置
        /// </summary>
        /// <param name="detailTableName"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool GetModuleDetailConfigFieldName(string detailTableName, out String dataXml, out String errMsg);


        /// <summary>
        /// 获取功能模块基本信息以及模块的主、从控件模块
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool GetModuleDetailConfig(Int32 funId, string keyValue, out String dataXml, out String errMsg);

        /// <summary>
        /// 获取功能模块的联动控件数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        bool GetRelateConfigData(int funId, string fieldName, string fieldVal, out string dataXml, out string errMsg);

        /// <summary>
        /// Takes only a contract ID, so the bool and errMsg are its whole result.
        /// </summary>
        bool UpdateContractCompleteFlag(string contractId, out string errMsg);


        /// <summary>
        /// ImgFieldName names the field to clear on the record found by funId and keyFieldVal.
        /// </summary>
        bool ClearImageField(Int32 funId, string keyFieldVal, string ImgFieldName, out string errMsg);

        /// <summary>
        /// word、html、badge扩展数据数据维护
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEMModuleWordTemplateConfigData(int funId, out String dataXml, out String errMsg);
        /// <summary>
        /// Same funId-in, dataXml-out shape as the Word template call above.
        /// </summary>
        bool GetEMModuleHTMLTemplateConfigData(int funId, out String dataXml, out String errMsg);
        /// <summary>
        /// Badge variant of the same shape.
        /// </summary>
        bool GetEMModuleBadgeConfigData(int funId, out String dataXml, out String errMsg);

        /// <summary>
        /// 获取签呈扩充数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSQHQData(Int32 funId, string keyFieldVal, out String dataXml, out String errMsg);


        /// <summary>
        /// 储存过程更新创可建模块的扩充字段
        /// </summary>
        /// <returns></returns>
        bool UpdateExendFieldValue(Int32 funId, ref String DestdataXml, out String errMsg);
    }
}
