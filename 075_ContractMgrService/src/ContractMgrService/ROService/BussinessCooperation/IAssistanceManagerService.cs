using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;


namespace ContractMgrService.ROService.BussinessCooperation
{
    /// <summary>
    /// HasChecked and HasReaded also appear with identical signatures on ICooperationService. The
    /// two interfaces are separate contracts.
    /// </summary>
    public interface IAssistanceManagerService : IROService
    {

        /// <summary>
        /// 是否已协助
        /// </summary>
        /// <param name="isCooperated"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool HasCooperated(String num, out bool isCooperated, out string errMsg);
        /// <summary>
        /// 协助管理中角色管理员操作时修改对应的操作权限
        /// </summary>
        /// <param name="sourceID"></param>
        /// <param name="funId"></param>
        /// <param name="popedom"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg);
        /// <summary>
        /// num is a string, as it is in HasCooperated.
        /// </summary>
        bool GetAssistanceManList(string num,out string dataXml, out string errMsg);
        /// <summary>
        /// funId is a string here, while ModifyPopedom takes it as an int.
        /// </summary>
        bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg);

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
    }
    
}
