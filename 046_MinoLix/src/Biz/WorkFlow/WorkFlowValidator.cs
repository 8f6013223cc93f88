using System;
using System.Data;
using System.Linq;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using MinoLix.Util.DS;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 判断工作流对某经办人是否可用
    /// </summary>
    public class WorkFlowValidator
    {
        /// <summary>
        /// The flow must exist and be started (状态), and when it names permitted posts
        /// (允许使用岗位编号) the principal must hold one of them.
        /// </summary>
        public bool CheckWFUseable(string workFlowID, string principalID)
        {
            DataSet dsWorkFlow = new WorkFlowDAO().GetDataSetFromWorkFlowByID(workFlowID);
            if (DataSetUtil.IsEmptyRows(dsWorkFlow))
            {
                return false;
            }
            DataRow drWorkFlow = dsWorkFlow.Tables[0].Rows[0];
            if (!drWorkFlow.EMGet<bool>("状态"))
            {
                return false;
            }
            string[] permitPosts = drWorkFlow["允许使用岗位编号"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (permitPosts.Length == 0)
            {
                return true;
            }
            DataSet dsEmp = new EmployeeDAO().GetEmpInfoById(principalID);
            if (DataSetUtil.IsEmptyRows(dsEmp))
            {
                return false;
            }
            string[] empPosts = dsEmp.Tables[0].Rows[0]["岗位编号"].ToString().Split(',');
            return empPosts.Intersect(permitPosts).Any();
        }
    }
}
