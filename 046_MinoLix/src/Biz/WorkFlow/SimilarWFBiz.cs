/*
 * Finds usable workflow templates similar to the flow a document is in: their steps, from the
 * first up to the step now waiting for the approver, must have the same review type and approval
 * post as the current flow. GetSimilarWFDS runs in a fixed order. GetActiveWFNodeID finds the
 * waiting step, then InitactiveWfNodeDS loads the current flow's steps and locates that step's
 * row. Only after that are candidate templates fetched and each compared row by row. Gnid,
 * SourceID, ApproverID, WfID and PrincipalID must be set first. wfStep, activeRowIndex and postID
 * are instance state that later calls overwrite only when a match is found, so on a reused object
 * a lookup that finds nothing keeps the previous call's value.
 */
using System;
using System.Text;
using MinoLix.Biz.Employee;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.WorkFlow
{
    public class SimilarWFBiz
    {
        #region FIELDS
        /// <summary>
        /// 当前流程的工作节点数据集
        /// </summary>
        DataSet activeWfNodeDS;

        /// <summary>
        /// 流程编号
        /// </summary>
        string wfID;

        /// <summary>
        /// 流程编号
        /// </summary>
        public string WfID
        {
            get { return wfID; }
            set { wfID = value; }
        }

        /// <summary>
        /// 流程当前步骤编号
        /// </summary>
        int wfStep;

        /// <summary>
        /// 激活节点行号
        /// </summary>
        int activeRowIndex;

        /// <summary>
        /// 激活节点行号
        /// </summary>
        public int ActiveRowIndex
        {
            get { return activeRowIndex; }
            set { activeRowIndex = value; }
        }

        /// <summary>
        /// 发起经办人编号
        /// </summary>
        string principalID;

        /// <summary>
        /// 发起经办人编号
        /// </summary>
        public string PrincipalID
        {
            get { return principalID; }
            set { principalID = value; }
        }

        /// <summary>
        /// 维护表编号
        /// </summary>
        int gnid;

        /// <summary>
        /// 维护表编号
        /// </summary>
        public int Gnid
        {
            get { return gnid; }
            set { gnid = value; }
        }


        /// <summary>
        /// 审批人员编号
        /// </summary>
        string approverID;

        /// <summary>
        /// 审批人员编号
        /// </summary>
        public string ApproverID
        {
            get { return approverID; }
            set { approverID = value; }
        }

        /// <summary>
        /// 审批单据编号
        /// </summary>
        string sourceID;

        /// <summary>
        /// 审批单据编号
        /// </summary>
        public string SourceID
        {
            get { return sourceID; }
            set { sourceID = value; }
        }

        #endregion

        public DataSet GetSimilarWFDS()
        {
            GetActiveWFNodeID(gnid, sourceID, approverID); //给wfStep 赋值
            InitactiveWfNodeDS(); //获取对应的当前工作流记录，并给activeRowIndex(第几层)赋值
            DataSet result = new DataSet();

            WorkFlowEngine wkEngine = new WorkFlowEngine();
            WorkFlowSign wfSygn = new WorkFlowSign();
            wfSygn.Gnid = gnid;
            wfSygn.KeyFieldValue = sourceID;
            wfSygn.Principal = principalID;
            wfSygn.UserId = principalID;
            // Templates are requested with the sponsor's post from the workflow instance, not the
            // current approver's post; a missing instance throws from getWFSponsorPostID.
            wfSygn.PostId = getWFSponsorPostID(gnid, sourceID, WfID);
            
            string workFlowTemplateXml;
            string errMsg;
            
            // A failed template lookup surfaces as an Exception carrying the engine's error
            // message.
            if (!wkEngine.GetUseableWorkFlowTemplate(wfSygn, out workFlowTemplateXml,out errMsg))
            {
                throw new Exception(errMsg);
            }
            result = DSXmlConvertor.GetDSFromXml(workFlowTemplateXml);               

            if (result.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in result.Tables[0].Rows)
                {
                    // The current flow itself is dropped first, so it never appears among its own
                    // similar flows. Every other candidate's steps are loaded from the database,
                    // one query per template.
                    string wfStepCandidate = dr["流程编号"].ToString();
                    if (wfStepCandidate == wfID)
                    {
                        dr.Delete();
                        continue;
                    }
                    DataSet wfNodeCandidateDS = GetWFStepDS(wfStepCandidate);
                    bool isEqual = CompareWfNodeDS(wfNodeCandidateDS.Tables[0]);
                    if (!isEqual)
                    {
                        dr.Delete();
                    }
                }
                // AcceptChanges commits the deletions made in the loop, so the returned table
                // holds only the kept templates.
                result.AcceptChanges();    
            }
            return result;
        }

        /// <summary>
        /// 比较两个工作流节点集：当前工作流节点集和待比较的工作流节点集;
        /// 如果两个工作流节点集相同，则返回true,否则返回false
        /// </summary>
        /// <param name="candidateDT"></param>
        /// <returns></returns>
        private bool CompareWfNodeDS(DataTable candidateDT)
        {
            bool result = false;
            // A candidate must have more rows than activeRowIndex and must match on rows 0 to
            // activeRowIndex inclusive. With activeRowIndex 2, it needs at least three steps, rows
            // 0, 1 and 2 are compared, and its later steps are ignored. The same rows of
            // activeWfNodeDS are read, which exist when activeRowIndex was found by
            // InitactiveWfNodeDS.
            if (candidateDT.Rows.Count<= activeRowIndex)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i <= activeRowIndex; i++)
                {
                    if (!CompareWfNodeRow(candidateDT.Rows[i],
                        activeWfNodeDS.Tables[0].Rows[i]))
                    {
                        result = false;
                        return result;
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 比较两个工作流节点行的审批方式和审批岗位编号是否相同
        /// </summary>
        /// <param name="candidateRow"></param>
        /// <param name="ActiveWFRow"></param>
        /// <returns></returns>
        private bool CompareWfNodeRow(DataRow candidateRow,
            DataRow ActiveWFRow)
        {
            bool result = false;
            // Values are compared as strings, so a DBNull in either row reads as an empty string
            // and equals an empty value in the other row.
            if (candidateRow["审批方式"].ToString() == ActiveWFRow["审批方式"].ToString()
                && candidateRow["审批岗位编号"].ToString() == ActiveWFRow["审批岗位编号"].ToString())
            {
                result = true;
            }           
            return result;
        }

        /// <summary>
        /// 更具用户名和公文编号得到当前工作流步骤编号
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="sourceID"></param>
        /// <param name="ApproverID"></param>
        private void GetActiveWFNodeID(int gnid, string sourceID, string ApproverID)
        {
            ApproveRecordDAO appDao=new ApproveRecordDAO();
            // Only the first waiting record is used. Its post goes into postID, and wfStep changes
            // only when its submit purpose is the approve text; otherwise wfStep keeps its earlier
            // value, which is 0 on a new object.
            DataSet appissueDS=appDao.GetWaitDisposalAppMoot(gnid, sourceID, ApproverID);
            if (appissueDS.Tables[0].Rows.Count > 0)
            {
                //获取对应岗位编号
                this.postID = appissueDS.Tables[0].Rows[0]["岗位编号"].ToString();
                if (appissueDS.Tables[0].Rows[0]["提交目的"].ToString() == "审批")
                {
                    this.wfStep = Convert.ToInt32(appissueDS.Tables[0].Rows[0]["流程步骤编号"]);
                }
            }  
        }

        /// <summary>
        /// 初始化当前流程的DateSet和当前流程活动工作节点的行号
        /// </summary>
        private void InitactiveWfNodeDS()
        {
            FlowStepDAO flowStepdao=new FlowStepDAO();
            activeWfNodeDS = flowStepdao.GetDataFromFlowStep(wfID);
            // activeRowIndex takes the first row whose step number equals wfStep; if none does, it
            // keeps its previous value, which the public ActiveRowIndex setter may have set.
            // Convert.ToInt32 throws on a DBNull step number.
            for (int i = 0; i < activeWfNodeDS.Tables[0].Rows.Count; i++)
            {
                if (Convert.ToInt32(activeWfNodeDS.Tables[0].Rows[i]["流程步骤编号"]) == wfStep)
                {
                    activeRowIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 获取工作节点集
        /// </summary>
        /// <param name="WFID"></param>
        /// <returns></returns>
        private DataSet GetWFStepDS(string WFID)
        {            
            FlowStepDAO flowStepdao=new FlowStepDAO();
            DataSet wfDS = flowStepdao.GetDataFromFlowStep(WFID);
            return wfDS;
        }

        #region 根据岗位编号判断工作流是否可用，主要用于相似工作流一致性操作
        /// <summary>
        /// 根据岗位编号判断工作流是否可用
        /// </summary>
        /// <param name="WfID"></param>
        /// <param name="principalID"></param>
        /// <returns></returns>
        private bool CheckWFusability(string WfID,string principalID)
        {
            bool result=false;            
            WorkFlowValidator p_wfv=new WorkFlowValidator();

            // Passes the check entirely to WorkFlowValidator.CheckWFUseable; the initial false is
            // always overwritten.
            result = p_wfv.CheckWFUseable(WfID, principalID);            
            return result;
        }


        /// <summary>
        /// 获取当前经办人的岗位列表
        /// </summary>
        /// <returns></returns>
        private string[] GetUserPostList()
        {    
            EmployeeDAO empDao = new EmployeeDAO();
            DataSet principalDS=empDao.GetEmpInfoById(principalID);
            // The principal's 岗位编号 is a comma-separated list; each post is looked up and kept only
            // if its 启用标志 reads exactly "True". For "P1,P2,P3" with P2 disabled, the builder holds
            // "P1,P3,", the trailing comma is trimmed and the result is {"P1", "P3"}. If no post
            // is enabled, the result is one empty string, not an empty array. A principal with no
            // row makes Rows[0] throw.
            string postList = principalDS.Tables[0].Rows[0]["岗位编号"].ToString();
            string[] postArr = postList.Split(',');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < postArr.Length; i++)
            {
                DataSet ds = new PostDAO().GetDSByPostId(postArr[i]);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    if (ds.Tables[0].Rows[0]["启用标志"].ToString() == "True")
                    {
                        sb.Append(postArr[i] + ",");
                    }
                }
            }
            string str = sb.ToString().TrimEnd(',');
            postArr = str.Split(','); 
            return postArr;
        }
        #endregion

        /// <summary>
        /// 用于提取流程发起人岗位编号
        /// </summary>
        /// <param name="p_Gnid"></param>
        /// <param name="p_SourceId"></param>
        /// <param name="p_WFID"></param>
        /// <returns></returns>
        private string getWFSponsorPostID(int p_Gnid, string p_SourceId, string p_WFID)
        {
            WorkFlowInstanceDAO wfinstanceDAO = new WorkFlowInstanceDAO();            
            WorkFlowInstance workFlowInstance = wfinstanceDAO.GetWorkFlowInstance(p_Gnid, p_SourceId, p_WFID);
            // A missing instance raises an Exception naming Gnid, SourceID and the flow ID instead
            // of returning null.
            if (workFlowInstance == null)
            {
                throw new Exception(StringExtension.EMFormat("获取流程发起人岗位编号失败！GNID:{0},SourceID:{1},WFID:{2}",  Gnid, sourceID.EMToString(), p_WFID.EMToString()));
            }
            return workFlowInstance.SponsorPostID;
        }
        /// <summary>
        /// 返回岗位编号
        /// </summary>
        private String postID="";
    }
}
