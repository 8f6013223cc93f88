namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 常量类
    /// </summary>
    class Const
    {
        /// <summary>
        /// 未通过审批
        /// </summary>
        internal const string VERIFY_STATE = "未通过审批会签";
        /// <summary>
        /// 合同编号废弃修改
        /// </summary>
        internal const string UPDATE_DEAFT_CONTRACT_ID = "废弃的合同编号";
    }
}
