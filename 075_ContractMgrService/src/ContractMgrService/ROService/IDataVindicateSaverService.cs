using System;
using RemObjects.SDK;
using MinoLix.DataBaseClient;


namespace ContractMgrService.ROService
{
    /// <summary>
    /// Most methods here identify a record by function ID and key value and return only bool and
    /// errMsg. ModifyContractMoney passes the amount as a double, so it carries binary
    /// floating-point rounding. CheckData_Approve takes funId as a string, unlike the Int32 used
    /// elsewhere. SavePDF takes its value as an Object. GetRelationDetailTabConfigData returns two
    /// separate results, the superior relation data and the display relation data.
    /// </summary>
    public interface IDataVindicateSaverService : IROService
    {
        /// <summary>
        /// 更改结算标志
        /// </summary>
        /// <param name="code"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModifySettleFlag(string code, out string errMsg);

        /// <summary>
        /// 修改表单打印后的数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModfyPageVisitData(string formGUID, out string errMsg);

        /// <summary>
        /// Keyed only by contract ID.
        /// </summary>
        bool AddExcMoneyToContractMoney(string contractID, out string errMsg);


        /// <summary>
        /// keyFieldValue is an Object so that it can be of any key type. The main table and the
        /// detail tables arrive as separate XML strings. operType selects add, modify or delete.
        /// outKeyFieldValue returns a key value as a string.
        /// </summary>
        bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, Int32 EMGNID,
                                                     object keyFieldValue, string mainTableXml,
                                                     string detailTableXml,
                                                     EMDependDataBaseOperType operType,
                                                     out string outKeyFieldValue, out string errMsg);




        /// <summary>
        /// 刷新扩展数据
        /// </summary>
        /// <returns></returns>
        bool RefreshExpandData(int funId, Object keyFieldVal, out string errMsg);

        /// <summary>
        /// 功能输入界面，文本保存默认值
        /// </summary>
        /// <returns></returns>
        bool SaveDefaultValue(Int32 funId, string userID, string formName, string dataXml, out string errMsg);
        /// <summary>
        /// 更新默认值
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="formName"></param>
        /// <param name="dataxml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateDefaultValue(Int32 funId, string userID, string formName, string dataxml, out string errMsg);

        /// <summary>
        /// 删除默认值
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool DelDefaultValue(Int32 funId, string userID, out string errMsg);

        /// <summary>
        /// 将到款增加到合同金额中
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="Money"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddToContractMoney(Int32 funId, string language, string keyFieldVal, string contractId, out string errMsg);

        /// <summary>
        /// 修改到款中已磺鞒钡目疃
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="Money"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModifyContractMoney(Int32 funId, string language, string keyFieldVal, string contractId, double money, out string errMsg);

        /// <summary>
        /// 保存PDF到待办
        /// </summary>
        /// <param name="draftcode"></param>
        /// <param name="userCode"></param>
        /// <param name="FieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg);

        /// <summary>
        /// 从翔审批页面进行审批，审批之前进行业务数据的验证
        /// </summary>
        /// <returns></returns>
        bool CheckData_Approve(string funId, string SourceId, out string errMsg);
        /// <summary>
        /// 配置配置款字段
        /// </summary>
        /// <param name="dataVindicateXml">数据梳理配置</param>
        /// <param name="contractId">合同ID</param>
        /// <param name="returnDate">配置款字段值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg);


        /// <summary>
        /// 配置用印日期
        /// </summary>
        /// <param name="dataVindicateXml">数据梳理配置</param>
        /// <param name="contractId">合同ID</param>
        /// <param name="returnDate">配置款字段值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg);
        /// <summary>
        /// 根据明细表配置获取关联数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="suzerainRelationData"></param>
        /// <param name="dispRelationData"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetRelationDetailTabConfigData(int funId,string langage,out string suzerainRelationData,out string dispRelationData, out string errMsg);
        /// <summary>
        /// 获取展现关联数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg);
        /// <summary>
        /// 获取上级关联数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg);
        /// <summary>
        /// 计算配置字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg);
    }
}
