using System;
using RemObjects.SDK;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.EMBudgetService
{
    /// <summary>
    /// IEMBudgetService接口服务程序集
    /// </summary>
    public interface IEMBudgetService:IROService
    {
        /// <summary>
        /// 计算主表预算汇总
        /// </summary>
        /// <returns></returns>
        bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg);

        /// <summary>
        /// 计算被控制表实际执行
        /// </summary>
        /// <returns></returns>
        bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取预算的按钮
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetButtonInfos(Int32 gnid, out String dataXml, out String errMsg);

        /// <summary>
        /// 接口服务获取功能模块操作模式
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        bool GetOperatorMode(Int32 funId);

        /// <summary>
        /// 校验预算控制及保存状态
        /// </summary>
        /// <param name="masterFunId"></param>
        /// <param name="masterData"></param> 
        /// <param name="EditMode"></param>
        /// <param name="OperatorMode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CheckedBudgetControlled(Int32 masterFunId, String masterData, String EditMode, Int32 OperatorMode, out String errMsg);
    }
}
