using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;


namespace ContractMgrService.ROService.CheckDataServer
{
    /// <summary>
    /// 客户档案接口
    /// </summary>
    public interface ICheckDataService : IROService
    {
        /// <summary>
        /// 修改时校验数据
        /// </summary>
        /// <returns></returns>
        bool IsCheckDataModification(Int32 funId, string userCode, string language, string keyFieldValue, string mode, string wfMode, out string errMsg);




        /// <summary>
        /// 判断客户是否有编辑权限
        /// </summary>
        /// <returns></returns>
        bool CanModifyData(Int32 funId, string userId, string language, string keyFieldVal, out string errMsg);


        /// <summary>
        /// 客户管理修改时校验客户是否已审核，已审核的客户只有负责人或管理员可修改
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="keyVal"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool IsApproveModifyData(Int32 funId, string keyVal, string userId, out string errMsg);
    }

}
