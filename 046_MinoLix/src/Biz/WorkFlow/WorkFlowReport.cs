using System.Data;
using MinoLix.DA.WorkFlow;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 审批结果报告
    /// </summary>
    public static class WorkFlowReport
    {
        /// <summary>
        /// Keeps the approval records of the flow as the record's result summary
        /// (审批会签结果摘要表), which the report service reads back as a data set.
        /// </summary>
        public static void SaveAppResultReport(WorkFlowSign workFlowSign, DataSet dsApp)
        {
            new AppMootResultSummaryDAO().InsertTable(workFlowSign.Gnid, workFlowSign.KeyFieldValue, DSXmlConvertor.GetXmlFromDS(dsApp));
        }
    }
}
