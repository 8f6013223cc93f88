using RemObjects.SDK;

namespace ContractMgrService.ROService.EMSysRunServer
{
   /// <summary>
   /// Runtime switches read by the web tier; the integer codes of each method are a fixed contract
   /// with callers, so adding a code needs every caller updated.
   /// </summary>
   public interface IEMSysRunServer : IROService
    {

        /// <summary>
        /// 获取工作流使用类型（0不使用工作流，1使用公共工作流，2使用流程工作流）
        /// </summary>
        /// <param name="ErrMsg">异常信息</param>
        /// <returns>工作流使用类型</returns>
        int GetEMWFType(out string ErrMsg);

        /// <summary>
        /// 获取套红保存类型（0不使用套红，1本地保存，2保存到附件，3不使用套红直接保存附件）
        /// </summary>
        /// <param name="ErrMsg">异常信息</param>
        /// <returns>套红保存类型</returns>
        int GetWordCompareType(out string ErrMsg);


        /// <summary>
        /// 获取合同应用版本
        /// </summary>
        /// <param name="ErrMsg">异常信息</param>
        /// <returns>合同应用版本</returns>
        string GetContractApplicationEdition(out string ErrMsg);

    }
}
