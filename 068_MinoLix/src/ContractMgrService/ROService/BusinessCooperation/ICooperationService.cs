/*
 * Remote contract for business cooperation requests. Nine methods take a receive string plus a
 * type and return their result directly as a string, int or bool, with no errMsg. The other five
 * follow the bool-plus-errMsg pattern.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 业务协作服务接口
    /// </summary>
    public interface ICooperationService : IROService
    {
        string GetPrincipal(string receiveXml, string cooperationType);
        int PopedomToClick(string receiveXml, string cooperationType);
        bool ResponseCooperation(string receiveXml, string cooperationType);
        string GenerateButton(string receiveXml, string type);
        bool DeleteCooperationHistory(string receive, string type);
        string ObtainCooperationHistory(string receiveXml, string type);
        bool ResponeseCooperation(string receiveXml, string type);
        bool ApplyForCooperation(string receiveXml, string type);
        bool GetShareFeedBackType(out string dataXml, out string errMsg);
        bool ValidateHastenQualifiaction(string receiveXml);
        bool GetHastenType(out string dataXml, out string errMsg);
        /// <summary>
        /// HasChecked and HasReaded return their answer through the isChecked and isReaded out
        /// flags, which are separate from the bool result.
        /// </summary>
        bool HasChecked(string num, out bool isChecked, out string errMsg);
        bool HasReaded(string num, out bool isReaded, out string errMsg);
        bool IsExecCheckedShowBtn(string sourceCode, int funId, string userId, out string errMsg);
    }
}
