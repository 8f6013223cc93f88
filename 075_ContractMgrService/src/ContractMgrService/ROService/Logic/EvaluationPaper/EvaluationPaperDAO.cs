/*
 * Data access for an evaluation system: it reads and edits papers, their parts and their
 * questions, scores submitted answer sheets, checks project dates, completion and expert mappings,
 * and keeps edit locks and reminders. Methods build SQL with SqlUtil, load values into the
 * inherited ParamList after clearing it, and usually return rows as XML from DSXmlConvertor,
 * reporting failure through a bool and an errMsg out parameter. Writes that span several
 * statements (adding or replacing a part's questions, deleting a part, saving or marking an answer
 * sheet) run every command on one connection from GetTransDbConn under a single DbTransaction, and
 * roll back on any exception. Scoring flows from UpdateTestResult or reviewTestPaper through
 * GetPartData(testID) for part ratios and question weights, then GetOptionDRs for option weights,
 * then GetPartData(ds, …) for each question's score. Completion checks chain GetEvalProjInfor,
 * GetEvalTargets and the private GetEvalResult overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ContractMgrService.ROService;
using ContractMgrService.ROService.Logic;
using ContractMgrService.ROService.Logic.EvaluationPaper;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using System.Data.Common;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.AutoCodeRule;
using MinoLix.Util;
using System.Collections;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.Logic.EvaluationPaper
{
    /// <summary>
    /// All methods share the one inherited ParamList of this instance. Each method clears it before
    /// adding its own values, and some helpers (AddInParams, GetPartData(testID)) add to it or
    /// clear it. Calls on one instance must therefore run one at a time, and a helper that touches
    /// the list must run before the caller adds its own parameters.
    /// </summary>
    public class EvaluationPaperDAO : DAOBase
    {
        #region 获得试题
        /// <summary>
        /// 获取EMSession内容
        /// </summary>
        /// <param name="formGuid">EMSession的GUID</param>
        /// <returns></returns>
        public string GetEMSession(string formGuid)
        {
            // Cleared first so that parameters left over from an earlier call on this instance do
            // not get attached to this query.
            base.ParamList.Clear();
            base.ParamList.Add("@strGUID", formGuid);
            // Reads the first EMSession row for the GUID and returns its EMSessionXML column. A
            // GUID with no row makes Rows[0] throw, and with no catch here or in
            // GetQuestionsByGUID the exception reaches the caller.
            string emsessionXml = DaoService.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("*","EMSession","GUID=@strGUID"),base.ParamList).Tables[0].Rows[0]["EMSessionXML"].ToString();
            return emsessionXml;
        }
        /// <summary>
        /// 获取试题
        /// </summary>
        /// <param name="guid">表达式GUID</param>
        /// <param name="dataXml">返回的试题XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetQuestionsByGUID(string guid, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            // The GUID names a stored EMSession whose XML describes the search. If that XML is
            // empty, the method stops with an error message before any SQL is built.
            string emSessionXml = GetEMSession(guid);
            System.Xml.XmlDocument quDoc = new System.Xml.XmlDocument();
            if (!string.IsNullOrEmpty(emSessionXml))
            {
                quDoc.LoadXml(emSessionXml);
            }
            else
            {
                errMsg = "获取GUID出错！";
                return false;
            }
            // DataServer turns the session XML into a SELECT string and records its parameter
            // values in queryBuilder. GetParaList then copies those values out of the same
            // queryBuilder, so it has to follow GetCreateSearchSql.
            MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder queryBuilder = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
            DataServer ds = new DataServer();
            string sql = ds.GetCreateSearchSql(quDoc, queryBuilder);
            base.ParamList.Clear();
            ds.GetParaList(base.ParamList, queryBuilder);
            DataSet _ds = new DataSet();
           _ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
            // Returns true only when the query yields rows. An empty result returns false with
            // both dataXml and errMsg left as "".
            if (!DataSetUtil.IsEmptyRows(_ds))
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(_ds);
                ret = true;
            }
            return ret;
        }
        #endregion

        #region 获得评测卷部分
        /// <summary>
        /// 根据评测卷ID获得部分信息
        /// </summary>
        /// <param name="paperId">评测卷ID</param>
        /// <param name="dataXml">部分信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool GetPartsByPaperId(string paperId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Returns every part row of the paper. No rows still counts as success, and the
                // XML then holds an empty table.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷部分表", "评测卷编号=@PaperId");
                base.ParamList.Clear();
                base.ParamList.Add("@PaperId",paperId);
                DataSet _ds = new DataSet();
                _ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(_ds);
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
        #endregion

        #region 获得评测题
        /// <summary>
        /// 根据视图获得评测题
        /// </summary>
        /// <param name="flag">True为菜单获取题目，False为编辑卷获得题目</param>
        /// <param name="dataXml">返回题目</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetAllQuestions(bool flag, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                string sql = "";
                if (flag)
                {//菜单功能：评测题维护查所有的评测题
                    // Only questions whose 启用标志 is 1 are listed. Neither branch uses placeholders,
                    // so the cleared list goes to the query empty.
                    sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测题信息视图", "启用标志=1");
                    base.ParamList.Clear();
                }
                else
                {//进入某个试卷：不显示任何题目
                    // "1<>1" is never true, so this returns the view's column layout with zero
                    // rows. The caller still gets a well-formed empty table in the XML.
                    sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测题信息视图", "1<>1");
                    base.ParamList.Clear();
                }
               
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DataAccess.GetDBDataSet(sql, base.ParamList));
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
        #endregion

        #region 获得评测卷题
        /// <summary>
        /// 获得评测卷部分题信息
        /// </summary>
        /// <param name="paperId">评测卷ID</param>
        /// <param name="partId">题目部分ID</param>
        /// <param name="dataXml">返回部分下题目</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetQuestionsForOnePaper(string paperId, string partId,
            out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
          
                // Reads five question columns for one part, matching both the part id and the
                // paper id. No rows still returns true with an empty table.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测题编号,评测题类型,评测题名称,评测题说明,评测题权重", "评测卷选题视图", "部分编号=@PartId and 评测卷编号=@PaperId");
                base.ParamList.Clear();
                base.ParamList.Add("@PartId", partId);
                base.ParamList.Add("@PaperId", paperId);
                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
        #endregion

        #region 增加评测卷部分
        /// <summary>
        /// Creates one part row and its question detail rows from an XML request, all in one
        /// transaction. It reads PaperId, UserId, PartName, PartWeight, PartID and PartOrder, plus
        /// a Question element per question holding QuestionId, QuestionWeight and QuestionSort.
        /// </summary>
        public bool AddPaperPart(string inputData, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            System.Xml.XmlDocument dataDoc = new System.Xml.XmlDocument();
            // The XML is parsed before the try block and before the connection opens. Malformed
            // input therefore throws straight to the caller without setting errMsg.
            dataDoc.LoadXml(inputData);
            string paperId = XmlOperator.GetInnerText(dataDoc, "PaperId");
            string userid = XmlOperator.GetInnerText(dataDoc, "UserId");
            string partName = XmlOperator.GetInnerText(dataDoc, "PartName");
            string part_weight = XmlOperator.GetInnerText(dataDoc, "PartWeight");
            string partID = XmlOperator.GetInnerText(dataDoc, "PartID");
            string partOrder = XmlOperator.GetInnerText(dataDoc, "PartOrder");

            // Opened here and closed in finally. The transaction begun on it covers the part
            // insert and every detail insert, so they commit or vanish together.
            DbConnection conn = base.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            DbCommand cmd1 = null;
            try
            {
            	
                System.Xml.XmlNodeList nodes = XmlOperator.GetNodeList(dataDoc, "Question");
                // 试题总数 is stored as the number of Question elements. For example, three Question
                // nodes store 3.
                int count = nodes.Count;                           
				             	
             	string sql_part = MinoLix.Util.Str.SqlUtil.GetInsertsql("评测卷部分表", "部分编号,部分名称,评测卷编号,所占比例,试题总数,录入人编号,部分序号", "@PartId,@PartName,@PaperId,@PartWeight,@Count,@UserId,@PartOrder");                             	

             	base.ParamList.Clear();
             	base.ParamList.Add("@PartId", partID);
             	base.ParamList.Add("@PartName", partName);
             	base.ParamList.Add("@PaperId", paperId);
             	base.ParamList.Add("@PartWeight", part_weight);
             	base.ParamList.Add("@Count", count);
             	base.ParamList.Add("@UserId", userid);
                base.ParamList.Add("@PartOrder", partOrder);
             	
            	cmd = DaoService.GetDbCommand(conn, sql_part, base.ParamList);
                cmd.Transaction = trans;
                // Detail rows are inserted and the transaction committed only when the part insert
                // reports affected rows. If it reports 0, the method returns false with an empty
                // errMsg, and finally just closes the connection.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    foreach (XmlNode item in nodes)
                    {
                        // Every Question needs QuestionId, QuestionWeight and QuestionSort
                        // children. A missing child makes SelectSingleNode return null, InnerText
                        // then throws, and the catch rolls back the part row too.
                        string quesID = item.SelectSingleNode("QuestionId").InnerText;
                        string quesWeight = item.SelectSingleNode("QuestionWeight").InnerText;
                        string quesSort = item.SelectSingleNode("QuestionSort").InnerText;                            
                        string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("评测卷明细表", "DetailGUID,评测卷编号,评测题编号,部分编号,评测题权重,评测题顺序", "@GUID,@PaperId,@QId,@PartId,@QWeight,@QSort");
                        // Cleared on each pass because every detail insert reuses the same
                        // parameter names with new values.
                        base.ParamList.Clear();

                        // A fresh GUID per detail row gives each inserted row a distinct
                        // DetailGUID, even when the same question id appears twice in one request.
                        base.ParamList.Add("@GUID", Guid.NewGuid().ToString());
                        base.ParamList.Add("@PaperId", paperId);
                        base.ParamList.Add("@QId", quesID);
                        base.ParamList.Add("@PartId", partID);
                        base.ParamList.Add("@QWeight", quesWeight);
                        base.ParamList.Add("@QSort", quesSort);

                        
                        cmd1 = DaoService.GetDbCommand(conn, sql, base.ParamList);
                        cmd1.Transaction = trans;
                        cmd1.ExecuteNonQuery();
                    }
                    trans.Commit();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                // Rollback removes the part row along with any detail rows inserted before the
                // failure.
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }
        #endregion

        #region 根据试题ID获取试卷试题
        /// <summary>
        /// 根据试题ID获取评测试卷试题
        /// </summary>
        /// <param name="idString">ids集合，逗点分隔</param>
        /// <param name="dataXml">返回题目信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool GetQuestionsByIds(string idString, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet ds = new DataSet();
                base.ParamList.Clear();
                // AddInParams runs after the clear and appends one parameter per id, so the IN
                // list is fully parameterised. For example, idString "Q1,'Q2'" gives "评测题编号 in
                // (@Id0,@Id1)" with values Q1 and Q2.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测题编号,评测题类型,分类名称,分类编号,评测题名称,评测题说明", "评测题信息视图", "评测题编号 in (" + AddInParams(idString, "@Id") + ")");
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                // An empty result counts as failure and gets a fixed message, unlike
                // GetPartsByPaperId, which accepts zero rows.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                    ret = true;
                }
                else
                {
                    ret = false;
                    errMsg = "取得的数据为空！";
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// 将逗点分隔的编号加入参数列表，返回参数名列表
        /// </summary>
        /// <param name="idString">ids集合，逗点分隔</param>
        /// <param name="prefix">参数名前缀</param>
        /// <returns></returns>
        private string AddInParams(string idString, string prefix)
        {
            // Splits idString on commas and trims spaces, then single quotes, from each piece. It
            // appends each piece to ParamList as prefix plus index, without clearing the list, and
            // returns the joined names for an IN clause. A null or empty idString adds nothing and
            // returns "''", so the clause still has one element. An empty piece, such as after a
            // trailing comma, becomes an empty-string parameter.
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(idString))
            {
                string[] ids = idString.Split(',');
                for (int i = 0; i < ids.Length; i++)
                {
                    // Names are unique within one call because of the index. A second call with
                    // the same prefix on the same list would add duplicate names.
                    string name = prefix + i;
                    base.ParamList.Add(name, ids[i].Trim().Trim('\''));
                    names.Add(name);
                }
            }
            return names.Count > 0 ? string.Join(",", names.ToArray()) : "''";
        }

        #region 根据题目ID获得评测题项目
        /// <summary>
        /// 根据题目ID获得评测题项目
        /// </summary>
        /// <param name="qId">评测题ID</param>
        /// <param name="dataXml">返回题目项目</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetQuestionItemsByQId(string qId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Loads the option letter, text and weight of one question. No options counts as
                // failure with a message.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测题选项,选项内容,选项权重", "评测题明细表", "评测题编号=@QId", "评测题选项");
                base.ParamList.Clear();
                base.ParamList.Add("@QId", qId);
                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                    ret = true;
                }
                else
                {
                    ret = false;
                    errMsg = "取得的数据为空！";
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 获得评测卷部分及部分下的题目
        /// <summary>
        /// 获得评测卷部分及部分下的题目
        /// </summary>
        /// <param name="paperId">评测卷ID</param>
        /// <param name="partId">部分ID</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetPartAndQuestions(string paperId, string partId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Reads one part's name and ratio together with each of its questions from a
                // combined view. If nothing matches, the method returns false with a message.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("部分名称,所占比例,评测题编号,评测题名称,评测题权重,分类名称,分类编号,评测题顺序,评测题类型,评测题说明", "评测卷部分题视图", "评测卷编号=@PaperId and 部分编号=@PartId", "评测题顺序");
                base.ParamList.Clear();
                base.ParamList.Add("@PaperId", paperId);
                base.ParamList.Add("@PartId", partId);
                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                    ret = true;
                }
                else
                {
                    ret = false;
                    errMsg = "取得的数据为空！";
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 删除评测卷部分题目
        /// <summary>
        /// 删除评测卷部分题目
        /// </summary>
        /// <param name="paperId">评测卷Id</param>
        /// <param name="partId">部分Id</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool DeletePartQuestions(string paperId, string partId, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                // Deletes only the question detail rows of the part, as a single statement with no
                // transaction. The part row itself stays, and its 试题总数 is not changed here.
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("评测卷明细表", "评测卷编号=@PaperId and 部分编号=@PartId");
                base.ParamList.Clear();
                base.ParamList.Add("@PaperId", paperId);
                base.ParamList.Add("@PartId", partId);
                base.DataAccess.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 更改评测卷部分题目
        /// <summary>
        /// 更改评测卷部分题目
        /// </summary>
        /// <param name="inputData">输入评测卷部分XML</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool UpdatePartQuestions(string inputData, out string errMsg)
        {
            // Replaces a part's whole question list. Inside one transaction it deletes the old
            // details, inserts one row per Question element and then updates the part's count,
            // date and name.
            bool ret = false;
            errMsg = "";
            // The transaction opens before the XML is parsed. Because parsing happens inside try,
            // malformed XML ends in a rollback with nothing changed and errMsg set.
            DbConnection conn = base.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                System.Xml.XmlDocument dataDoc = new System.Xml.XmlDocument();
                dataDoc.LoadXml(inputData);
                string paperId = XmlOperator.GetInnerText(dataDoc, "PaperId");
                string partId = XmlOperator.GetInnerText(dataDoc, "PartID");
                string partName = XmlOperator.GetInnerText(dataDoc, "PartName");

                // The old list is deleted rather than merged. Every save therefore gives each
                // question a new DetailGUID, and questions missing from the request drop out of
                // the part.
                string sql_delQuestions = MinoLix.Util.Str.SqlUtil.GetDelsql("评测卷明细表", "评测卷编号=@PaperId and 部分编号=@PartId");
                base.ParamList.Clear();
                base.ParamList.Add("@PaperId", paperId);
                base.ParamList.Add("@PartId", partId);
                cmd = DaoService.GetDbCommand(conn, sql_delQuestions, base.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();


                System.Xml.XmlNodeList nodes = XmlOperator.GetNodeList(dataDoc, "Question");
                int count = nodes.Count;               
                foreach (XmlNode item in nodes)
                {
                    string quesID = item.SelectSingleNode("QuestionId").InnerText;
                    string quesWeight = item.SelectSingleNode("QuestionWeight").InnerText;
                    string quesSort = item.SelectSingleNode("QuestionSort").InnerText;
                    string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("评测卷明细表", "DetailGUID,评测卷编号,评测题编号,部分编号,评测题权重,评测题顺序", "@GUID,@PaperId,@QId,@PartId,@QWeight,@QSort");
                    base.ParamList.Clear();

                    base.ParamList.Add("@GUID", Guid.NewGuid().ToString());
                    base.ParamList.Add("@PaperId", paperId);
                    base.ParamList.Add("@QId", quesID);
                    base.ParamList.Add("@PartId", partId);
                    base.ParamList.Add("@QWeight", quesWeight);
                    base.ParamList.Add("@QSort", quesSort);

                    cmd = DaoService.GetDbCommand(conn, sql, base.ParamList);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();
                }

                // Runs after the inserts. 试题总数 becomes the Question count of this request; for
                // example, saving 4 questions sets 4 even if the part held 6 before. The WHERE
                // matches on 部分编号 alone.
                string upPartSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测卷部分表", "试题总数=@QCount,修改日期=@Date,部分名称=@partName", "部分编号=@PartId");
                base.ParamList.Clear();
                base.ParamList.Add("@QCount", nodes.Count);
                base.ParamList.Add("@PartId", partId);
                base.ParamList.Add("@Date", DateTime.Now);
                base.ParamList.Add("@partName", partName);
                cmd = DaoService.GetDbCommand(conn, upPartSql, base.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                // Commits only after the delete, the inserts and the part update all succeed. Any
                // failure rolls back the delete too, leaving the previous question list in place.
                trans.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }
            return ret;
        }
        #endregion

        #region 删除评测卷部分下所有题目
        /// <summary>
        /// 删除评测卷部分下所有题目
        /// </summary>
        /// <param name="testID">评测卷Id</param>
        /// <param name="partID">部分Id</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool DeletePartAndQuestion(string testID, string partID, out string errMsg)
        {
            // Deletes a part in child-first order: the detail rows, then the part row, in one
            // transaction. errMsg is assigned on both the success and the failure path.
            DbConnection conn = base.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                //删评测卷明细
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("评测卷明细表", "评测卷编号=@testID and 部分编号=@partID");
                // These two parameters are not cleared after the first delete, because the second
                // delete reuses the same @testID and @partID.
                base.ParamList.Clear();
                base.ParamList.Add("@testID", testID);
                base.ParamList.Add("@partID", partID);
                cmd = DaoService.GetDbCommand(conn, sql, base.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                //删评测卷部分表
                sql = MinoLix.Util.Str.SqlUtil.GetDelsql("评测卷部分表", "评测卷编号=@testID and 部分编号=@partID");
                // Runs after the detail rows are gone, so no detail row is left pointing at a
                // deleted part.
                cmd = DaoService.GetDbCommand(conn, sql, base.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                errMsg = "";
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                trans.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }

        }
        #endregion

        #region 获取试卷展示需要的数据
        /// <summary>
        /// 获取试卷展示需要的数据
        /// </summary>
        /// <param name="testID">试卷ID</param>
        /// <param name="partXml">试卷部分数据</param>
        /// <param name="questionXml">试题数据</param>
        /// <param name="optionXml">试题选项数据</param>
        /// <param name="erMsg">错误信息</param>
        /// <returns></returns>
        public bool GetTestPaperHTML(string testID, out string partXml, out string questionXml, out string optionXml, out string erMsg)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("<table style='width:100%; height:100%;'>");

            //部分数据
            DataSet ds1 = new DataSet();
            // Three independent reads of one paper: its parts, its questions and its option rows.
            // Each read clears ParamList and adds @testID again. There is no try block, so
            // database errors go to the caller; otherwise the method returns true with erMsg "".
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷部分视图", "评测卷编号=@testID", "部分序号");
            base.ParamList.Clear();
            base.ParamList.Add("@testID", testID);
            ds1 = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
            partXml = DSXmlConvertor.GetXmlFromDS(ds1);

            //题目数据
            DataSet ds2 = new DataSet();
            sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷部分题视图", "评测卷编号=@testID", "部分序号");
            base.ParamList.Clear();
            base.ParamList.Add("@testID", testID);
            ds2 = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
            questionXml = DSXmlConvertor.GetXmlFromDS(ds2);

            //题目选项数据
            DataSet ds3 = new DataSet();
            // Filtered by paper only, so this returns the options of every question in the paper.
            // The caller matches them to questions from questionXml.
            sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷试题选项明细视图", "评测卷编号=@testID");
            base.ParamList.Clear();
            base.ParamList.Add("@testID", testID);
            ds3 = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
            optionXml = DSXmlConvertor.GetXmlFromDS(ds3);

            erMsg = "";
            return true;
        }
        #endregion

        #region 更新评测执行表
        /// <summary>
        /// 更新评测执行表
        /// </summary>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="testID">评测卷ID</param>
        /// <param name="userID">评测者ID</param>
        /// <param name="testObj">评测对象ID</param>
        /// <param name="testRelation">评测关系</param>
        /// <param name="count">评测卷全部题目数量</param>
        /// <param name="testObjName">评测对象名</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="resultDetailXml">回答数据正文</param>
        /// <param name="errMsg">出错消息</param>
        /// <returns>成功失败</returns>
        public bool UpdateTestResult(string itemID, string testID, string userID, string testObj, string testRelation, int count, string testObjName, DateTime startTime, string resultDetailXml, out string errMsg)
        {
            // The new 评测执行编号 is produced by AutoCodeBuilder against DataAccess before the
            // transaction begins. Together with GetPartData(testID), this runs outside try, so
            // failures here throw to the caller.
            AutoCodeBuilder codeBuilder = new AutoCodeBuilder();
            string newCode = "";
            codeBuilder.DataBaseInf = DataAccess;
            //取得执行表的编号
            codeBuilder.CreateNewCode("评测执行表", "评测执行编号", out newCode);
            //计算部分分数 begine
            DataSet dsPart = GetPartData(testID);
            //计算部分分数 end
            //保存 begine
            DbConnection conn = base.DaoService.GetTransDbConn();
            // dsPart is loaded before the connection opens and before ParamList is refilled below,
            // because GetPartData(testID) clears the list. For every question of the paper it
            // holds the 所占比例 and 评测题权重 that the scoring calls use.
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;
            try
            {
                base.ParamList.Clear();
                base.ParamList.Add("@endTime", DateTime.Now);
                // The header row is saved with 完成标志 false. reviewTestPaper later sets it to 1 when
                // the sheet is marked.
                base.ParamList.Add("@comFlag", false);
                base.ParamList.Add("@code", newCode);
                base.ParamList.Add("@testID", testID);
                base.ParamList.Add("@testObj", testObj);
                base.ParamList.Add("@testRelation", testRelation);
                base.ParamList.Add("@testObjName", testObjName);
                base.ParamList.Add("@userID", userID);
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@startTime", startTime);
                // Inserts one header row per submission. It holds the target, evaluator, relation,
                // project, paper, the caller's start time and the current time as the end time.
                string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("评测执行表", "评测执行编号,评测对象编号,评测对象名称,评测者编号,评测关系,评测项目编号,评测卷编号,开始时间,结束时间,完成标志", "@code,@testObj,@testObjName,@userID,@testRelation,@itemID,@testID,@startTime,@endTime,@comFlag");
                cmd = DaoService.GetDbCommand(conn, sql, base.ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();
                //取得评测执行表细节的数据机构
                sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测执行明细表", "1<>1");
                // "1<>1" fetches the detail table's columns with no rows. The empty filled table
                // gives NewRow the right schema and gives DbCommandBuilder a SELECT to derive
                // commands from. The header parameters still in ParamList are not referenced by
                // this query.
                cmd = DaoService.GetDbCommand(conn, sql, base.ParamList);
                DbDataAdapter dbAdapt = DaoService.GetDBDataAdapter();
                dbAdapt.SelectCommand = cmd;
                dbAdapt.SelectCommand.Transaction = trans;
                DataSet ds = new DataSet();
                dbAdapt.Fill(ds);

                //保存数据正文
                DataSet dsResult = DSXmlConvertor.GetDSFromXml(resultDetailXml);
                // Each row of the answer XML's first table should carry 评测题编号, 评测题类型, 答案选项 and
                // 答案内容, and single-choice rows can carry 答案分数. drs is enumerated twice: once for
                // the id list and once for scoring.
                var drs = (from dr in dsResult.Tables[0].AsEnumerable()
                           select dr).AsEnumerable().Select(u => u);
                // Builds a literal IN list of quoted question ids with single quotes doubled. For
                // example, ids Q1 and Q'2 give ('Q1','Q''2').
                string qids = "(";
                foreach (var item in drs)
                {
                    qids += "'" + item["评测题编号"].ToString().Replace("'", "''") + "',";
                }
                qids = qids.TrimEnd(',');
                qids += ")";
                // Fetches the option rows of all answered questions in one query, on the same
                // connection and transaction. GetOptionDRs then filters them in memory for each
                // answer.
                var data= GetData(trans, conn,qids);

                foreach (var item in drs)
                {
                    DataRow dr = ds.Tables[0].NewRow();                    
                    // Each detail row gets a new GUID as 细节编号 and is tied to the header through
                    // newCode.
                    dr["细节编号"] = System.Guid.NewGuid().ToString();
                    dr["评测执行编号"] = newCode;
                    dr["评测题编号"] = item["评测题编号"];
                    dr["评测题类型"] = item["评测题类型"];
                    dr["答案选项"] = item["答案选项"];
                    dr["答案内容"] = item["答案内容"];
                    //计算分数
                    var question_Id = item["评测题编号"].ToString();
                    //答案选项，– 单选题――选的选项（A,B,C,D）数字，多选题――选项中以逗点相隔（A，B,C
                    if (item["评测题类型"].ToString() == "单选题")
                    {
                        // Single choice: a non-zero integer in 答案分数 is used directly. Otherwise,
                        // if an option was chosen, its weight is looked up. For example, 答案分数
                        // empty and 答案选项 "B" with weight 4 gives quTotle 4; no option chosen
                        // leaves 0, which scales to 0.
                        int quTotle = 0;
                        int.TryParse(item["答案分数"].ToString(), out quTotle);
                        if (quTotle == 0 && !string.IsNullOrEmpty(item["答案选项"].ToString()))
                        {
                            quTotle = GetOptionDRs(data,question_Id,item["答案选项"].ToString());
                        }
                        // The raw option weight is turned into the question's share of the paper
                        // score by GetPartData, which needs the question to be present in dsPart.
                        dr["分数"] = GetPartData(dsPart, question_Id, count, quTotle);
                    }
                    else if (item["评测题类型"].ToString() == "多选题")
                    {
                        // Multiple choice: 答案选项 is split on commas, and each chosen option is
                        // weighted and scaled on its own before summing. For example, "A,C" with
                        // weights 2 and 3 gives GetPartData(…,2) + GetPartData(…,3). An empty
                        // string splits to one empty option, which looks up to 0.
                        string itemStr = item["答案选项"].ToString();
                        string[] itemStrArray = itemStr.Split(',');
                        float f = (float)0.0;
                        foreach (var o in itemStrArray)
                        {
                            int quTotle = GetOptionDRs(data, question_Id, o);
                            f += GetPartData(dsPart, question_Id, count, quTotle);
                        }
                        dr["分数"] = f;
                    }
                    else
                    {//主观题
                        //此处为主观题的页面数据取最初标准分数
                        dr["分数"] = "0";
                        // Subjective: 答案选项 carries an integer score, and Convert.ToInt32 throws
                        // for any other text, which rolls back the whole submission. When it is
                        // empty, the score stays "0".
                        if (!string.IsNullOrEmpty(item["答案选项"].ToString()))
                        {
                            dr["分数"] = GetPartData(dsPart, question_Id, count, Convert.ToInt32(item["答案选项"]));
                        }                        
                    }
                    // Scores from all three branches are stored as strings with two decimals. For
                    // example, 1.5 is stored as "1.50".
                    string flo = float.Parse(dr["分数"].ToString()).ToString("F2");//保留2位小数
                    dr["分数"] = flo;
                    ds.Tables[0].Rows.Add(dr);
                }
                // DbCommandBuilder derives write commands from the adapter's single-table SELECT.
                // Update then sends every row added through NewRow/Add as an insert.
                System.Data.Common.DbCommandBuilder myCBD = DaoService.GetDBCommandBuilder(dbAdapt);
                dbAdapt.UpdateCommand = myCBD.GetUpdateCommand();
                dbAdapt.UpdateCommand.Transaction = trans;
                //自己实现的批处理功能
                dbAdapt.Update(ds);
                // The header and all detail rows commit together. If any row fails, the rollback
                // at the catch also removes the header.
                trans.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
            finally
            {
                conn.Close();
            }

        }
        #endregion

        ///   <summary>
        ///   获得选项权重
        ///   </summary>
        /// <param name="drs">评测题选项数据</param>
        /// <param name="questionID">评测题</param>
        /// <param name="questionOption">评测题选项</param>
        private int GetOptionDRs(IEnumerable<DataRow> drs, string questionID, string questionOption)
        {
            // Returns the integer weight of one option of one question, looked up in the option
            // rows from GetData.
            int total = 0;
            // Keeps rows whose 评测题编号 and 评测题选项 both match, and projects their 选项权重. Option letters
            // must match exactly, including case and spaces.
            var options = drs.Where(u => u.Field<string>("评测题编号") == questionID).Where(u => u.Field<string>("评测题选项") == questionOption).Select(u => u["选项权重"]);
            // Uses the first match only. No match, or a weight that is not an integer, gives 0;
            // for example, question Q1 option "C" with weight "5" returns 5.
            if (options.Count() > 0 && !int.TryParse(options.First().ToString(),out total))
                total = 0;
            return total;
        }

        /// <summary>
        /// 获得部分的比率和题目数量
        /// </summary>
        /// <param name="ds">评测卷数据</param>
        /// <param name="questionID">评测题</param>
        /// <param name="testTotle">评测卷题目总数</param>
        /// <param name="selScore">选项分数</param>
        /// <returns></returns>
        private float GetPartData(DataSet ds, string questionID, int testTotle, int selScore)
        {
            // First() throws when the question is not in the paper's part-question view. Inside
            // UpdateTestResult or reviewTestPaper, that rolls back the save.
            var drs = ds.Tables[0].AsEnumerable().Where(u=>u.Field<string>("评测题编号")==questionID).First();
            // Multiplies the paper's question count, the part ratio, the question weight and the
            // selected score as ints. For example, 20 × 50 × 10 × 5 = 50000.
            int score = testTotle * drs.Field<int>("所占比例") * drs.Field<int>("评测题权重") * selScore;

            // The product is divided by 1,000,000 and rounded to two decimals through a string
            // round trip. 50000 gives 0.05, and 160000 (40 × 25 × 40 × 4) gives 0.16.
            float flsocre = System.Convert.ToSingle((Convert.ToSingle(score) / 1000000f).ToString("F2"));//保留2位小数.

            return flsocre;
        }

        /// <summary>
        /// 获得部分比例数据集
        /// </summary>
        /// <param name="testID">评测卷数据</param>
        /// <returns></returns>
        private DataSet GetPartData(string testID)
        {
            // Loads every part-question row of the paper, which carries each question's part ratio
            // and weight. It clears ParamList, so callers run it before filling their own
            // parameters.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷部分题视图", "评测卷编号=@testID");
            base.ParamList.Clear();
            base.ParamList.Add("@testID", testID);
            return base.DaoService.GetDBDataSet(sql, base.ParamList);
        }

        /// <summary>
        /// 查找选项数据
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="conn"></param>
        /// <param name="qids">试题ID</param>
        /// <returns></returns>
        private IEnumerable<DataRow> GetData(DbTransaction trans, DbConnection conn, string qids)
        {
            // qids must already be a parenthesised list of quoted ids, as built in
            // UpdateTestResult. The command has no parameters and is bound to the caller's
            // transaction so it reads on the same connection.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测题明细表","评测题编号 in "+ qids);
            DbCommand cmd = base.DaoService.GetDbCommand(conn, sql, null);
            cmd.Transaction = trans;
            DbDataAdapter dbAdapt = DaoService.GetDBDataAdapter();
            dbAdapt.SelectCommand = cmd;
            dbAdapt.SelectCommand.Transaction = trans;
            DataSet ds = new DataSet();
            dbAdapt.Fill(ds);
            // Returns the rows of the filled table. The DataSet lives on through the returned
            // sequence, so the rows stay readable after this method exits.
            var drs = (from dr in ds.Tables[0].AsEnumerable()
                       select dr).AsEnumerable().Select(u => u);    
            return drs;
        }

        #region 更新评测卷部分表
        /// <summary>
        /// 更新评测卷部分表
        /// </summary>
        /// <param name="testID"></param>
        /// <param name="partXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdatePart(string testID ,string partXml, out string errMsg)
        {
            // Uses a plain connection without a transaction. DbDataAdapter's Fill and Update open
            // a closed connection themselves and close it again afterwards.
            DbConnection conn =  base.DaoService.GetDbConn(); 

            try
            {
                #region 取得评测卷部分记录集
                base.ParamList.Clear();
                base.ParamList.Add("@testID", testID);
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测卷部分表", "评测卷编号=@testID");
                
                DbDataAdapter dbAdapt = base.DaoService.GetDBDataAdapter();
                DbCommand cmd = base.DaoService.GetDbCommand(conn,sql,base.ParamList);
                dbAdapt.SelectCommand = cmd;
                DataSet ds = new DataSet();
                dbAdapt.Fill(ds);
                #endregion

                #region 更新部分比例和序号
                DataSet dsPart = DSXmlConvertor.GetDSFromXml(partXml);
                // Every part row of the paper must have a row with the same PartId in partXml.
                // Otherwise First() throws, the catch returns false, and nothing is saved because
                // Update is never reached. Parts listed in partXml but absent from the table are
                // ignored.
                var drs = (from dr in ds.Tables[0].AsEnumerable()
                           select dr).AsEnumerable().Select(u => u);

                foreach (var dr in drs)
                {
                    var dr1 = dsPart.Tables[0].AsEnumerable()
                        .Where(u => u.Field<string>("PartId") == dr.Field<string>("部分编号"))
                        .First();
                        // Only 所占比例 and 部分序号 are copied from the request. The other columns keep
                        // their stored values.
                        dr.SetField<string>("所占比例", dr1["PartWeight"].ToString());
                        dr.SetField<string>("部分序号", dr1["PartOrder"].ToString());

                }
                #endregion

                // Builds an UPDATE from the single-table SELECT. Update then writes back only the
                // rows whose fields were changed above.
                DbCommandBuilder myCBD = base.DaoService.GetDBCommandBuilder(dbAdapt);
                dbAdapt.UpdateCommand = myCBD.GetUpdateCommand();
                //自己实现的批处理功能
                dbAdapt.Update(ds);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }
        #endregion

        #region 获取评测卷的评测明细
        /// <summary>
        /// 获取评测卷的评测明细
        /// </summary>
        /// <param name="GNID">评测对象来源功能</param>
        /// <param name="EvalProjID">评测项目编号</param>
        /// <param name="EvalPaperID">评测卷编号</param>
        /// <param name="EvalObjID">评测执行对象编号</param>
        /// <param name="dataXml">返回xml</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetEvalResult(int GNID, string EvalProjID, string EvalPaperID, string EvalObjID, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "");
                ret = true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
            }
            return ret;
        }
        #endregion

        #region 获取评测标准卷
        /// <summary>
        ///  获取评测标准卷
        /// </summary>
        /// <param name="testID">评测卷ID</param>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="dataXml">返回值xml</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool GetTestStandard(string testID, string itemID, out string dataXml, out string errMsg)
        {
            try
            {
                // Returns the standard-paper rows for one project and paper. On failure, errMsg
                // carries ex.ToString(), including the stack trace, instead of the handler's
                // message.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测标准试卷视图", "评测项目编号=@itemID and 评测卷编号=@testID");
                base.ParamList.Clear();
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@testID", testID);
                DataSet ds = new DataSet();
                ds = base.DaoService.GetDBDataSet(sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 评测试卷执行信息
        /// <summary>
        /// 评测试卷执行信息
        /// </summary>
        /// <param name="testID">评测卷ID</param>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="userID">评测者ID</param>
        /// <param name="itemName">返回项目名称</param>
        /// <param name="userName">返回用户名称</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetTestExecInfo(string testID, string itemID, string userID, out string itemName, out string userName, out string errMsg)
        {
            try
            {
                itemName = "";
                userName = "";
                // First treats userID as an expert id in the mapping table for this project and
                // paper. If a mapping row exists, the name comes from 专家名称.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "专家员工映射表", "专家编号=@userID and 评测项目编号=@itemID and 评测试卷编号=@testID");
                base.ParamList.Clear();
                base.ParamList.Add("@userID", userID);
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@testID", testID);
                DataSet ds = new DataSet();
                ds = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    userName = ds.Tables[0].Rows[0]["专家名称"].ToString();
                }
                else
                {
                    sql = MinoLix.Util.Str.SqlUtil.GetSelSql("姓名", "员工表", "员工编号=@userID");
                    // Falls back to the employee table with the same list. Of the three parameters
                    // still present, only @userID is referenced here.
                    ds = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        userName = ds.Tables[0].Rows[0]["姓名"].ToString();
                    }
                }
                // A missing project leaves itemName "". The method still returns true as long as
                // no query throws.
                sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测项目名称", "评测项目表", "评测项目编号=@itemID");
                ds = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    itemName = ds.Tables[0].Rows[0]["评测项目名称"].ToString();
                }
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
                itemName = "";
                userName = "";
                return false;
            }
        }
        #endregion

        #region 获取评测默认信息 增加评测有效时间判断功能
        /// <summary>
        /// 获取评测默认信息
        /// </summary>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="userID">评测者ID</param>
        /// <param name="realUserID">真实的用户ID</param>
        /// <param name="itemName">返回项目名称</param>
        /// <param name="userName">返回用户名称</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetTestInfo(string itemID, string testID, string userID, out string itemName, out string userName, out string realUserID, out int targetGNID, out string errMsg)
        {
            // strMsg is set before the expiry exception is thrown, so the catch returns the expiry
            // text. Any other exception returns an empty errMsg.
            string strMsg = "";                        
            targetGNID = 0;
            try
            {                
                realUserID = userID;
                // Here userID is matched as an employee id. A mapping row switches userID and
                // realUserID to the mapped expert id for the queries that follow.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "专家员工映射表", "员工编号=@userID and 评测项目编号=@itemID and 评测试卷编号=@testID");
                base.ParamList.Clear();
                base.ParamList.Add("@userID", userID);
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@testID", testID);
                DataSet ds = base.DaoService.GetDBDataSet(System.Data.CommandType.Text, sql, base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    userID = dr["专家编号"].ToString();
                    realUserID = userID;

                    userName = dr["专家名称"].ToString();
                    // The check is against the current server time. Once 有效日期 has passed, an
                    // EmCustomException stops the method, and the catch clears all outputs.
                    if (DateTime.Now > Convert.ToDateTime(dr["有效日期"]))
                    {
                        strMsg = "您的评测有效时间已经过期！";
                        throw new EmCustomException("您的评测有效时间已经过期！");

                    }
                }                
                bool ret = false;
                itemName = "";
                userName = "";
                // LIKE '%id%' matches the id anywhere inside the comma-separated 评测人编号 column. It
                // can also match ids that merely contain it, which is why the exact comparison
                // below picks the name.
                string userIDStr = "%" + userID + "%";
                sql =MinoLix.Util.Str.SqlUtil.GetSelSql("*","EvalProjInfoView", "评测项目编号=@itemID and 评测人编号 like @userID");
                base.ParamList.Clear();
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@userID", userIDStr);
                ds = base.DaoService.GetDBDataSet(sql, base.ParamList);

                var drs = ds.Tables[0].AsEnumerable();
                // Only the first matching project row is used. No row makes the method return
                // false with an empty errMsg.
                if (drs.Count() > 0)
                {    
                    DataRow dr= (from row in drs select row).AsEnumerable().Select(u => u).First();
                    itemName = dr["评测项目名称"].ToString();
                    // targetGNID stays 0 when 目标功能编号 is not an integer.
                    int.TryParse(dr["目标功能编号"].ToString(), out targetGNID);
                    
                    // The id and name lists are matched by position. For example, ids "E1,E2" and
                    // names "N1,N2" with userID E2 give N2. A name list shorter than the matching
                    // index throws, which is caught as failure.
                    string[] userIDList = dr["评测人编号"].ToString().Split(',');
                    string[] userNameList = dr["评测人名称"].ToString().Split(',');
                    for (int i = 0; i < userIDList.Length; i++)
                    {
                        if (userIDList[i] == userID)
                            userName = userNameList[i];
                    }
                    ret = true;
                }
                strMsg = "";
                errMsg = strMsg;
                return ret;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = strMsg;
                itemName = "";
                userName = "";
                realUserID = "";
                return false;
            }
        }
        #endregion

        #region 获得可用的评测对象
        /// <summary>
        /// 获得可用的评测对象
        /// </summary>
        /// <param name="itemID">项目ID</param>
        /// <param name="userID">用户ID</param>
        /// <param name="testID">评测卷ID</param>
        /// <param name="dataXml">返回可用评测对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetTestObj(string itemID, string userID, string testID, out string dataXml, out string errMsg)
        {
            try
            {
                // Collects the executions this evaluator already has in the project, so their
                // targets can be removed from the available list.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测执行表","评测项目编号=@itemID and 评测者编号=@userID");
                base.ParamList.Clear();
                base.ParamList.Add("@itemID", itemID);
                base.ParamList.Add("@userID", userID);
                DataSet ds = base.DaoService.GetDBDataSet(sql, base.ParamList);
                
                
                base.ParamList.Clear();
                base.ParamList.Add("@itemID", itemID);
                sql =  MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测对象视图","评测项目编号=@itemID");
                DataSet dsTarget = base.DaoService.GetDBDataSet(sql, base.ParamList);
                //为了去重复 begine
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Removes the first target row whose 评测对象编号 matches each execution. For
                    // example, targets T1, T2 and T3 with an execution for T2 leave T1 and T3.
                    DataRow[] drs = dsTarget.Tables[0].Select("评测对象编号='" + dr["评测对象编号"].ToString() + "'");
                    if (drs.Count() > 0)
                    {
                        dsTarget.Tables[0].Rows.Remove(drs[0]);
                    }
                }
                //为了去重复 end
                dataXml = DSXmlConvertor.GetXmlFromDS(dsTarget);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 获得评测试卷结果
        /// <summary>
        /// 获得评测试卷结果
        /// </summary>
        /// <param name="testExecID">评测卷执行ID</param>
        /// <param name="dataXml">返回xml</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetTestResult(string testExecID, out string dataXml, out string errMsg)
        {
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测执行明细视图", "评测执行编号=@testExecID");
                base.ParamList.Clear();
                base.ParamList.Add("@testExecID", testExecID);
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 设置某个评测项目为可用状态
        /// <summary>
        /// 设置某个评测项目为可用状态
        /// </summary>
        /// <param name="projId">项目ID</param>
        /// <param name="status">状态</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool SetEvalProjStatus(string projId, bool status, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                // Three checks in order: a detail of this project is within its date range right now,
                // the project has at least one target, and then the project is enabled.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("top 1 评测项目编号", "评测项目明细视图", "评测项目编号=@itemID AND 开始日期<@time AND 结束日期>@time");
                base.ParamList.Clear();
                base.ParamList.Add("@time",DateTime.Now);
                base.ParamList.Add("@itemID", projId);
                DataSet ds = base.DaoService.GetDBDataSet(sql, base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {

                    sql = MinoLix.Util.Str.SqlUtil.GetSelSql("top 1 DetailGUID","评测对象表","评测项目编号=@itemID");
                    // Reuses the list from the date check. @time stays in it but only @itemID is
                    // referenced.
                    ds = base.DaoService.GetDBDataSet(sql, base.ParamList);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测项目表", "启用标志=@Status", "评测项目编号=@itemID");
                        base.ParamList.Add("@Status", true);
                        base.DataAccess.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
                        errMsg = "";
                        return true;
                    }
                    else
                    {
                        errMsg = "请选择评测对象！";
                        return false;
                    }

                }
                else
                {
                    errMsg = "该项目不在评测日期范围内！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 获取评测项目基本信息
        /// <summary>
        /// 获取评测项目基本信息
        /// </summary>
        /// <param name="evalProjId">评测项目ID</param>
        /// <param name="dataXml">评测项目xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetEvalProjInfor(string evalProjId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // May return several rows for one project. CheckProjAnswerFinished reads one paper
                // id from each row.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","EvalProjInfoView","评测项目编号=@ProjId");
                base.ParamList.Clear();
                base.ParamList.Add("@ProjId", evalProjId);
                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(CommandType.Text, sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 获取评测项目基本信息
        /// </summary>
        /// <param name="evalProjId">评测项目ID</param>
        /// <param name="paperId">评测卷ID</param>
        /// <param name="dataXml">评测项目xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetEvalProjInfor(string evalProjId, string paperId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // The same view narrowed to one paper of the project.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","EvalProjInfoView","评测项目编号=@ProjId and 评测卷编号=@PaperId");
                base.ParamList.Clear();
                base.ParamList.Add("@ProjId", evalProjId);
                base.ParamList.Add("@PaperId", paperId);
                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(CommandType.Text, sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                ret = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 评测明细已经发送了提醒
        /// <summary>
        /// 评测明细已经发送了提醒
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="EvalPaperId">评测卷编号</param>
        /// <param name="remindStat">状态</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool UpdatePaperReminStat(string evalProjId, string EvalPaperId,bool remindStat, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测项目明细表","已经发送提醒=@Status","评测项目编号=@ProjId and 评测卷编号=@PaperID");
                base.ParamList.Clear();
                base.ParamList.Add("@Status", remindStat);
                base.ParamList.Add("@ProjId", evalProjId);
                base.ParamList.Add("@PaperID", EvalPaperId);
                // Zero affected rows, meaning no project-paper row matched, is reported as a
                // failure with a fixed message.
                if(base.DataAccess.ExecuteNonQuery(CommandType.Text, sql, base.ParamList)>0)
                {
                    ret=true;
                }else
                {
                    ret=false;
                    errMsg = "操作失败！";
                }
                
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 获取评测执行编号
        /// <summary>
        /// 获取评测执行编号
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="EvalPaperId">评测卷编号</param>
        /// <param name="targetId">评测对象编号</param>
        /// <param name="evalResultId">评测执行编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetEvalResultId(string evalProjId, string EvalPaperId, string targetId, out string evalResultId, out string errMsg)
        {
            bool ret = false;
            evalResultId = "";
            errMsg = "";
            try
            {
                // Takes the first execution number for the target, project and paper. No match
                // returns false with an empty errMsg.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测执行编号","评测执行表","评测对象编号=@TargetId and 评测项目编号=@ProjId and 评测卷编号=@PaperId");
                base.ParamList.Clear();
                base.ParamList.Add("@TargetId", targetId);
                base.ParamList.Add("@ProjId", evalProjId);
                base.ParamList.Add("@PaperId", EvalPaperId);
                DataSet ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    evalResultId = ds.Tables[0].Rows[0]["评测执行编号"].ToString();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 删除评测提醒
        /// <summary>
        /// 删除评测提醒
        /// </summary>
        /// <param name="sourceID">来源编号</param>
        /// <param name="userID">提醒者编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool DeleteEcecRemind(string sourceID,string userID,out string errMsg)
        {
            try
            {
                // Only reminders with the fixed subject '请您参与评测' for this source and user are
                // deleted. Other reminder subjects are kept.
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("提醒信息表", "来源编号=@sourceID and 被提醒人编号=@userID and 提醒主题='请您参与评测'");
                base.ParamList.Clear();
                base.ParamList.Add("@sourceID", sourceID);
                base.ParamList.Add("@userID", userID);
                base.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, base.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg= MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 浏览评测细节
        /// <summary>
        /// 浏览评测细节
        /// </summary>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="itemResultID">评测项目结果编号</param>
        /// <param name="dataXml">返回回答细节xml</param>
        /// <param name="errMsg">本地错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetTestResultBrowse(string itemID, string itemResultID, out string dataXml, out string errMsg)
        {
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测结果浏览视图","评测项目结果编号=@itemIDResultID and 评测项目编号=@itemID");
                base.ParamList.Clear();
                base.ParamList.Add("@itemIDResultID", itemResultID);
                base.ParamList.Add("@itemID", itemID);
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));
                errMsg = "";
                return true;

            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                errMsg = "";
                return false;
            }
        }
        #endregion

        #region 验证某个项目是否为可用
        /// <summary>
        /// 验证某个项目是否为可用
        /// </summary>
        /// <param name="itemID">评测项目ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetCheckProjectEnable(string itemID, out string errMsg)
        {
            try
            {
                errMsg = "";
                // True only when the project exists with 启用标志 1. A missing or disabled project
                // both return false with an empty errMsg.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "评测项目表", "启用标志=1 AND 评测项目编号=@itemID");
                base.ParamList.Clear();
                base.ParamList.Add("@itemID", itemID);
                if (base.DaoService.GetDBDataSet(sql, base.ParamList).Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获取可用评测项目
        /// <summary>
        /// 获取可用评测项目
        /// </summary>
        /// <param name="errMsg">可用评测项目</param>
        /// <returns></returns>
        public bool GetEnabledProject(string itemID, out string errMsg)
        {
            errMsg = "";
            return false;
        }
        #endregion

        #region 获取评测外部人员
        /// <summary>
        /// 获取评测外部人员
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTestOutSidePerson(out string dataXml, out string errMsg)
        {
            try
            {
                // Lists the ids of employees flagged as external evaluators. The query has no
                // placeholders, so null is passed as the parameter list.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("员工编号", "员工表", "是否外部评测人=1");
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, null));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 获取超时专家
        /// <summary>
        /// 获取超时专家
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTimeLimitExpert(out string dataXml, out string errMsg)
        {
            try
            {
                // Keeps mappings whose 有效日期 is still later than the current server time.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "专家员工映射表", "有效日期>@dateTimeNow");
                base.ParamList.Clear();
                base.ParamList.Add("@dateTimeNow", DateTime.Now);
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 获取参与评测的模块列表
        /// <summary>
        /// 获取参与评测的模块列表
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetModulePartakePerson(out string dataXml, out string errMsg)
        {
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleList", "允许作为评测人=1");
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, null));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 检查评测项目是否结束
        /// <summary>
        /// 检查评测项目是否结束
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="errMsg">错误信息</param>
        public bool CheckEvalProjFinished(string evalProjId, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            string dataXml = "";
            try
            {
                // Uses the first project row. The result is true when the end date has passed,
                // which also sets a message, or when 完成标志 parses as true; otherwise it is false.
                if (GetEvalProjInfor(evalProjId, out dataXml, out errMsg))
                {
                    DataSet evalProjDs = DSXmlConvertor.GetDSFromXml(dataXml);

                    if (evalProjDs.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = evalProjDs.Tables[0].Rows[0];

                        // A null 结束日期 skips the date test. For example, an end date of yesterday
                        // makes ret true even when 完成标志 is false.
                        if(dr["结束日期"]!=DBNull.Value && DateTime.Now > (DateTime)evalProjDs.Tables[0].Rows[0]["结束日期"])
                        {
                            errMsg = "评测项目已经过期！";
                            ret = true;
                        }

                        bool projEnable = dr["完成标志"] != DBNull.Value && Boolean.Parse(dr["完成标志"].ToString());
                        
                        if (projEnable)
                        {
                            ret = true;
                        }

                    }
                    
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 判断与指定的项目相关的所有试卷是否都已经答完

        /// <summary>
        /// 所有评测的试卷答案是否都已经完成
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>True表示全部完成</returns>
        public bool CheckProjAnswerFinished(string evalProjId, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            string dataXml = "";
            List<bool> aList = new List<bool>();

            try
            {
                // Checks each paper row of the project through CheckEvalProjDetailFinished and
                // collects the results.
                if (GetEvalProjInfor(evalProjId, out dataXml, out errMsg))
                {
                    DataSet evalProjDs = DSXmlConvertor.GetDSFromXml(dataXml);
                    if (evalProjDs.Tables[0].Rows.Count > 0)
                    {
                        string paperID;

                        foreach (DataRow dr in evalProjDs.Tables[0].Rows)
                        {
                            paperID = dr["评测卷编号"].ToString();

                            // errMsg is overwritten by each call, so after the loop it holds the
                            // message from the last paper checked.
                            aList.Add(CheckEvalProjDetailFinished(evalProjId, paperID, out errMsg));
                        }
                    }
                }

                // Any false makes the whole project unfinished. An empty list, which happens when
                // the info call fails or returns no rows, gives true.
                if (aList.Contains(false))
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }

        #endregion

        #region 检查评测试卷是否全部都完成

        /// <summary>
        /// 检查评测试卷是否全部都完成
        /// </summary>
        /// <param name="projID">评测项目编号</param>
        /// <param name="paperID">评测卷编号</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>True表示都完成</returns>
        public bool CheckEvalProjDetailFinished(string projID, string paperID, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            string dataXml = "";

            try
            {
                if (GetEvalProjInfor(projID, paperID, out dataXml, out errMsg))
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);

                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        DataRow dr = ds.Tables[0].Rows[0];//只有一行，一个试卷

                        // Both columns hold comma-separated ids. Union removes duplicates, so a
                        // person in both lists counts once; for example, inner "P1,P2" and outer
                        // "P2,P3" give P1, P2, P3.
                        List<string> inEvalPersList = dr["内部评测人编号"] == DBNull.Value ? new List<string>() : dr["内部评测人编号"].ToString().Split(',').ToList();//内部评测人编号
                        List<string> outEvalPersList = dr["外部评测人编号"] == DBNull.Value ? new List<string>() : dr["外部评测人编号"].ToString().Split(',').ToList();//外部评测人编号
                        string[] evalPersons = inEvalPersList.Union(outEvalPersList).ToArray();//评测人

                        List<string> evalObjList = new List<string>();
                        if (GetEvalTargets(projID, out dataXml, out errMsg))
                        {
                            DataSet dsObj = DSXmlConvertor.GetDSFromXml(dataXml);

                            // Lists every target id of the project from 评测对象表 to compare with the
                            // targets found in the execution rows.
                            evalObjList = (from dr1 in dsObj.Tables[0].AsEnumerable()
                                           select dr1.Field<string>("评测对象编号")).ToList();

                            string execResultXml = string.Empty;

                            DataSet dsExec = new DataSet();
                            if (GetEvalResult(projID, paperID, out execResultXml, out errMsg))
                            {
                                dsExec = DSXmlConvertor.GetDSFromXml(execResultXml);
                                // No execution rows at all returns false immediately with a
                                // message.
                                if (DataSetUtil.IsEmptyRows(dsExec))
                                {
                                    errMsg = "没有找到评测执行结果！";
                                    return false;
                                }

                                IEnumerable<string> execIdStrs = (from dr1 in dsExec.Tables[0].AsEnumerable()
                                                                 select dr1.Field<string>("评测对象编号")).Distinct();
                                IEnumerable<string> personIdStrs = (from dr1 in dsExec.Tables[0].AsEnumerable()
                                                                   select dr1.Field<string>("评测者编号")).Distinct();

                                // A paper counts as finished when the distinct targets and
                                // distinct evaluators match the expected counts and the rows
                                // number persons × targets. For example, 3 evaluators and 2
                                // targets need exactly 6 rows. Only counts are compared, not the
                                // ids themselves.
                                if (execIdStrs.Count() == evalObjList.Count && evalPersons.Count() == personIdStrs.Count() && dsExec.Tables[0].Rows.Count == evalPersons.Count() * evalObjList.Count)
                                {
                                    ret = true;
                                }
                                else
                                {
                                    ret = false;
                                }
                            }
                            else
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            ret = false;
                        }

                    }
                    else
                    {
                        ret = false;
                    }
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }

            return ret;
        }

        #endregion

        #region 根据项目编号，获取具体评测试卷的评测对象
        /// <summary>
        /// 根据项目编号，获取具体评测试卷的评测对象
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="dataXml">评测对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetEvalTargets(string evalProjId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Returns every target row of the project. On failure only the log records the
                // error; errMsg stays "".
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测对象表","评测项目编号=@EvalProjId");
                
                base.ParamList.Clear();
                base.ParamList.Add("@EvalProjId", evalProjId);

                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                
                ret = true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 获取评测试卷执行信息（过渡）
        /// <summary>
        /// 获取评测试卷执行信息（过渡）
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="evalPaperId">评测试卷编号</param>
        /// <param name="dataXml">信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        private bool GetEvalResult(string evalProjId, string evalPaperId, out string dataXml, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Loads the execution rows of every evaluator for one project and paper.
                // CheckEvalProjDetailFinished counts these rows.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测执行表","评测项目编号=@ProjId and 评测卷编号=@PaperId");
                base.ParamList.Clear();
                base.ParamList.Add("@ProjId", evalProjId);
                base.ParamList.Add("@PaperId", evalPaperId);

                DataSet ds = new DataSet();
                ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                ret = true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region 获取模块的主键字段
        /// <summary>
        /// 获取模块的主键字段
        /// </summary>
        /// <param name="ID">模块的数字标志</param>
        /// <param name="dataXml">返回的xml</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool GetEMExportAndSourceFieldRelate(int ID, out string dataXml, out string errMsg)
        {
            try
            {
                // Looks up field-relation rows by the numeric ID passed in, compared with
                // MapEvalExpertSourceGNID.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","EMExportAndSourceFieldRelate","MapEvalExpertSourceGNID=@ID");
                base.ParamList.Clear();
                base.ParamList.Add("@ID", ID);
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion

        #region 获取评测项目和执行卷信息
        /// <summary>
        /// 获取评测项目和执行卷信息
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="evalPaperId">评测试卷编号</param>
        /// <param name="dataXml">评测项目和执行卷</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetEvalProjDetail(string evalProjId, string evalPaperId, out string dataXml, out string errMsg)
        {
            try
            {
                // Returns the project-detail rows for one project and paper. No rows still returns
                // true.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测项目明细表","评测卷编号=@EvalPaperId and 评测项目编号=@EvalProjId");
                base.ParamList.Clear();
                base.ParamList.Add("@EvalProjId", evalProjId);
                base.ParamList.Add("@EvalPaperId", evalPaperId);

                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));

                errMsg = "";
                return true;

            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml= "";
                return false;
            }
        }
        #endregion

        #region 获得评测执行编号
        /// <summary>
        /// Finds the execution number for one target, evaluator, project and paper. An expert id is
        /// first swapped for the mapped employee id when a mapping exists.
        /// </summary>
        public bool GetTestExecID(string projectID, string userID, string testID, string objID, out string testExecID)
        {
            try
            {
                string realUserID;
                string realUserName;
                string errInfo;

                // The mapping lookup's result and errInfo are not checked. An empty realUserID
                // keeps the caller's userID as given.
                GetMappingPeople(projectID, testID, userID, out realUserID, out realUserName,out errInfo);
                userID = string.IsNullOrEmpty(realUserID) ? userID : realUserID;

                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测执行编号","评测执行表","评测对象编号=@objID and 评测者编号=@userID and 评测项目编号=@projectID and 评测卷编号=@testID");
                base.ParamList.Clear();
                base.ParamList.Add("@objID", objID);
                base.ParamList.Add("@userID", userID);
                base.ParamList.Add("@projectID", projectID);
                base.ParamList.Add("@testID", testID);
                // ExecuteScalar gives the first column of the first row. When nothing matches,
                // testExecID is null while the method still returns true.
                testExecID =(string) base.DaoService.ExecuteScalar(CommandType.Text, sql, base.ParamList);
                return true;
            }catch(Exception ex)
            {
                // On error the logged message comes back through testExecID itself, and the method
                // returns false.
                testExecID = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 检查是否允许修改试卷
        /// <summary>
        /// Returns true when at least one execution row references the paper, and false when none
        /// does. errMsg tells a false from a failure apart from a false from an unanswered paper.
        /// </summary>
        public bool CheckPaperModifyEnable(string paperID, out string errMsg)
        {
            try
            {
                errMsg = "";
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测执行编号", "评测执行表", "评测卷编号=@paperID");
                base.ParamList.Clear();
                base.ParamList.Add("@paperID", paperID);
                if (base.DaoService.GetDBDataSet(sql, base.ParamList).Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 检查试卷是否已经存在该评测问题
        public bool CheckPaperQuestionExist(string paperId, string qIds, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                // The trailing comma is trimmed so AddInParams does not add an empty-id parameter.
                // @PaperId is added first because AddInParams appends to the list without clearing
                // it.
                qIds = qIds.TrimEnd(',');
                base.ParamList.Clear();
                base.ParamList.Add("@PaperId", paperId);
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("评测题编号", "评测卷明细表", "评测卷编号=@PaperId and 评测题编号 in (" + AddInParams(qIds, "@QId") + ")");
                DataSet ds = base.DataAccess.GetDBDataSet(sql, base.ParamList);
                // True when any requested question is already in the paper. errMsg then lists
                // those ids quoted, for example "'Q2','Q5'"; when none exist the result is false
                // and errMsg is "".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ret = true;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        errMsg += "'" + dr["评测题编号"].ToString() + "',";
                    }
                    errMsg = errMsg.TrimEnd(',');
                }
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg= ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
        #endregion

        #region 检查是否已经进行镜像替换并返回替换的内容
        /// <summary>
        /// 检查是否已经进行镜像替换并返回替换的内容
        /// </summary>
        /// <param name="evalProjId">评测项目编号</param>
        /// <param name="evalPaperId">评测卷编号</param>
        /// <param name="mappingId">评测人员编号</param>
        /// <param name="userId">实际替换后评测员工编号</param>
        /// <param name="userName">实际替换后评测员工名称</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true有替换的人员信息，false没有替换的员工信息</returns>
        public bool GetMappingPeople(string evalProjId, string evalPaperId,
            string mappingId, out string userId, out string userName, out string errMsg)
        {
            bool ret = false;
            userId = "";
            userName = "";
            errMsg = "";
            try
            {
                // Maps an expert id to an employee for one project and paper. NULL employee
                // columns come back as "", and the result is true whenever a mapping row exists.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "专家员工映射表", "评测项目编号=@EvalProjId and 评测试卷编号=@EvalPaperId and 专家编号=@MappingId");
                base.ParamList.Clear();
                base.ParamList.Add("@EvalProjId", evalProjId);
                base.ParamList.Add("@EvalPaperId", evalPaperId);
                base.ParamList.Add("@MappingId", mappingId);
                DataSet ds = base.DataAccess.GetDBDataSet(sql,base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    userId = dr["员工编号"]==DBNull.Value?"":dr["员工编号"].ToString();
                    userName = dr["员工名称"]==DBNull.Value?"":dr["员工名称"].ToString();
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }
        #endregion

        #region 修改评阅人账号
        public bool ModifyReviewUser(string projectID, string userIDList, string userNameList, out string errMsg)
        {
            try
            {
                // Overwrites the project's 阅卷人 and 阅卷人名称 with the supplied lists as given. Nothing
                // checks that the two lists have the same length.
                string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测项目表","阅卷人=@userIDList,阅卷人名称=@userNameList","评测项目编号=@projectID");
                base.ParamList.Clear();
                base.ParamList.Add("@userIDList", userIDList);
                base.ParamList.Add("@projectID", projectID);
                base.ParamList.Add("@userNameList", userNameList);
                base.DaoService.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 获取执行试卷的执行者ID
        /// <summary>
        /// 获取执行试卷的执行者ID
        /// </summary>
        /// <param name="projectID">项目编号</param>
        /// <param name="dataXml">执行者信息集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool GetExeUserByProjectID(string projectID, out string dataXml, out string errMsg)
        {
            try
            {
                // Lists executions whose 完成标志 equals 0. Under SQL comparison rules, rows with a
                // NULL flag do not match.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测执行表","评测项目编号=@projectID AND 完成标志=0");
                base.ParamList.Clear();
                base.ParamList.Add("@projectID",projectID);
                dataXml = DSXmlConvertor.GetXmlFromDS(base.DaoService.GetDBDataSet(sql, base.ParamList));
                errMsg ="";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                dataXml = "";
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 锁定下第
        /// <summary>
        /// 锁定下第
        /// </summary>
        /// <param name="sourceID">项目编号</param>
        /// <param name="userID">用户编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool LockReviewUser(int GNID, string sourceID, string userID, out string errMsg)
        {
            try
            {
                // Looks for an existing lock row for the same source and user. @GNID is added to
                // the list, but this SELECT does not reference it.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMLockCurrentEditRecord", "EMSourceID=@sourceID AND USERID=@userID");
                base.ParamList.Clear();
                base.ParamList.Add("@sourceID", sourceID);
                base.ParamList.Add("@userID", userID);
                base.ParamList.Add("@GNID",GNID);
                DataSet ds = base.DaoService.GetDBDataSet(sql, base.ParamList);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    errMsg = "其他人在评阅中，请稍后！";
                    return true;
                }
                else
                {
                    // Records a lock row with a new GUID, the module number and the current time.
                    // DeleteLockForReview removes it again by source and user.
                    sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMLockCurrentEditRecord", "ID,EMSourceID,USERID,GNID,LockTime", "@ID,@EMSourceID,@USERID,@GNID,@LockTime");
                    base.ParamList.Clear();
                    base.ParamList.Add("@ID",Guid.NewGuid().ToString());
                    base.ParamList.Add("@EMSourceID", sourceID);
                    base.ParamList.Add("@USERID", userID);
                    base.ParamList.Add("@GNID",GNID);
                    base.ParamList.Add("@LockTime", DateTime.Now);
                    base.DaoService.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
                    errMsg = string.Empty;
                    return true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion

        #region 删除评测单下第
        /// <summary>
        /// 删除评测单下第
        /// </summary>
        /// <param name="sourceID">项目编号</param>
        /// <param name="userID">用户编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功失败</returns>
        public bool DeleteLockForReview(string sourceID, string userID, out string errMsg)
        {
            try
            {
                // Removes every lock row of this source and user, whatever GNID each row holds.
                string sql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMLockCurrentEditRecord", "EMSourceID=@sourceID and userID=@userID");
                base.ParamList.Clear();
                base.ParamList.Add("@sourceID",sourceID);
                base.ParamList.Add("@userID",userID);
                base.DaoService.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }


        }
        #endregion

        #region 审核试卷
        /// <summary>
        /// 保存试卷的审核结果
        /// </summary>
        /// <param name="testID">评测卷编号</param>
        /// <param name="execPaperID">评测执行编号</param>
        /// <param name="userID">评阅人编号</param>
        /// <param name="itemID">评测项目编号</param>
        /// <param name="questionXml">评阅数据</param>
        /// <param name="count">评测卷全部题目数量</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool reviewTestPaper(string testID, string execPaperID, string userID, string itemID, string questionXml, int count, out string errMsg)
        {
            //计算部分分数 begine
            DataSet dsPart = GetPartData(testID);
            //计算部分分数 end
            //保存 begine
            DbConnection conn = base.DaoService.GetTransDbConn();
            // dsPart was loaded before the connection opened, because GetPartData(testID) clears
            // ParamList, which is refilled just below.
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            DbCommand cmd = null;

            try
            {
                // These values mark the execution as graded: marking time, grader and 完成标志 = 1.
                // @execPaperID stays in the list for the SELECT that follows.
                ParamList.Clear();
                ParamList.Add("@reviewTime", DateTime.Now);
                ParamList.Add("@reviewUser", userID);
                ParamList.Add("@execPaperID", execPaperID);

                string sql =MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测执行表","评阅时间=@reviewTime,完成标志=1,评阅人编号=@reviewUser","评测执行编号=@execPaperID");
                cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //取得评测执行表细节的数据机构
                sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测执行明细表", "评测执行编号=@execPaperID and 评测题类型='主观题'");
                // Reuses the update's parameter list and loads only the subjective detail rows of
                // this execution, inside the same transaction.
                cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                DbDataAdapter dbAdapt = DaoService.GetDBDataAdapter();
                dbAdapt.SelectCommand = cmd;
                dbAdapt.SelectCommand.Transaction = trans;
                DataSet ds = new DataSet();
                dbAdapt.Fill(ds);

                DataSet dsResult = DSXmlConvertor.GetDSFromXml(questionXml);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Matches each stored subjective row to the submitted row with the same
                    // question id. 答案选项 holds the grader's integer score; when it is empty, or no
                    // row matches, the stored 分数 is kept.
                    DataRow[] drs = dsResult.Tables[0].Select("评测题编号='" + dr["评测题编号"].ToString() + "'");
                    if (drs.Length > 0)
                    {
                        dr.BeginEdit();
                        if (!string.IsNullOrEmpty(drs[0]["答案选项"].ToString()))
                        {
                            // The new score comes from GetPartData, which already rounds to two
                            // decimals. For example, 20 questions, ratio 50, weight 10 and score 5
                            // give 0.05.
                            dr["分数"] = GetPartData(dsPart, dr["评测题编号"].ToString(), count, Convert.ToInt32(drs[0]["答案选项"]));
                        }
                        dr.EndEdit();
                    }
                }

                // Builds an UPDATE from the adapter's SELECT. Only the rows whose 分数 changed are
                // written back.
                System.Data.Common.DbCommandBuilder myCBD = DaoService.GetDBCommandBuilder(dbAdapt);
                dbAdapt.UpdateCommand = myCBD.GetUpdateCommand();
                dbAdapt.UpdateCommand.Transaction = trans;
                //自己实现的批处理功能
                dbAdapt.Update(ds);
                // The header update and the score changes commit together. DeleteReviewRemind runs
                // after this point on its own commands, outside the transaction.
                trans.Commit();

                //删除评阅提醒单
                DeleteReviewRemind(itemID);

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
            finally
            {
                conn.Close();
            }
            //保存 end

        }
        #endregion

        #region 删除提醒单
        private void DeleteReviewRemind(string itemID)
        {
            // A NULL 完成标志 counts as unfinished here, alongside 0.
            string sql =MinoLix.Util.Str.SqlUtil.GetSelSql("*","评测执行表","评测项目编号=@itemID and (完成标志=0 or  完成标志 is null)");
            base.ParamList.Clear();
            base.ParamList.Add("@itemID",itemID);

            // The marking reminders are deleted only when no unfinished execution remains for the
            // project. They are identified by 功能编号 540 and type "评阅试卷提醒".
            if (DataSetUtil.IsEmptyRows(DaoService.GetDBDataSet(sql, base.ParamList)))
            {
                sql =MinoLix.Util.Str.SqlUtil.GetDelsql("提醒信息表","来源编号=@itemID and 功能编号=540 and 提醒类别=@remindType");
                base.ParamList.Clear();
                base.ParamList.Add("@remindType","评阅试卷提醒");
                base.ParamList.Add("@itemID", itemID);
                DaoService.ExecuteNonQuery(CommandType.Text, sql, base.ParamList);
            }

        }
        #endregion
        #region 更新试卷组卷修改状态
        /// <summary>
        /// 更新试卷组卷修改状态
        /// </summary>
        /// <param name="paperID">试卷ID</param>
        /// <param name="status">修改状态（未组卷，组卷中，已组卷）传1，2，3</param>
        /// <returns></returns>
        public int UpdatePaperStatus(string paperID, int status)
        {
            string strReStatus = "";
            // Maps 1, 2 and 3 to the three status texts. Any other value leaves "" and writes that
            // empty text to 评测卷状态.
            switch (status)
            {
                case 1:
                    strReStatus = "未组卷";
                    break;
                case 2:
                    strReStatus = "组卷中";
                    break;
                case 3:
                    strReStatus = "已组卷";
                    break;
                default:
                    break;
            }

            string updateSql =MinoLix.Util.Str.SqlUtil.GetUpdatesql("评测卷表","评测卷状态=@Status","评测卷编号=@PaperID");
            base.ParamList.Clear();
            base.ParamList.Add("@Status", strReStatus);
            base.ParamList.Add("@PaperID", paperID);
            // Returns the number of affected rows, which is 0 when no paper has this id. There is
            // no catch, so database errors reach the caller.
            int ret = base.DaoService.ExecuteNonQuery(System.Data.CommandType.Text, updateSql, base.ParamList);
            return ret;
        }
        #endregion
    }
}
