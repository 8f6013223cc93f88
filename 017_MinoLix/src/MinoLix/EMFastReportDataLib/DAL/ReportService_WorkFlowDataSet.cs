/*
 * Queries workflow tables for reports. Each method builds a SELECT through SqlUtil.GetSelSql,
 * resets the inherited ParamList, binds its own parameters and returns the DataSet from
 * dataAccess. FunId must be set before GetPrepareShenPiHuiQianHistory is called, because that
 * query filters on it. The other methods take their keys as arguments. All methods share
 * ParamList, so each call clears it before adding its own parameters.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.EMFastReportDataLib.DAL
{
    /// <summary>
    /// 连接工作流相关的dataset
    /// </summary>
    public class ReportService_WorkFlowDataSet : FRDataAccessBase
    {
        /// <summary>
        /// Function number read only by GetPrepareShenPiHuiQianHistory; it stays 0 until FunId is
        /// set.
        /// </summary>
        private int _funId;

        /// <summary>
        /// 功能编号
        /// </summary>
        public int FunId
        {
            get { return _funId; }
            set { _funId = value; }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ReportService_WorkFlowDataSet() { }

        /// <summary>
        /// 获取预审过程的流程审批记录
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public DataSet GetPrepareShenPiHuiQianHistory(string sourceID)
        {
            // Keeps only records whose 提交目的 is one of four approval or countersign kinds, ordered
            // by 本次流程序号 so the history comes out in step order.
            string strSelSql = SqlUtil.GetSelSql(null, "审批记录表", "来源编号=@ParaSourceID and 功能编号=@paraGNID and (提交目的='审批' OR 提交目的='岗位审批' OR 提交目的='会签' OR 提交目的='并行审批' )", "本次流程序号");
            // Clearing drops parameters left by an earlier call on this instance, which would
            // otherwise be sent with this query.
            ParamList.Clear();
            ParamList.Add("@ParaSourceID", sourceID);
            ParamList.Add("@paraGNID", _funId);
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }

        /// <summary>
        /// 按工作流程编号查询
        /// </summary>
        /// <param name="workflowcode"></param>
        /// <returns></returns>
        public DataSet GetWorkFlowByKeyValue(string workflowcode)
        {
            // Steps come back ordered by 流程步骤编号, so callers can read them in step sequence.
            string strSelSql = SqlUtil.GetSelSql(null, "流程步骤表", "流程编号=@workflowcode", "流程步骤编号");
            ParamList.Clear();
            ParamList.Add("@workflowcode", workflowcode);
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }

        /// <summary>
        /// 按功能号查询工作流程
        /// </summary>
        /// <param name="funid"></param>
        /// <returns></returns>
        public DataSet GetWorkFlow(int funid)
        {
            // Unlike the step query, no ordering column is passed, so several active flows for one
            // function come back in whatever order the database returns.
            string strSelSql = SqlUtil.GetSelSql(null, "工作流程表", "功能编号=@funId and 状态=@wfstate");
            ParamList.Clear();
            ParamList.Add("@funId", funid);
            ParamList.Add("@wfstate", true);//设定为有效的流程
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }

        /// <summary>
        /// 按功能号查询多分支工作流中的项目
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataSet GetBranchWorkFlowByFuncId(int funcId)
        {
            string strSelSql = SqlUtil.GetSelSql("流程编号,流程名称,报表使用岗位列表,报表使用岗位编号", "多分支工作流程表", "功能编号=@funId and 状态=@wfstate");
            ParamList.Clear();
            ParamList.Add("@funId", funcId);
            ParamList.Add("@wfstate", true);//设定为有效的流程
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }

        /// <summary>
        /// 按流程Id查询多分支工作流中的项目
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public DataSet GetBranchWorkFlowByWorkFlowId(string workFlowId)
        {
            // Same columns as GetBranchWorkFlowByFuncId but without the 状态 filter, so inactive
            // branch flows are returned too.
            string strSelSql = SqlUtil.GetSelSql("流程编号,流程名称,报表使用岗位列表,报表使用岗位编号", "多分支工作流程表", "流程编号=@workFlowId");
            ParamList.Clear();
            ParamList.Add("@workFlowId", workFlowId);
            return dataAccess.GetDBDataSet(strSelSql, ParamList);
        }

    }
}
