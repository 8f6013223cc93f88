/*
 * Business-layer facade over evaluation papers, their parts and questions, test execution, results
 * and reminders. Nearly every public method forwards its arguments to the single
 * EvaluationPaperDAO built in the constructor and hands back the DAO's bool and out values
 * unchanged, so a false return with errMsg is the normal failure signal. A few methods add logic
 * of their own. GetQuestionsByGUID and UpdatePaperStatus turn exceptions into a logged errMsg.
 * GenerateProjResult runs the result disposer only after the DAO confirms every evaluator has
 * answered. SendRemindMsg reads project rows, maps outside evaluators, sends reminders through
 * BaseRemind and marks each paper as reminded, and ModifyReviewUser updates reviewers and then
 * reminds them.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.Util;

using BraleTor;


using ContractMgrService.ROService.Logic.Common;
using MinoLix.Util.DS;

using ContractMgrService.ROService.RemindServer;

namespace ContractMgrService.ROService.Logic.EvaluationPaper
{
    /// <summary>
    /// 功能：包括从数据库中得到 评测题、项目评测人;
    /// 保存评测试卷及题目项;
    /// 披露结果;
    /// 项目发送提醒;
    /// 评测结果查询
    /// </summary>
    internal class EvaluationPaperBL
    {
        /// <summary>
        /// The one DAO instance every method below goes through; it is assigned only in the
        /// constructor, so all calls on a given BL object share it.
        /// </summary>
        private Logic.EvaluationPaper.EvaluationPaperDAO dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperBL()
        {
            dao = new ContractMgrService.ROService.Logic.EvaluationPaper.EvaluationPaperDAO();
        }

        /// <summary>
        /// 评测题
        /// </summary>
        /// <param name="guid">连接字符串的GUID</param>
        /// <param name="dataXml">导出的Xml</param>
        /// <param name="errMsg">异常信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetQuestionsByGUID(string guid, out string dataXml, out string errMsg)
        {
            bool returnValue;
            try
            {
                returnValue = dao.GetQuestionsByGUID(guid, out dataXml, out errMsg);
            }
            catch (Exception ex)
            {
                // Out parameters must be assigned before returning, so on an exception dataXml is
                // reset to an empty string and errMsg carries the exception text, while the
                // exception itself is logged.
                dataXml = "";
                errMsg = ex.Message;
                ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
            return returnValue;
        }

        /// <summary>
        /// Like most pass-through methods here, this has no try/catch, so an exception thrown
        /// inside the DAO reaches the caller instead of becoming errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestStandard(string testID, string itemID, out string dataXml, out string errMsg)
        {
            return dao.GetTestStandard(testID, itemID, out dataXml,out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetQuestionsByPartId(string paperId, string partId, out string dataXml, out string errMsg)
        {
            // Shares GetQuestionsForOnePaper with GetQuestionsByPaperId; this variant passes the
            // caller's part id through.
            return dao.GetQuestionsForOnePaper(paperId, partId, out dataXml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetQuestionsByPaperId(string paperId, out string dataXml, out string errMsg)
        {
            // Same DAO call as GetQuestionsByPartId, differing only in passing an empty string as
            // the part id.
            return dao.GetQuestionsForOnePaper(paperId, "", out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetPartsByPaperId(string paperId, out string dataXml, out string errMsg)
        {
            return dao.GetPartsByPaperId(paperId, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddPaperPart(string inputData, out string errMsg)
        {
            return dao.AddPaperPart(inputData,  out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetQuestionsByIds(string idString, out string dataXml, out string errMsg)
        {
            return dao.GetQuestionsByIds(idString, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetQuestionItemsByQId(string qId, out string dataXml, out string errMsg)
        {
            return dao.GetQuestionItemsByQId(qId,  out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetAllQuestions(bool flag, out string dataXml, out string errMsg)
        {
            return dao.GetAllQuestions(flag, out dataXml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetPartAndQuestions(string paperId, string partId, out string dataXml, out string errMsg)
        {
            return dao.GetPartAndQuestions(paperId, partId, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdatePartQuestions(string inputData, out string errMsg)
        {
            return dao.UpdatePartQuestions(inputData, out errMsg);
        }

        /// <summary>
        /// Calls DeletePartQuestions on the DAO, a different DAO method from the one
        /// DeletePartAndQuestion below uses, with paper and part ids in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeletePartQuestions(string paperId, string partId, out string errMsg)
        {
            return dao.DeletePartQuestions(paperId, partId, out errMsg);
        }

        /// <summary>
        /// All five out values (item name, user name, real user id, target GNID, error) come
        /// straight from the DAO in the same order the caller supplies them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestInfo(string itemID, string testID, string userID,out string itemName, out string userName,out string realUserID,out int targetGNID, out string errMsg)
        {
            return dao.GetTestInfo(itemID, testID, userID, out itemName,out userName,out realUserID,out targetGNID, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeletePartAndQuestion(string testID, string partID, out string errMsg)
        {
            return dao.DeletePartAndQuestion(testID, partID, out errMsg);
        }

        /// <summary>
        /// 得到测试试卷详细信息
        /// </summary>
        /// <param name="testID">主键</param>
        /// <param name="partXml">返回部分Xml</param>
        /// <param name="dataXml">返回值</param>
        /// <param name="selectXml">返回Xml</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>true or false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestContent(string testID, out string partXml, out string dataXml, out string selectXml, out string errMsg)
        {
            // Delegates to the DAO's GetTestPaperHTML; the three XML outputs are returned in the
            // order partXml, dataXml, selectXml.
            return dao.GetTestPaperHTML(testID,  out  partXml,out dataXml,out selectXml, out errMsg);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateTestResult(string itemID, string testID, string userID, string testObj, string testRelation, int count,string testObjName, DateTime startTime, string resultDetailXml, out string errMsg)
        {
            // Every argument is forwarded positionally, so the DAO signature must keep the same
            // parameter order, with count before testObjName and startTime before the result
            // detail XML.
            return dao.UpdateTestResult(itemID, testID, userID, testObj, testRelation, count, testObjName,startTime, resultDetailXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdatePart(string testID, string partXml, out string errMsg)
        {
            return  dao.UpdatePart(testID, partXml,   out errMsg);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestObj(string itemID, string userID, string testID, out string dataXml, out string errMsg)
        {
            return dao.GetTestObj( itemID,  userID,  testID, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GenerateProjResult(string evalProjId, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // Result generation is gated on the DAO's completion check; DisposeResult runs
                // only when it returns true, and result becomes true only if DisposeResult returns
                // without throwing.
                if (dao.CheckProjAnswerFinished(evalProjId, out errMsg))          //所有评测人已评测
                {
                    BraleTor.EvalPaperDisposer.EvalPaperResultDisposer resultDisposer
                        = new BraleTor.EvalPaperDisposer.EvalPaperResultDisposer(evalProjId);
                    resultDisposer.DisposeResult();
                    result = true;
                }
                else
                {
                    // Throwing here sends the not-finished case through the catch below, so errMsg
                    // ends up holding this message and replaces whatever CheckProjAnswerFinished
                    // wrote.
                    throw new Exception("当前项目中有评测人没有答卷！");
                }
            }
            catch (Exception ex)
            {

                // Unlike the other catch blocks in this class, this one does not call
                // ExceptionHandler, so the failure is reported only through errMsg.
                errMsg = ex.Message;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestResult(string testExecID, out string dataXml, out string errMsg)
        {
            return  dao.GetTestResult( testExecID, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestResultBrowse(string itemID, string itemResultID, out string dataXml, out string errMsg)
        {
            return dao.GetTestResultBrowse(itemID, itemResultID, out dataXml, out errMsg);
        }

        /// <summary>
        /// This and the next three methods are virtual, so a subclass can replace how the project
        /// check, enabled project, outside persons, time-limit experts and module participants are
        /// fetched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetCheckProjectEnable(string itemID, out string errMsg)
        {
            return dao.GetCheckProjectEnable(itemID, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEnabledProject(string itemID,  string errMsg)
        {
            return dao.GetEnabledProject(itemID, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestOutSidePerson(out string dataXml, out string errMsg)
        {
            return dao.GetTestOutSidePerson(out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTimeLimitExpert(out string dataXml, out string errMsg)
        {
            return dao.GetTimeLimitExpert(out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetModulePartakePerson(out string dataXml, out string errMsg)
        {
            return dao.GetModulePartakePerson(out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetEvalProjStatus(string projId, bool status, out string errMsg)
        {
            return dao.SetEvalProjStatus(projId, status, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SendRemindMsg(string evalProjId, string sender, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            string dataXml = "";
            // A single BaseRemind instance is shared by every row processed in the loop below.
            BaseRemind remind = new BaseRemind();
            try
            {
                // A false result from GetEvalProjInfor leaves the DAO's errMsg in place and the
                // method returns false.
                if (dao.GetEvalProjInfor(evalProjId, out dataXml, out errMsg))
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                    // A project with no rows returns false at once with a message, before any
                    // reminder is sent.
                    if (DataSetUtil.IsEmptyRows(ds))
                    {
                        result = false;
                        errMsg = "该评测项目没有可以发送提醒答卷的数据！";
                        return false;
                    }
                    // The enable flag is read from the first row only. DBNull counts as disabled,
                    // and text that bool.Parse cannot read throws a FormatException, which the
                    // catch below logs and turns into errMsg.
                    bool isEnabled = ds.Tables[0].Rows[0]["启用标志"] != DBNull.Value && bool.Parse(ds.Tables[0].Rows[0]["启用标志"].ToString());
                    if (!isEnabled)
                    {
                        throw new Exception("项目没有启用！");
                    }

                    // Each row is one paper of the project, and result is overwritten per row, so
                    // the return value reflects the last row handled. For example, if row A is
                    // sent successfully and row B was already reminded, the method returns false
                    // with the already-sent message.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        bool isSended = false;
                        // Rows whose reminder flag is set are skipped without sending anything; a
                        // DBNull flag is treated as not yet sent.
                        isSended = dr["已经发送提醒"] != DBNull.Value && bool.Parse(dr["已经发送提醒"].ToString());
                        if (isSended)
                        {
                            result = false;
                            errMsg = "已发过评测提醒！";
                            continue;
                        }

                        string paperId = dr["评测卷编号"].ToString();   //得到当前列的评测卷编号

                        // A DBNull id column becomes an empty string, and Split on an empty string
                        // yields a one-element array holding "", so AddRemind still receives one
                        // entry.
                        string innerId = dr["内部评测人编号"] == DBNull.Value ? "" : dr["内部评测人编号"].ToString();
                        string[] innerIdArray = innerId.Split(',');
                        string outSideId = dr["外部评测人编号"] == DBNull.Value ? "" : dr["外部评测人编号"].ToString();
                        string[] outsideIdArray = outSideId.Split(',');
                        // mappingArray runs parallel to outsideIdArray: index i receives the
                        // tableName output GetMappingPeople returns for outside id i, and that
                        // value is what the second AddRemind sends to. Each call also overwrites
                        // errMsg.
                        string[] mappingArray = new string[outsideIdArray.Length];
                        for (int i = 0; i < outsideIdArray.Length; i++)
                        {
                            string tableName = "";
                            string columnName = "";
                            dao.GetMappingPeople(evalProjId, paperId, outsideIdArray[i], out tableName, out columnName, out errMsg);
                            mappingArray[i] = tableName;
                        }
                        int GNID = 540;//540 评测试卷
                        string message = "请您参与评测";
                        string Subject = "评测项目提醒";
                        // Inner evaluators are reminded by their ids directly and outside
                        // evaluators through the mapped values, with the same message, subject,
                        // GNID and paperId as the reminder source.
                        bool result1 = remind.AddRemind(message, evalProjId, GNID, innerIdArray, sender, paperId, Subject, true, null, null, null, null);
                        bool result2 = remind.AddRemind(message, evalProjId, GNID, mappingArray, sender, paperId, Subject, true, null, null, null, null);
                        // Both reminder calls must succeed before the paper is marked as reminded.
                        // The row's result then becomes the outcome of UpdatePaperReminStat.
                        if (result1 && result2 != false)
                        {
                            result = true;
                            result = dao.UpdatePaperReminStat(evalProjId, paperId, true, out errMsg);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the not-enabled one above and parse failures, is logged
                // and returned through errMsg with false.
                result = false;
                ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.Message;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ModifyReviewUser(string principalID, string projectID, int GNID, string userIDList, string userNameList, out string errMsg)
        {
            // principalID is not sent to the DAO; it is used only as the sender of the reminder
            // below.
            bool result = dao.ModifyReviewUser(projectID, userIDList, userNameList, out errMsg);
            if (result)
            {
                BaseRemind remind = new BaseRemind();
                string msg = "请您评阅试卷";
                string subject = "评阅试卷提醒";
                // Reviewer ids are taken from the comma-separated userIDList, and every reviewer
                // listed gets the reminder only after the DAO update has succeeded.
                string[] ids = userIDList.Split(',');
                // This AddRemind overload takes one argument fewer than the calls in
                // SendRemindMsg. The reminder's outcome becomes the method's result, so false can
                // mean the reviewers were saved but the reminder failed.
                result = remind.AddRemind(msg, projectID, GNID, ids, principalID, subject, true, null, null, null, null);
            }
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEvalResultId(string evalProjId, string EvalPaperId, string targetId, out string evalResultId, out string errMsg)
        {
            return dao.GetEvalResultId(evalProjId, EvalPaperId, targetId, out evalResultId, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteEcecRemind(string sourceID, string userID, out string errMsg)
        {
            return dao.DeleteEcecRemind(sourceID, userID, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckEvalProjFinished(string evalProjId, out string errMsg)
        {
            return dao.CheckEvalProjFinished(evalProjId, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckEvalProjDetailFinished(string projID, string paperID, out string errMsg)
        {
            return dao.CheckEvalProjDetailFinished(projID, paperID,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEMExportAndSourceFieldRelate(int ID, out string dataXml, out string errMsg)
        {
            return dao.GetEMExportAndSourceFieldRelate(ID, out dataXml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEvalProjDetail(string evalProjId, string evalPaperId, out string dataXml, out string errMsg)
        {
            return dao.GetEvalProjDetail(evalProjId, evalPaperId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Unlike its neighbours, this method has no errMsg output; failure shows only as a false
        /// return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestExecID(string projectID, string userID, string testID, string objID, out string testExecID)
        {
            return dao.GetTestExecID(projectID, userID, testID, objID, out testExecID);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEvalTargets(string evalProjId, out string dataXml, out string errMsg)
        {
            return dao.GetEvalTargets(evalProjId, out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckPaperModifyEnable(string paperID, out string errMsg)
        {
            return dao.CheckPaperModifyEnable(paperID, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckPaperQuestionExist(string paperId, string qIds, out string errMsg)
        {
            return dao.CheckPaperQuestionExist(paperId, qIds, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetExeUserByProjectID(string projectID, out string dataXml, out string errMsg)
        {
            return dao.GetExeUserByProjectID(projectID, out dataXml, out errMsg);
        }
        /// <summary>
        /// The lock taken here is keyed by GNID, source id and user, while DeleteLockForReview
        /// takes only source id and user.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool LockReviewUser(int GNID, string sourceID, string userID, out string errMsg)
        {
            return dao.LockReviewUser( GNID, sourceID, userID, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTestExecInfo(string testID, string itemID, string userID, out string itemName, out string userName, out string errMsg)
        {
            return dao.GetTestExecInfo(testID, itemID, userID,  out itemName, out userName, out errMsg);
        }

        /// <summary>
        /// Forwards the review of an executed paper, with the question XML and count passed through
        /// in the order the DAO expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool reviewTestPaper(string testID, string execPaperID, string userID, string itemID, string questionXml, int count, out string errMsg)
        {
            return dao.reviewTestPaper(testID, execPaperID, userID, itemID, questionXml, count,  out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DeleteLockForReview(string sourceID, string userID, out string errMsg)
        {
            return dao.DeleteLockForReview(sourceID, userID,  out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdatePaperStatus(string paperID, int status, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // The DAO returns an affected-row count rather than a bool.
                int num = dao.UpdatePaperStatus(paperID, status);
                // Only exactly one updated row counts as success. For example, 0 rows for an
                // unknown paperID, or 2 rows, both give false with errMsg left empty.
                if (num == 1)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.Message;
            }
            return result;
        }
    }
}
