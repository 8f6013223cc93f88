/*
 * Carries the data for a DelegateFreeCreatApproveRecord handler: the approver ID list, the approve
 * record ID list, the FreeWorkFlowNode concerned and the DbTransaction in use. Every property is a
 * plain get/set over its backing field with no checks, so any of them may be null unless the code
 * raising the event sets it.
 */
using System;
using MinoLix.DataModel.WorkFlow;

using System.Data.Common;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 创建自由工作流的审批记录事件
    /// </summary>
    public class CreatFreeAppRecordEventArgs: EventArgs
    {
        private string approverIDList;

        /// <summary>
        /// 审批人员ID列表
        /// </summary>
        public string ApproverIDList
        {
            get { return approverIDList; }
            set { approverIDList = value; }
        }
        private string appRecordIDList;

        public string AppRecordIDList
        {
            get { return appRecordIDList; }
            set { appRecordIDList = value; }
        }
        private FreeWorkFlowNode wfNode;

        public FreeWorkFlowNode WfNode
        {
            get { return wfNode; }
            set { wfNode = value; }
        }
        private DbTransaction transaction;

        public DbTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

    }
}
