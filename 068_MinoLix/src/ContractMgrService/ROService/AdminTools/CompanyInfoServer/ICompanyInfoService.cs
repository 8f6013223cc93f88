/*
 * Remote contract for company details: settings travel as an XML string both ways, and the icon is
 * sent on its own as a RemObjects Binary value.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
    /// <summary>
    /// 公司信息服务接口
    /// </summary>
    public interface ICompanyInfoService : IROService
    {
        bool Load(out string dataXml, out string errMsg);
        bool Save(string dataXml, out string errMsg);
        bool SaveIcon(Binary companyIcon, out string errMsg);
    }
}
