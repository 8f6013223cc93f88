/*
 * Carries the data for a DelegateFreeCreatMootRecord handler: an array of FreeWorkFlowNode items
 * and the DbTransaction in use, both as plain properties with no checks, so either may be null.
 */
using System;
using MinoLix.DataModel.WorkFlow;
using System.Data.Common;
namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 创建自由工作流固定回退节点事件类
    /// </summary>
    public class CreatFreeMootRecordEventArgs:EventArgs
    {
        private FreeWorkFlowNode[] wfNodeArray;

        public FreeWorkFlowNode[] WfNodeArray
        {
            get { return wfNodeArray; }
            set { wfNodeArray = value; }
        }
        private DbTransaction transaction;

        public DbTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }
    }
}
