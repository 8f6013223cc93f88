namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 合同编号的常量值
    /// </summary>
    internal class Const
    {

        /// <summary>
        /// 未通过审批会签
        /// </summary>
        internal const string VERIFY_STATE = "未通过审批会签";

        /// <summary>
        /// 废弃的合同编号
        /// </summary>
        internal const string UPDATE_DEAFT_CONTRACT_ID = "废弃的合同编号";

    }
}
