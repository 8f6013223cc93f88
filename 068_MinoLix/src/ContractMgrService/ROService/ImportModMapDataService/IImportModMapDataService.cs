using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.ImportModMapDataService
{
    /// <summary>
    /// 此IMPORTMODMAPDATASERVICE主要用于不进行映射，点保存则直接保存源数据（不含配置的主子表数据）
    /// </summary>
    public interface IImportModMapDataService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// Maps data from a source module into a sponsor module, where both are identified by GNID.
        /// </summary>
        bool GetConfig(int sourceGNID, int sponsorGNID, out string dataXml, out string errMsg);

        /// <summary>
        /// keyValueList holds the selected source keys in one string.
        /// </summary>
        bool GetCiteSourceData(int sourceGNID, string keyValueList, out string dataXml, out string errMsg);

        /// <summary>
        /// The result is returned directly and there is no errMsg, so failures cannot be reported
        /// as text.
        /// </summary>
        string GetConfigedModules(int sponsorGNID);

        /// <summary>
        /// 根据传入的GNID，年份，月份，获取月付款计划中的数据，
        /// </summary>
        /// <param name="sponsorGNID">发起方GNID，此处为月付款计划的GNID</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <param name="planStartDate">计划的开始日期</param>
        /// <param name="userID">当前用户ID</param>
        /// <param name="dataXml">返回的DataSet</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>bool</returns>
        bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据传入的GNID，年份，月份，获取月付款计划中的数据，
        /// </summary>
        /// <param name="sponsorGNID">发起方GNID，此处为月付款计划的GNID</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <param name="dataXml">返回的DataSet</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>bool</returns>
        bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取经营情况明细信息，根据GNID
        /// </summary>
        /// <param name="sponsorGNID">发起方GNID，此处为月付款计划的GNID</param>
        /// <param name="dataXml">返回DataSet</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>bool</returns>
        bool GetJingYingInfoDetailData(int sponsorGNID, out string dataXml, out string errMsg);
    }

}
