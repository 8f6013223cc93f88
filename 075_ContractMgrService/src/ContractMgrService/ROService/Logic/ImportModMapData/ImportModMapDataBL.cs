/*
 * Business-logic layer for import mapping data. Each public method passes its arguments straight
 * to one ImportModMapDataDAO created in the constructor and returns that call's result, with data
 * and error text in the out parameters. GetConfigedModules is the one call without a success flag;
 * it returns the DAO's string directly.
 */
using ContractMgrService.ROService.Logic.Configuration.ImportModMapData;

namespace ContractMgrService.ROService.Logic.ImportModMapData
{
    /// <summary>
    /// 导入模块映射数据业务逻辑层
    /// </summary>
    internal class ImportModMapDataBL
    {
        /// <summary>
        /// Assigned only in the constructor, and every method depends on it. Each BL instance owns
        /// its own DAO.
        /// </summary>
        private ImportModMapDataDAO dao;

        /// <summary>
        /// 获取映射配置
        /// </summary>
        /// <param name="sourceGNID"></param>
        /// <param name="sponsorGNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetMappingConfig(int sourceGNID, int sponsorGNID, out string dataXml, out string errMsg)
        {
            return dao.GetMappingConfig(sourceGNID, sponsorGNID, out dataXml, out errMsg);
        }

        public bool GetCiteSourceData(int sourceGNID, string keyValueList, out string dataXml, out string errMsg)
        {
            return dao.GetCiteSourceData(sourceGNID, keyValueList, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取已配置的模块
        /// </summary>
        /// <param name="sponsorGNID"></param>
        /// <returns></returns>
        public string GetConfigedModules(int sponsorGNID)
        {
            return dao.GetConfigedModules(sponsorGNID);
        }

        /// <summary>
        /// Unlike GetMonthPayPlanData, this variant also passes a user ID and a plan start date to
        /// the DAO; year, month and date all travel as strings.
        /// </summary>
        public bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out string dataXml, out string errMsg)
        {
            return dao.GetPMonthPayPlanData(sponsorGNID, year, month, userID, planStartDate, out dataXml, out errMsg);
        }

        public bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out string dataXml, out string errMsg)
        {
            return dao.GetMonthPayPlanData(sponsorGNID, year, month, out dataXml, out errMsg);
        }

        public bool GetJingYingInfoDetailData(int sponsorGNID, out string dataXml, out string errMsg)
        {
            return dao.GetJingYingInfoDetailData(sponsorGNID, out dataXml, out errMsg);
        }
        public ImportModMapDataBL()
        {
            dao = new ImportModMapDataDAO();
        }
    }
}
