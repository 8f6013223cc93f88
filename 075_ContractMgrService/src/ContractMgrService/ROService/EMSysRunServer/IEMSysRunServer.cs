using System;

using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.EMSysRunServer
{
    /// <summary>
    /// 系统信息配置接口
    /// </summary>
    public interface IEMSysRunServer:IROService
    {
        /// <summary>
        /// 获取流程审批模式
        /// </summary>
        /// <param name="wftype"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        int GetEMWFType(out String ErrMsg);
        /// <summary>
        /// 比较表文件类型，1.DOC 2.RTF
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        int GetWordCompareType(out String ErrMsg);

        /// <summary>
        /// 合同管理软件版本编码,返回编码字符串,例如 商品用:FA
        /// 暂时只有商品用的编码.
        /// </summary> 
        /// <param name="query"></param> 
        /// <returns></returns>
        String GetContractApplicationEdition(out String ErrMsg);
    }
}
