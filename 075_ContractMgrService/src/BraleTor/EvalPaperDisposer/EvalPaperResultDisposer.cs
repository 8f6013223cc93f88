/*
 * Scores evaluation answers for one evaluation project and saves a total plus per-question detail
 * rows for each evaluated object. DisposeResult walks every distinct paper of the project, and
 * DisposeResultByPaperID handles a single paper. Both read the project rows, set the shared GNID
 * from the first row, and load the object list, the paper's rule set and its answer table. They
 * then call DispoEvalResultByPaperIDAndObjID for each object that the DAO check does not report as
 * already handled. That method scores each question through GetTestScoreByEvalRule and saves the
 * sum and the detail rows in one DAO call.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;

namespace BraleTor.EvalPaperDisposer
{
    /// <summary>
    /// 基于处理回应的情况后进行的计算
    /// </summary>
    class EvalPaperResultDisposer
    {
        /// <summary>
        /// Project id fixed at construction; every query and save in this class is scoped to it.
        /// </summary>
        string _evalProjId;
        EvalPaperDisposerDAO dao;
        /// <summary>
        /// Set from the first project row at the start of each public method. It is read by the
        /// already-handled check, the detail-table query and the save, so it must be assigned
        /// before DispoEvalResultByPaperIDAndObjID runs.
        /// </summary>
        int GNID = 0;

        public EvalPaperResultDisposer(string evalProjId)
        {
            this._evalProjId = evalProjId;
            dao = new EvalPaperDisposerDAO();
        }

        public void DisposeResult()
        {
            try
            {
                // A result with no rows ends the run without touching any object.
                DataSet ds = this.GetEvalProjInfoDS();
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    return;
                }
                //评测题的分值
                DataTable dtEvalTestScore = ds.Tables[0];

                // The first row supplies the id for the whole project. A DBNull converts to an
                // empty string, and int.Parse throws on that or on any non-numeric text; the catch
                // below logs and rethrows it.
                GNID = int.Parse(ds.Tables[0].Rows[0]["目标功能编号"].ToString());

                // Anonymous types compare by value, so the Distinct below collapses the score rows
                // to one entry per paper id: rows for P1, P1, P2 yield P1 then P2.
                var paperIDs = from i in dtEvalTestScore.AsEnumerable()
                               select new { paperid = i.Field<string>("评测卷编号") };

                // Loaded once and reused for every paper, so each object is tried against each
                // paper.
                DataSet evalObjDS = GetEvalObjByEvalProjID(_evalProjId);

                foreach (var CurrentPaperId in paperIDs.Distinct())
                {
                    string paperID = CurrentPaperId.paperid;

                    // Kept as the literal rule id when the paper's first row has no standard, and
                    // still passed to GetEvalRule. If the rule set comes back empty, the scorer
                    // falls back to plain averages.
                    string strRuleId = "1!=1";
                    // The paper id comes from this same table, so the filter matches at least its
                    // own row, and only the first match supplies the standard id.
                    if (dtEvalTestScore.Select("评测卷编号='" + paperID + "'")[0]["评测标准编号"] != DBNull.Value)
                    {
                        strRuleId = dtEvalTestScore.Select("评测卷编号='" + paperID + "'")[0]["评测标准编号"].ToString();
                    }
                    //根据评测方式得到评测关系分值加权
                    DataSet evalRuleDS = GetEvalRule(strRuleId);

                    //初始化每个卷的每道题的分值 
                    DataTable evalTestTransactDT = GetQuestionScore(_evalProjId, paperID).Tables[0];

                    foreach (DataRow CurrentEvalObj in evalObjDS.Tables[0].Rows) //当前回答人
                    {
                        string evalObjID = CurrentEvalObj["评测对象编号"].ToString();
                        // Only objects the check reports as not yet handled are scored. A save
                        // failure in the callee throws and stops the remaining objects and papers
                        // in this run.
                        if (!dao.CheckTheResultBeDisoposed(GNID, _evalProjId, paperID, evalObjID))
                        {
                            //这里处理回答人的相同卷的情况
                            DispoEvalResultByPaperIDAndObjID(paperID, evalObjID, evalTestTransactDT, evalRuleDS);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a save error thrown by the callee, is logged and then
                // propagated to the caller.
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
        }



        public void DisposeResultByPaperID(string PaperID)
        {
            try
            {
                // Same flow as DisposeResult, narrowed to one paper, so the first row directly
                // holds this paper's standard id and GNID.
                DataSet ds = this.GetEvalProjInfoDS(_evalProjId, PaperID);
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    return;
                }
                DataTable dtEvalTestScore = ds.Tables[0];
                GNID = int.Parse(ds.Tables[0].Rows[0]["目标功能编号"].ToString());
                DataSet evalObjDS = GetEvalObjByEvalProjID(_evalProjId);
                string strRuleId = "1!=1";
                if (dtEvalTestScore.Rows[0]["评测标准编号"] != DBNull.Value)
                {
                    strRuleId = dtEvalTestScore.Rows[0]["评测标准编号"].ToString();
                }
                DataSet evalRuleDS = GetEvalRule(strRuleId);
                DataTable evalTestTransactDT = GetQuestionScore(_evalProjId, PaperID).Tables[0];
                foreach (DataRow CurrentEvalObj in evalObjDS.Tables[0].Rows) //当前回答人
                {
                    string evalObjID = CurrentEvalObj["评测对象编号"].ToString();
                    if (!dao.CheckTheResultBeDisoposed(GNID, _evalProjId, PaperID, evalObjID))
                    {
                        //这里处理回答人的相同卷的情况
                        //根据评测标准进行计算 
                        DispoEvalResultByPaperIDAndObjID(PaperID, evalObjID, evalTestTransactDT, evalRuleDS);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
        }

        private void DispoEvalResultByPaperIDAndObjID(string evalPaperID, string strEvalObjID, DataTable evalTransactDT, DataSet evalRuleDS)
        {
            // Keeps only this object's answer rows; the answer table was loaded once per paper by
            // the caller.
            var resultTransactions = from TestTransact in evalTransactDT.AsEnumerable()
                           where TestTransact.Field<string>("评测对象编号") == strEvalObjID
                           select TestTransact;
            var evalTestIDs = from i in resultTransactions.AsEnumerable()
                              select new { evalTestID = i.Field<string>("评测题编号") };


            // Detail table shaped by the DAO for this GNID. One new row is appended per distinct
            // question, and the whole set goes to the save call.
            DataSet ResultDetailDs = dao.GetEvalResultDetailDS(GNID);

            Single macthmarks = 0;

            // Each distinct question is scored once from all of this object's rows for it. Every
            // question id here came from those rows, so the scorer always gets at least one row.
            foreach (var CurrentTest in evalTestIDs.Distinct())
            {
                var CurrentevalQTransact = from evalTest in resultTransactions
                                      where evalTest.Field<string>("评测题编号") == CurrentTest.evalTestID
                                      select evalTest;

                float TestMarks = GetTestScoreByEvalRule(CurrentevalQTransact, evalRuleDS);
                macthmarks += TestMarks;

                DataRow NewDetailRow = ResultDetailDs.Tables[0].NewRow();
                NewDetailRow["DetailGUID"] = Guid.NewGuid().ToString();
                NewDetailRow["评测题编号"] = CurrentTest.evalTestID;
                // Stored as text with two decimals, so 79 becomes "79.00", while the unrounded
                // float is added to the total.
                NewDetailRow["分数"] = TestMarks.ToString("F2");
                ResultDetailDs.Tables[0].Rows.Add(NewDetailRow);
            }

            string errMsg = "";
            // Total and details are saved together; a false result turns errMsg into an exception
            // that propagates through the public method's catch.
            if (!dao.SaveEvalResult(GNID, _evalProjId, strEvalObjID, evalPaperID, macthmarks, ResultDetailDs, out errMsg))
            { 
                throw new Exception(errMsg);
            }
        }

        /// <summary>
        /// 根据当前题的当前回答人的回答情况及卷所使用的评测方式得到分数
        /// </summary>
        /// <param name="CurrentevalTestTransact"></param>
        /// <param name="evalRuleDS"></param>
        /// <returns></returns>
        private float GetTestScoreByEvalRule(EnumerableRowCollection<DataRow> CurrentevalTestTransact, DataSet evalRuleDS)
        {
            // With no rule rows, the score is the plain mean of the answer scores: 80 and 60 give
            // (80 + 60) / 2 = 70. The caller only passes questions that have answers, so the count
            // is never zero.
            if (DataSetUtil.IsEmptyRows(evalRuleDS))
            {
                float testmarks = 0; 
                int i = CurrentevalTestTransact.Count();
                foreach (DataRow dr in CurrentevalTestTransact)
                {
                    float minorMaxRatio = float.Parse(dr["分数"].ToString());
                    testmarks += minorMaxRatio; 
                }
                testmarks /= i;
                return testmarks;
            }

            // With rules, rows are grouped by relation. Each group's scores are weighted by its
            // rule's percentage and averaged, and the group results are summed.
            var Relates = from CurrentEvalOrRelate in CurrentevalTestTransact
                          select new { evalRelation = CurrentEvalOrRelate.Field<string>("评测关系") };

            float TestMarks = 0;

            foreach (var CurrentRelate in Relates.Distinct())
            {
                float CurrentMarks = 0;
                var theCurrentRelates = from eCurrentRelate in CurrentevalTestTransact
                                                where eCurrentRelate.Field<string>("评测关系") == CurrentRelate.evalRelation
                                                select eCurrentRelate;
                int iCurrentRelatesCount = theCurrentRelates.Count();

                //返回该评测方式评测关系(评测关系)对应的分数加权
                //注意，若个数大于2时，权重不加权了。
                //不支持重复选择。
                var thedataRule = from EvalRule in evalRuleDS.Tables[0].AsEnumerable()
                                  where EvalRule.Field<string>("评测关系") == CurrentRelate.evalRelation
                                  select EvalRule;

                // A relation with no matching rule is only logged, so its weight stays 0 and the
                // group adds nothing. With several matches, the loop below keeps the last weight.
                if (thedataRule.Count() != 1)
                {
                    ExceptionHandler.GetMessageAndLogByException(new Exception("评测人选择的评测关系“" + CurrentRelate.evalRelation + "“无效！"));
                }
                int CurrentWeight = 0;
                foreach (DataRow CurrentDataRow in thedataRule)
                {
                    CurrentWeight = int.Parse(CurrentDataRow["权重"].ToString());
                }

                foreach (DataRow ModalDataRow in theCurrentRelates)
                {
                    float OneModalMarks = float.Parse(ModalDataRow["分数"].ToString());
                    // Weight is a percentage. Relation A with weight 60 and scores 80 and 90 gives
                    // (48 + 54) / 2 = 51; relation B with weight 40 and score 70 adds 28, so the
                    // question scores 79.
                    CurrentMarks += OneModalMarks * CurrentWeight / 100;
                }

                // Averaging within a relation means several answers of one relation count as one
                // weighted answer rather than adding up.
                CurrentMarks /= iCurrentRelatesCount;

                //计算总的每道矩阵的加权分值。
                TestMarks += CurrentMarks;
            }
            return TestMarks;
        }
        #region 数据访问类调用方法

        /// <summary>
        /// Each wrapper in this region logs a DAO exception and rethrows it, so it then also passes
        /// through the public method's catch.
        /// </summary>
        private DataSet GetEvalProjInfoDS()
        {
            DataSet eDS = null;
            try
            {
                eDS = dao.GetEvalProjInfoDS(_evalProjId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
            return eDS;
        }

        private DataSet GetEvalProjInfoDS(string ProjId, string PaperID)
        {
            DataSet eDS = null;
            try
            {
                eDS = dao.GetEvalProjInfoDS(ProjId, PaperID);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
            return eDS;
        }


        private DataSet GetEvalRule(string ruleId)
        {
            DataSet eDS = null;
            try
            {
                eDS = dao.GetEvalRule(ruleId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
            return eDS;
        }
        /// <summary>
        /// 获取评测卷中每道题的题分
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <param name="paperId"></param>
        /// <returns></returns>

        private DataSet GetQuestionScore(string evalProjId, string paperId)
        {
            DataSet eDS = null;
            try
            {
                eDS = dao.GetQuestionScore(evalProjId, paperId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
            return eDS;
        }

        /// <summary>
        /// 根据评测项目ID获取评测对象ID
        /// </summary>
        /// <param name="evalProjId"></param>
        /// <returns></returns> 
        private DataSet GetEvalObjByEvalProjID(string evalProjId)
        {
            DataSet eDS = null;
            try
            {
                eDS = dao.GetEvalObjByEvalProjID(evalProjId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                throw ex;
            }
            return eDS;
        }
        #endregion
    }
}
