using System;
using RemObjects.SDK;


namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// The first eight members take an XML payload plus a type string and have no errMsg out
    /// parameter.
    /// </summary>
    public interface ICooperationService : IROService
    {
        string GetPrincipal(string receiveXml, string cooperationType);
        /// <summary>
        /// Returns an int rather than a bool.
        /// </summary>
        int PopedomToClick(string receiveXml, string cooperationType);
        /// <summary>
        /// ResponseCooperation and ResponeseCooperation are two distinct members with the same
        /// parameter types. A caller binds to whichever name it spells.
        /// </summary>
        bool ResponseCooperation(string receiveXml, string cooperationType);
        string GenerateButton(string receiveXml, string type);
        bool DeleteCooperationHistory(string receive, string type);
        string ObtainCooperationHistory(string receiveXml, string type);
        bool ResponeseCooperation(string receiveXml, string type);
        bool ApplyForCooperation(string receiveXml, string type);
        /// <summary>
        /// 获取催办类型列表
        /// </summary>
        /// <returns></returns>
        bool GetShareFeedBackType(out string dataXml, out string errMsg);

        /// <summary>
        /// 验证催办资格
        /// </summary>
        /// <param name="receiveXml"></param>
        /// <returns></returns>
        bool ValidateHastenQualifiaction(string receiveXml);

        /// <summary>
        /// 获取共享的催办类型
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetHastenType(out string dataXml, out string errMsg);
        /// <summary>
        /// 是否已启用审核功能
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool HasChecked(String num, out bool isChecked, out string errMsg);

        /// <summary>
        /// 是否需要处理
        /// </summary>
        /// <param name="isReaded"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool HasReaded(String num, out bool isReaded, out string errMsg);

        /// <summary>
        /// 是否执行控制显示
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool IsExecCheckedShowBtn(string sourceCode, Int32 funId, string userId, out string errMsg);
    }
    
}
