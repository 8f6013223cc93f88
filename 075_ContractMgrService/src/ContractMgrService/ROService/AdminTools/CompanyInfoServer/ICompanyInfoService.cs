using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
    /// <summary>
    /// The icon travels as raw bytes in a Binary, apart from the XML that Save takes. Saving the
    /// icon and saving the other company data are two separate calls.
    /// </summary>
    public interface ICompanyInfoService : IROService
    {
        /// <summary>
        /// 加载公司信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Load(out String dataXml, out string errMsg);

        /// <summary>
        /// 保存公司信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Save(String dataXml, out string errMsg);

        /// <summary>
        /// 保存公司图标
        /// </summary>
        /// <param name="companyIcon"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveIcon(Binary companyIcon, out string errMsg);
    }
}
