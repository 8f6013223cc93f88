/*
 * Reads rows of the workflow step table (流程步骤表) for one workflow template, identified by 流程编号. It
 * returns a step count, full or display-column step lists, a single step, the first step of node
 * type 中间节点, or the steps after a given step number. Every method clears the inherited ParamList
 * before binding its values, then builds SQL with SqlUtil and runs it through DaoService. Because
 * of this, calls on one instance do not carry parameters over to each other.
 */
using MinoLix.Util.Str;
using System.Data;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 处理表 流程步骤的数据访问层
    /// </summary>
    public class FlowStepDAO : DAOBase
    {
        /// <summary>
        /// 返回指定流程的步骤数
        /// </summary>
        /// <param name="workflowTemplateID">流程编号</param>
        /// <returns>步骤数</returns>
        public int GetCountFromFlowStep(string workflowTemplateID)
        {
            string sql = SqlUtil.GetSelSql("COUNT(*)", "流程步骤表", "流程编号=@workflowTemplateID");
            this.ParamList.Clear();
            this.ParamList.Add("@workflowTemplateID", workflowTemplateID);
            // COUNT(*) is cast directly to int, and a template with no steps gives 0.
            return (int)this.DaoService.ExecuteScalar(CommandType.Text, sql, this.ParamList);
        }
        /// <summary>
        /// 用于得到所有信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataFromFlowStep(string workflowTemplateID)
        {
            string sql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workflowTemplateID", "流程步骤编号");
            this.ParamList.Clear();
            this.ParamList.Add("@workflowTemplateID", workflowTemplateID);
            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
        /// <summary>
        /// 页面显示
        /// </summary>
        /// <param name="workflowTemplateID"></param>
        /// <returns></returns>
        public DataSet GetDisplayDataFromFlowStep(string workflowTemplateID)
        {
            string sql = SqlUtil.GetSelSql("流程步骤编号,审批方式,节点名称,节点类别,审批岗位名称,同步节点编号,执行条件", "流程步骤表", "流程编号=@workflowTemplateID");
            this.ParamList.Clear();
            this.ParamList.Add("@workflowTemplateID", workflowTemplateID);
            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 指定步骤功能
        /// </summary>
        /// <param name="workflowTemplateID">流程编号</param>
        /// <param name="flowNodeID">流程步骤</param>
        /// <returns></returns>
        public DataSet GetDataFromFlowStep(string workflowTemplateID, int flowNodeID)
        {
            string sql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workflowTemplateID AND 流程步骤编号=@flowNodeID");
            this.ParamList.Clear();
            this.ParamList.Add("@workflowTemplateID", workflowTemplateID);
            // Both the template and the step number must match, so only rows for that one step
            // number come back.
            this.ParamList.Add("@flowNodeID", flowNodeID);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 查找工作流模板的第一个中间步骤
        /// </summary>
        /// <param name="workflowTemplateID">流程编号</param>
        /// <returns></returns>
        public DataSet GetWFFirstNodeInfo(string workflowTemplateID)
        {
            // ORDER BY is carried inside the condition string, so TOP 1 picks the lowest-numbered
            // step whose type is 中间节点. For example, if step 1 is another type and steps 2 and 3
            // are both 中间节点, step 2 is returned.
            string sql = SqlUtil.GetSelSql("TOP 1 * ", "流程步骤表", "流程编号=@workflowTemplateID AND 节点类别=@nodeType ORDER BY 流程步骤编号");
            this.ParamList.Clear();
            this.ParamList.Add("@workflowTemplateID", workflowTemplateID);
            this.ParamList.Add("@nodeType", "中间节点");

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 获取工作流的未执行步骤。判断流程的执行条件是否满足时使用
        /// </summary>
        /// <param name="workFlowID"></param>
        /// <param name="flowStep"></param>
        /// <returns></returns>
        public DataSet GetUnAppWorkFlowStep(string workFlowID, int flowStep)
        {
            // The strict > returns only the steps after flowStep, so flowStep 2 yields steps 3, 4
            // and onward but not step 2 itself. workFlowID is bound to the same
            // @workflowTemplateID name that the other queries use.
            string sql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workflowTemplateID AND 流程步骤编号>@flowNodeID");
            this.ParamList.Clear() ;
            this.ParamList.Add("@workflowTemplateID", workFlowID);
            this.ParamList.Add("@flowNodeID", flowStep);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
    }
}
