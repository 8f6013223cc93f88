using System;
using System.Data;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 审批人要传入用的传类
    /// </summary>
    public class ExecuteApproveEventArgs : EventArgs
    {
        /// <summary>
        /// 与功能相关的数据集
        /// </summary>
        public DataSet dataSetApp;

        /// <summary>
        /// 审批结果 [必填]
        /// </summary>
        public string ApproveResult = string.Empty;
        /// <summary>
        /// 审批意见 [选填]
        /// </summary>
        public string Mind = string.Empty;
        /// <summary>
        /// 签章内容 [选填]
        /// </summary>
        public string AppText = string.Empty;
        /// <summary>
        /// 审批结果附件 [选填]
        /// </summary>
        public byte[] annex;
        /// <summary>
        /// 输出节点审批人相关xml信息
        /// </summary>
        public string OutXmlEmpInfo = string.Empty;

        /// <summary>
        /// 允许修改数据比数
        /// </summary>
        public int modifyLimit;
        /// <summary>
        /// 是否终止流程
        /// </summary>
        public bool IsStopWF;
        /// <summary>
        /// 附件名称
        /// </summary>
        public string annexName = string.Empty;
        /// <summary>
        /// 审批人ID
        /// </summary>
        public string AppEmpID = string.Empty;
    }
}
