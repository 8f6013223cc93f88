using System;
using RemObjects.SDK;


namespace ContractMgrService.ROService.BatchBalanceServer
{
    /// <summary>
    /// Every method reports success through its bool return value and puts error text in errMsg.
    /// Query results come back as XML text in dataXml, so callers should read dataXml only when the
    /// result is true.
    /// </summary>
    public interface IBatchBalanceService : IROService
    {
        /// <summary>
        /// 获取批量结算中信息显示
        /// </summary>
        /// <param name="datXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetContractInfo(string contractId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取批量结算中合计显示
        /// </summary>
        /// <param name="datXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取收支类别
        /// </summary>
        /// <param name="datXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceDir(string language, Int32 funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取结算计划金额类型
        /// </summary>
        /// <param name="datXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceType(out string dataXml, out string errMsg);

        /// <summary>
        /// 获取结算计划金额性质
        /// </summary>
        /// <param name="datXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceCharacter(out string dataXml, out string errMsg);

        /// <summary>
        /// 批量保存结算计划
        /// </summary>
        /// <param name="contractInfoXml"></param>
        /// <param name="detailBalanceXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg);


    }
}
