/*
 * Defines the enums and event delegates used by the runtime workflow, a factory that builds the
 * right runtime workflow object for a document, and helpers that turn workflow state values into
 * display text. The factory reads the document's approve records once. It decides from the flow
 * type of the last record whether the flow is free or conditional, then passes both the
 * WorkFlowSign and that DataSet to the chosen class.
 */
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.Biz.CommonModel;

using MinoLix.Biz.Employee;
using System.Data.Common;

namespace MinoLix.Biz.WorkFlow
{
    public enum AppDepArea
    {
        None = 0,
        CurrentDepartment = 1,
        UplevelDepartment = 2,
        /// <summary>
        /// CurrentOrUplevelDepartment is 3, which is the bitwise OR of CurrentDepartment (1) and
        /// UplevelDepartment (2), though the enum carries no Flags attribute.
        /// </summary>
        CurrentOrUplevelDepartment = 3,
    }

    public enum AppDepReferenceType
    {
        None = 0,
        SponsoringNode = 1,
        CurrentNode = 2,
    }

    public enum FlowNodeShapeType
    {
        RoundedRectangle = 0,
        Rectangle = 1,
        Diamond = 2,
    }

    public delegate void DelegateCreatApproveRecord(CreatAppRecordEventArgs e);

    /// <summary>
    ///创建自由工作流的审批记录事件
    /// </summary>
    public delegate void DelegateFreeCreatApproveRecord(CreatFreeAppRecordEventArgs e);

    /// <summary>
    ///创建生成自由工作流固定回退节点审批记录事件
    /// </summary>
    public delegate void DelegateFreeCreatMootRecord(CreatFreeMootRecordEventArgs e);

    public delegate void DelegateExecuteApprove(ExecuteApproveEventArgs e);

    /// <summary>
    /// 运行时的工作流
    /// </summary>
    public static class RuntimeWorkflowFactory
    {
        /// <summary>
        /// Only the last row's 流程类型 decides the class: if earlier records say conditional and the
        /// last one says free workflow, a FreeRuntimeWorkFlow is built. The first table must hold
        /// at least one row; with none, iRow - 1 is -1 and the row lookup throws.
        /// </summary>
        public static AbsRuntimeWorkFlow CreatRuntimeWorkFlow(
            WorkFlowSign workFlowSign)
        {
            
            AbsRuntimeWorkFlow runtimeWorkflow=null;

            //获取流程类型，判断为自由工作流还是条件工作流
            DataSet approveRecordDS = new ApproveRecordDAO().GetDataSetFromApproveRecord(workFlowSign);
            //获取流程最后一个步骤类型
            int iRow = approveRecordDS.Tables[0].Rows.Count;
            if (approveRecordDS.Tables[0].Rows[iRow - 1]["流程类型"].ToString()
                == "自由工作流")
            {
                runtimeWorkflow = new FreeRuntimeWorkFlow(workFlowSign, approveRecordDS);
            }
            else
            {
                runtimeWorkflow = new RuntimeWorkFlow(workFlowSign, approveRecordDS);
            }
            return runtimeWorkflow;
        }
    }

    /// <summary>
    /// 工作流实用对象
    /// </summary>
    public static class WorkFlowUtil
    {
        /// <summary>
        /// 得到工作流运行阶段的文本描述
        /// </summary>
        /// <param name="wfRunningState"></param>
        /// <returns></returns>
        public static string GetStrWFRunningStage(WFRunningStage wfRunningState)
        {
            string strWFRunningStage = "";
            // Any WFRunningStage value not listed in the switch yields an empty string rather than
            // an error.
            switch (wfRunningState)
            {
                case WFRunningStage.InApprove:
                    strWFRunningStage = "在审批会签中";
                    break;
                case WFRunningStage.ApproveEnd:
                    strWFRunningStage = "流程终审";
                    break;
                case WFRunningStage.UnApprove:
                    strWFRunningStage = "未审批";
                    break;
            }
            return strWFRunningStage;
        }

        /// <summary>
        /// 得到工作流运行结束的文本描述
        /// </summary>
        /// <param name="wfAppEndState"></param>
        /// <returns></returns>
        public static string GetStrWFEndState(WFAppEndState wfAppEndState)
        {
            string strWFAppEndState = "";
            // As above, any WFAppEndState other than the two listed maps to an empty string.
            switch (wfAppEndState)
            {
                case WFAppEndState.FailApprove:
                    strWFAppEndState = "未通过审批会签";
                    break;
                case WFAppEndState.PassApprove:
                    strWFAppEndState = "通过审批会签";
                    break;
            }
            return strWFAppEndState;
        }
    }
}
