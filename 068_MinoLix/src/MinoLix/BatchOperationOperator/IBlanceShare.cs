/*
 * Declares a RemObjects SDK service that bundles unrelated batch and administration operations.
 * These include spreading, recalling and voiding records passed as DataSet XML; updating field
 * values; paging a data set; log search; company info with its icon; language text; detail
 * configuration; view field upgrade; permission saving and deletion; and contract content.
 * searchLogType is the type of SearchLog's searchWay argument.
 */
using System;
using System.ServiceModel;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;
using RemObjects.SDK;

namespace MinoLix.BatchOperationOperator
{
    /// <summary>
    /// Members take implicit values from 0 (assignDate) to 5 (beforeDay) in declaration order, so
    /// reordering them changes the value of each moved member.
    /// </summary>
    [Remotable]
    public enum searchLogType
    {
        //按照指定时间进行搜索
        assignDate,
        //按照当前月进行搜索
        nowMonth,
        //按照当前天进行搜索
        nowDay,
        //按照当前星期进行搜索
        nowWeek,
        beforeWeek,
        //按照之前的一天进行搜索
        beforeDay
    }

    /// <summary>
    /// The four operations at the top return only a bool with no error text, and take the key field
    /// and function id as strings.
    /// </summary>
    public interface IBlanceShare : RemObjects.SDK.IROService
    {
        //批量均摊操作
        bool BlanceShareOperator(string DataSetXML, string PrimaryKey, string SharePeopleIDs, string CurrentUserID, string FunctionID);

        //批量收回审核通过单据操作
        bool RecallAudingOperator(string DataSetXml, string KeyField, string FunctionID);

        //批量作废数据
        bool BatchRemoveOperator(string DataSetXML, string KeyField, string FunctionID, string PrincialPeople);

        //修改字段值
        bool UpdateDataBase(string TableName, string FieldList, string ValueList, string userid);

        /// <summary>
        /// This is the paged reader. CurrentPage goes in, and PageCount, the key field name, the
        /// page's XML and error text come back.
        /// </summary>
        bool GetDataSetAll(string Guid, int CurrentPage, out int PageCount, out string KeyField, out string DataSetXml, out string ErrorInfo);

        #region
        /// <summary>
        /// 返回结算金额的计算方向
        /// </summary>
        /// <param name="EMGNID">GNID</param>
        /// <param name="EMFieldName">字段名称</param>
        /// <returns></returns>
        string BindJieSuanFangXiang(string language, string EMGNID, string EMFieldName);
        #endregion

        /// <summary>
        /// 日常工作计划的结算金额配置
        /// </summary>
        /// <param name="detailinfo"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        bool BatchBlancePlanSave(string detailInfo, string content);

        //日志查询
        bool SearchLog(string searchType, DateTime startTime, DateTime endTime, int pageCount, searchLogType searchWay,
                        out string systemDataset, out int dataRecordCount);


        /// <summary>
        /// 修改或插入公司的资料信息
        /// </summary>
        /// <param name="companyInfo"></param>
        /// <param name="companyIcon"></param>
        /// <returns></returns>
        bool SaveCompanyInfo(string companyInfo, Binary companyIcon);

        /// <summary>
        /// Returns the text directly as a string, with no success flag or error text.
        /// </summary>
        string GetOtherTableLanguage(string sourceTableName, string tableName, string fieldName, string languageType);

        bool SaveDetailConfig(string funCode, string configInfo, string operatorType);

        bool OperatorDailyDiction(string para);


        //根据合同ID ，进行合同余额的变更
        double GetBalanceMoney(string contractID);


        bool UpGradeViewField(string GNID, string viewName);


        bool DeletePopedom(string popedomName);


        /// <summary>
        /// Returns the contract content through outData and its file name through outFileName.
        /// </summary>
        bool SaveContractContent(string contractID, out string outData, out string outFileName);

        /// <summary>
        /// The function code is an int here, while SaveDetailConfig takes funCode as a string.
        /// </summary>
        bool SaveInterfaceButtonTitle(string basicAndExtendInfo, int funCode, string language);

        bool SavePopedom(string name, string flag, string xml);
    }
}
