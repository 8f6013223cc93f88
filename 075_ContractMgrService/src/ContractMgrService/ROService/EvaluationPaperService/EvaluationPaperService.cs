/*
 * Exposes the evaluation-paper operations as a RemObjects SDK service. Each interface method
 * passes its arguments unchanged to one EvaluationPaperBL object and returns that object's bool
 * result and out values as they are. The object is built in the constructor, so all calls on one
 * service instance share it. No method here checks or changes its input, so null or malformed ids
 * and XML reach the business layer directly. Errors come back through the errMsg out parameter,
 * not through exceptions raised here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.EvaluationPaper;

namespace ContractMgrService.ROService.EvaluationPaperService
{
    /// <summary>
    /// Summary description for EvaluationPaperService.
    /// </summary>
    [Service(Name = "EvaluationPaperService", InvokerClass = typeof(EvaluationPaperService_Invoker), ActivatorClass = typeof(EvaluationPaperService_Activator))]
    [StandardClassFactory]
    public class EvaluationPaperService : Service, IEvaluationPaperService
    {
        /// <summary>
        /// Nothing in this class assigns a container, so this stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared by every forwarding method of this instance; all validation, data access and XML
        /// building happen in this object.
        /// </summary>
        EvaluationPaperBL bl;
        public EvaluationPaperService()
        {
            // This constructor is used when instances are automatically created by the server runtime.
            // The Container property will automatically be filled with a new container, to which 
            // non-visual components such as the Server and MessageFile (when/if used) are added.
            InitializeComponent();
            // Built after InitializeComponent, once per service object, so how often it is rebuilt
            // follows the class factory attribute on the class.
            bl = new EvaluationPaperBL();
        }

        #region Component Designer generated code
        /// <summary>
        /// The debugger steps over this method; its body is empty, so it adds nothing to
        /// construction.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer,
            // where other managed objects may already be gone.
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both paths so the Service base class always gets to release its own
            // resources.
            base.Dispose(aDisposing);
        }

        #region IEvaluationPaperService 成员

        /// <summary>
        /// Both ids go to the business layer unchecked; the bool and errMsg come back exactly as it
        /// sets them.
        /// </summary>
        public virtual bool DeletePartAndQuestion(string testID, string partID, out string errMsg)
        {
            return bl.DeletePartAndQuestion(testID, partID, out errMsg);
        }

       

        /// <summary>
        /// The ids travel as one string; how it is split into single ids is decided by the business
        /// layer.
        /// </summary>
        public virtual bool GetQuestionsByIds(string idString, out string dataXml, out string errMsg)
        {
            return bl.GetQuestionsByIds(idString, out dataXml, out errMsg);
        }
        /// <summary>
        /// The flag is passed through as is; its effect on which questions are returned is set in
        /// the business layer.
        /// </summary>
        public virtual bool GetAllQuestions(bool flag, out string dataXml, out string errMsg)
        {
            return bl.GetAllQuestions(flag, out dataXml, out errMsg);
        }

        public virtual bool GetQuestionsByGUID(string guid, out string dataXml, out string errMsg)
        {
            return bl.GetQuestionsByGUID(guid,out dataXml,out errMsg);
        }

        /// <summary>
        /// Same inputs as GetPartAndQuestions, but it calls a different business method, so the two
        /// can return different XML.
        /// </summary>
        public virtual bool GetQuestionsByPartId(string paperId, string partId, out string dataXml, out string errMsg)
        {
            return bl.GetQuestionsByPartId(paperId, partId, out dataXml, out errMsg);
        }

        public virtual bool GetQuestionsByPaperId(string paperId, out string dataXml, out string errMsg)
        {
            return bl.GetQuestionsByPaperId(paperId, out dataXml, out errMsg);
        }

        public virtual bool GetQuestionItemsByQId(string qId, out string dataXml, out string errMsg)
        {
            return bl.GetQuestionItemsByQId(qId, out dataXml, out errMsg);
        }

        public virtual bool GetPartAndQuestions(string paperId, string partId, out string dataXml, out string errMsg)
        {
            return bl.GetPartAndQuestions(paperId, partId, out dataXml, out errMsg);
        }

        /// <summary>
        /// The whole change arrives as one serialized string, so its format must match what the
        /// business layer parses.
        /// </summary>
        public virtual bool UpdatePartQuestions(string inputData, out string errMsg)
        {
            return bl.UpdatePartQuestions(inputData, out errMsg);
        }

        /// <summary>
        /// Takes both paper and part id, unlike DeletePartAndQuestion, which names the paper as a
        /// test id.
        /// </summary>
        public virtual bool DeletePartQuestions(string paperId, string partId, out string errMsg)
        {
            return bl.DeletePartQuestions(paperId, partId, out errMsg);
        }

        public virtual bool GenerateProjResult(string evalProjId, out string errMsg)
        {
            return bl.GenerateProjResult(evalProjId, out errMsg);
        }

        public virtual bool AddPaperPart(string inputData, out string errMsg)
        {
            return bl.AddPaperPart(inputData, out errMsg);
        }

        public virtual bool GetPartsByPaperId(string paperId, out string dataXml, out string errMsg)
        {
            return bl.GetPartsByPaperId(paperId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Returns three separate XML strings in one call, so the client gets parts, test data and
        /// options in a single round trip.
        /// </summary>
        public virtual bool GetTestContent(string testID, out string partXml, out string testXml, out string selectXml, out string errMsg)
        {
             return bl.GetTestContent(testID, out partXml, out testXml, out selectXml, out errMsg);
        }

        public virtual bool UpdateTestResult(string itemID, string testID, string userID, string testObj, string testRelation, int testCount, string testObjName, DateTime startTime, string resultDetailXml, out string errMsg)
        {
            // Ten values are passed in declaration order; most are strings, so swapping two of
            // them would still compile but store the wrong data.
            return bl.UpdateTestResult(itemID, testID, userID, testObj, testRelation, testCount, testObjName, startTime, resultDetailXml, out errMsg);
        }

        public virtual bool UpdatePart(string testID, string partXml, out string errMsg)
        {
            return bl.UpdatePart(testID, partXml, out errMsg);
        }

        public virtual bool GetTestStandard(string testID, string itemID, out string dataXml, out string errMsg)
        {
            return bl.GetTestStandard(testID, itemID, out dataXml, out errMsg);
        }

        public virtual bool GetTestInfo(string itemID, string testID, string userID, out string itemName, out string userName, out string realUserID, out int targetGNID, out string errMsg)
        {
            // Fills five out values in one call; they are only meaningful when the result is true.
            return bl.GetTestInfo(itemID, testID, userID, out  itemName, out  userName, out  realUserID, out  targetGNID, out  errMsg);
        }

        public virtual bool GetTestObj(string itemID, string userID, string testID, out string dataXml, out string errMsg)
        {
            return bl.GetTestObj(itemID, userID, testID, out dataXml, out errMsg);
        }

        public virtual bool GetTestResult(string testExecID, out string dataXml, out string errMsg)
        {
            return bl.GetTestResult(testExecID, out dataXml, out errMsg);
        }

        public virtual bool SendRemindMsg(string evalProjId, string sender, out string errMsg)
        {
            return bl.SendRemindMsg(evalProjId, sender, out errMsg);
        }
        public virtual bool SetEvalProjStatus(string projId, bool status, out string errMsg)
        {
            // The bool is passed straight through; how true and false map to a stored project
            // status is set in the business layer.
            return bl.SetEvalProjStatus(projId, status, out errMsg);
        }
        public virtual bool GetEvalResultId(string evalProjId, string EvalPaperId, string targetId, out string evalResultId, out string errMsg)
        {
            return bl.GetEvalResultId(evalProjId, EvalPaperId, targetId, out evalResultId, out errMsg);
        }


        #endregion

        #region IEvaluationPaperService 成员


        public virtual bool DeleteEcecRemind(string sourceID, string userID, out string errMsg)
        {
            // The method name is used as it stands in the business layer, so both must change
            // together.
            return bl.DeleteEcecRemind(sourceID, userID, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool GetTestResultBrowse(string itemID, string itemResultID, out string dataXml, out string errMsg)
        {
            return bl.GetTestResultBrowse(itemID, itemResultID, out dataXml, out errMsg);
        }



        #endregion

        #region IEvaluationPaperService 成员
        //查找当前项目中是否存在审核人
        public virtual bool GetCheckProjectEnable(string itemID, out string errMsg)
        {
            // The bool result itself carries the answer; errMsg explains a failure.
            return bl.GetCheckProjectEnable(itemID, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool GetEnabledProject(string itemID, out string errMsg)
        {
            return bl.GetCheckProjectEnable(itemID, out errMsg);
        }

        public virtual bool GetTestOutSidePerson(out string dataXml, out string errMsg)
        {
            // Takes no filter, so the returned XML covers the whole list the business layer
            // selects.
            return bl.GetTestOutSidePerson(out dataXml, out errMsg);
        }

        public virtual bool GetTimeLimitExpert(out string dataXml, out string errMsg)
        {
            return bl.GetTimeLimitExpert(out dataXml, out errMsg);
        }

        public virtual bool GetModulePartakePerson(out string dataXml, out string errMsg)
        {
            return bl.GetModulePartakePerson(out dataXml, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool CheckEvalProjFinished(string evalProjId, out string errMsg)
        {
            return bl.CheckEvalProjFinished(evalProjId, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool GetEMExportAndSourceFieldRelate(int ID, out string dataXml, out string errMsg)
        {
            // The only method here keyed by an int id rather than a string.
            return bl.GetEMExportAndSourceFieldRelate(ID, out dataXml, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool GetEvalProjDetail(string evalProjId,string evalPaperId,out string dataXml, out string errMsg)
        {
            return bl.GetEvalProjDetail(evalProjId, evalPaperId, out dataXml, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        //获取 testExecID
        public virtual bool GetTestExecID(string projectID, string userID, string testID, string objID, out string testExecID)
        {
            // Has no errMsg out parameter, so a caller gets only the bool and the id and cannot
            // learn why a lookup failed.
            return bl.GetTestExecID(projectID, userID, testID, objID, out testExecID);
        }

        #endregion

        #region IEvaluationPaperService 成员

        //假如是发起人 获得此项目所有被测对象列表 
        public virtual bool GetEvalTargets(string evalProjId, out string dataXml, out string errMsg)
        {
            // The business layer decides which targets are returned for the given project.
            return bl.GetEvalTargets(evalProjId, out dataXml, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        //查询在试卷是否被授权 true为可以删除
        public virtual bool CheckPaperModifyEnable(string paperID, out string errMsg)
        {
            // The bool result is the permission answer; errMsg is set by the business layer.
            return bl.CheckPaperModifyEnable(paperID, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool CheckPaperQuestionExist(string paperId, string qIdString, out string errMsg)
        {
            return bl.CheckPaperQuestionExist(paperId, qIdString, out errMsg);
        }

        #endregion
        //-------------审核---------------
        #region IEvaluationPaperService 成员

        //修改审核人
        public virtual bool ModifyReviewUser(string principalID, string projectID, int GNID, string userIDList, string userNameList, out string errMsg)
        {
            // User ids and names come as two separate list strings; keeping them in matching order
            // is left to the caller and the business layer.
            return bl.ModifyReviewUser( principalID,  projectID,  GNID,  userIDList,  userNameList, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员
        //通过ProjectID获取参与人列表
        public virtual bool GetExeUserByProjectID(string projectID, out string dataXml, out string errMsg)
        {
            return bl.GetExeUserByProjectID(projectID, out dataXml, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员
        //锁定审核人
        public virtual bool LockReviewUser(int GNID, string sourceID, string userID, out string errMsg)
        {
            // GNID is an int, unlike the string ids used elsewhere for the same review flow.
            return bl.LockReviewUser(GNID, sourceID, userID, out errMsg);
        }

        #endregion
        #region IEvaluationPaperService 成员

        public virtual bool GetTestExecInfo(string testID, string itemID, string userID, out string itemName, out string userName, out string errMsg)
        {
            return bl.GetTestExecInfo(testID, itemID, userID, out itemName, out userName, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool reviewTestPaper(string testID, string execPaperID, string userID, string itemID, string questionXml, int count, out string errMsg)
        {
            // The lower-case name is part of the service interface, so clients call it exactly
            // this way.
            return bl.reviewTestPaper(testID, execPaperID, userID, itemID, questionXml, count, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool DeleteLockForReview(string sourceID, string userID, out string errMsg)
        {
            // Works with LockReviewUser; both identify the review by sourceID and userID.
            return bl.DeleteLockForReview(sourceID, userID, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员

        public virtual bool CheckEvalProjDetailFinished(string projID, string paperID, out string errMsg)
        {
            return bl.CheckEvalProjDetailFinished(projID, paperID, out errMsg);
        }

        #endregion

        #region IEvaluationPaperService 成员
        //状态 0：启用 1：评审 2：归档
        public virtual bool UpdatePaperStatus(string paperID, int status, out string errMsg)
        {
            // The status is not range checked here, so any int reaches the business layer.
            return bl.UpdatePaperStatus(paperID,  status,  out  errMsg);
        }

        #endregion
    }
}
