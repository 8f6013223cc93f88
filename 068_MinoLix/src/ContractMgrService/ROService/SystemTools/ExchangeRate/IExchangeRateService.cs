/*
 * Contract for the exchange-rate service, implemented by the client proxy. Each operation returns
 * a boolean status and fills an errMsg out parameter, and listings come back as XML text in
 * dataXml.
 */
using System;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools.ExchangeRate
{
    public interface IExchangeRateService : RemObjects.SDK.IROService
    {
        bool GetExchangeRate(out string dataXml, out string errMsg);

        bool Add(string currencyType, DateTime dTime, string rate, string auditingFlag, out string errMsg);

        bool Update(string ID,string currencyType, DateTime dTime, string rate, string auditingFlag, out string errMsg);

        bool Delete(string ID, out string errMsg);

        bool Unauditing(string ID, out string errMsg);

        /// <summary>
        /// Gives two separate outcomes: the return value, and whether a record exists for that
        /// currency and date.
        /// </summary>
        bool IsExist(string currencyType,DateTime dTime, out bool isExist, out string errMsg);

        bool GetMoneyType(out string dataXml, out string errMsg);

        bool IsAuditing(string ID, out bool haveAuditing, out string errMsg);

        bool GetExchenageRateByID(int RateID, out string dataXml, out string errMsg);
    }
}
