/*
 * Serves as the business-layer entry point for approval workflows. Most public methods follow one
 * pattern: set their out values to defaults, do the work through a DAO or a runtime workflow
 * object, turn any DataSet result into XML with DSXmlConvertor, and turn any exception into a
 * logged message plus a false return. Expert consultation comes in a common variant and a finance
 * variant. AddExpertMindRec finds the pending approval record and hands off to addCommonRemind or
 * addFinanceMind, which insert consultation rows and reminders. ExpressExpertMind and
 * ExpressFinanceMind later save the reply and notify the requester. Template selection runs
 * GetUseableWorkFlowTemplate, then GetUseableWorkFlow, then execComplexConstraintFilter. Nothing
 * is kept between calls, because each call creates its own DAO and workflow instances.
 */
using System;
using System.Data;
using MinoLix.DA.WorkFlow;
using System.Xml;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 工作流核心中心
    /// </summary>
    public class WorkFlowEngine : IWorkFlowEngine
    {
        /// <summary>
        /// 取会签附件
        /// </summary>
        /// <returns></returns>
        public bool GetAnnexByRecordId(string recordId, out string outXml, out string errMsg)
        {
            // Both out values are set before the try because C# requires every out parameter to be
            // assigned on every path, the catch included; on failure outXml stays empty.
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The annex rows for recordId come from the non-finance consultation DAO, and the
                // whole DataSet is serialised whatever its row count, so an unknown id still
                // returns true.
                outXml = DSXmlConvertor.GetXmlFromDS(new ConsultMindDAO().GetAnnexById(recordId));
                return true;
            }
            catch (Exception err)
            {
                // The exception is turned into the errMsg text by ExceptionHandler, and the method
                // reports failure with false instead of rethrowing, so callers must check the
                // return value.
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取意见征询过的专家的意见和责任人
        /// 非财务职能
        /// </summary>
        /// <returns></returns>
        public bool GetSpecialExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Reads the non-finance consultation row used while an opinion is being expressed;
                // the finance counterpart below does the same against ConsultMindFinanceDAO.
                DataSet resultDs = new ConsultMindDAO().GetExpertMindInfoForExpress(workFlowSign);
                // Only the first row is examined; an empty table skips both branches and is
                // serialised as it came back.
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    DataRow dataRow = resultDs.Tables[0].Rows[0];
                    // A null opinion time means the consultee has not replied yet; only then is
                    // the responsible person's name looked up and attached.
                    if (dataRow["发表意见时间"] == DBNull.Value)
                    {
                        // 责任人只是被特审人和特审责任人见到 
                        DataSet ds = new EmployeeDAO().GetEmpInfoById(dataRow["责任人"].ToString());
                        // The first employee row is assumed to exist; if the lookup returns no
                        // rows, indexing throws and the catch turns that into a false return.
                        string name = ds.Tables[0].Rows[0]["姓名"].ToString();
                        // The name column is added to the loaded table here, so it exists only in
                        // this branch, and only the first row gets a value; any other rows keep
                        // DBNull in it.
                        resultDs.Tables[0].Columns.Add("责任人姓名", typeof(string));
                        dataRow["责任人姓名"] = name;
                    }
                    else
                    {
                        // 有发表意见时间，说明已发表意见，此时将责任人信息移除
                        resultDs.Tables[0].Rows.Clear();
                    }
                }
                // Serialised in either case: with the extra name column while unanswered, or as an
                // empty table once the opinion has been given.
                outXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取意见征询过的专家的意见和责任人
        /// 财务职能
        /// </summary>
        /// <returns></returns>
        public bool GetFinanceExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Same flow as GetSpecialExpertMindInfo but against the finance consultation DAO;
                // a change to the column handling in one method usually needs the same change in
                // the other.
                DataSet resultDs = new ConsultMindFinanceDAO().GetExpertMindInfoForExpress(workFlowSign);
                if (resultDs.Tables[0].Rows.Count > 0)
                {
                    DataRow dataRow = resultDs.Tables[0].Rows[0];
                    // Unanswered finance consultations get the responsible person's name; answered
                    // ones have their rows cleared below.
                    if (dataRow["发表意见时间"] == DBNull.Value)
                    {
                        // 责任人只是被特审人和特审责任人见到 
                        DataSet ds = new EmployeeDAO().GetEmpInfoById(dataRow["责任人"].ToString());
                        string name = ds.Tables[0].Rows[0]["姓名"].ToString();
                        // The column is added only on this path, so XML for an answered
                        // consultation has no 责任人姓名 column at all.
                        resultDs.Tables[0].Columns.Add("责任人姓名", typeof(string));
                        dataRow["责任人姓名"] = name;
                    }
                    else
                    {
                        // 有发表意见时间，说明已发表意见，此时将责任人信息移除
                        resultDs.Tables[0].Rows.Clear();
                    }
                }
                outXml = DSXmlConvertor.GetXmlFromDS(resultDs);
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取专家的意见
        /// </summary>
        /// <returns></returns>
        public bool GetExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                ApproveRecordDAO approveRecordDAO = new ApproveRecordDAO();
                // Loads every approval record for the sign; the pending step among them identifies
                // which approval the consultations belong to.
                DataSet ds = approveRecordDAO.GetDataSetFromApproveRecord(workFlowSign);
                // DataTable.Select with a literal status filter; it returns an empty array when no
                // step is pending.
                DataRow[] dataRow = ds.Tables[0].Select("流程步骤状态='待处理'");
                // The first pending record's 编号 is the approval id. If no step is pending,
                // dataRow[0] throws and the method returns false with the logged message.
                string ApprovalID = dataRow[0]["编号"].ToString();
                ConsultMindDAO consultMindDAO = new ConsultMindDAO();
                // Consultation opinions are looked up by that approval id, not by the sign
                // directly.
                outXml = DSXmlConvertor.GetXmlFromDS(consultMindDAO.GetExpertMindInfo(ApprovalID));
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }
        /// <summary>
        /// 获取所有财务专家的意见
        /// </summary>
        /// <returns></returns>
        public bool GetAllFinanceMind(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                ConsultMindFinanceDAO consultMindDAO = new ConsultMindFinanceDAO();
                // Unlike GetExpertMindInfo, the finance DAO takes the whole sign, so no pending
                // approval step has to exist for this call to succeed.
                outXml = DSXmlConvertor.GetXmlFromDS(consultMindDAO.GetExpertMindInfo(workFlowSign));
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取专家的意见
        /// </summary>
        /// <returns></returns>
        public bool GetAllExpertMindInfoByUId(WorkFlowSign workFlowSign, out string outXml, out string errMsg)
        {
            outXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                ConsultMindDAO consultMindDAO = new ConsultMindDAO();
                // Returns every non-finance consultation tied to the sign, answered or not,
                // serialised without further filtering.
                outXml = DSXmlConvertor.GetXmlFromDS(consultMindDAO.GetAllExpertMindInfoByUId(workFlowSign));
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 发表专家意见
        /// </summary>
        /// <param name="recordId">会签/特审记录编号</param>
        /// <param name="mindContent">专家意见</param>
        /// <returns></returns>
        public bool ExpressExpertMind(WorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg)
        {
            // result starts false and is set true only after the update touches at least one row,
            // so every earlier failure, and the forced throw below, returns false.
            bool result = false;
            errMsg = string.Empty;
            try
            {    //获取附件
                Byte[] imageByte = null;
                AnnexOperateDAO annexOperate = new AnnexOperateDAO();
                // The attachment bytes are read by annexGuid before the update, so the file is
                // stored together with the opinion text in one DAO call.
                annexOperate.GetImageField(annexGuid, out imageByte);
                ConsultMindDAO consultMindDAO = new ConsultMindDAO();
                // rowsAffected is the only success signal; zero means no consultation record
                // matched recordId.
                int rowsAffected = consultMindDAO.ExpressExpertMind(recordId, mindContent, imageByte, fileName);
                if (rowsAffected > 0)
                {
                    // result is set before the reminder bookkeeping, so an exception in those
                    // later steps still returns true, with errMsg filled by the catch.
                    result = true;
                    // The reminder helper is built from the sign; its DSRemind table is searched
                    // below for the reminder created when the consultation was requested.
                    WorkFlowRemindBL workFlowRemindBL = new WorkFlowRemindBL(workFlowSign);
                    // 获取专家意见发起人，通知发起人专家意见已发表
                    string recommender = workFlowRemindBL.WFRemind.DSRemind.Tables[0].Select("发起记录编号='" + recordId + "'")[0]["责任人"].ToString();
                    // Removes the reminder this record raised for the current user, the consultee
                    // who has just replied.
                    workFlowRemindBL.RemoveRemind(recordId, workFlowSign.UserId);
                    // The replier's display name comes from the first employee row for the current
                    // user and is used in the notice text.
                    string name = new EmployeeDAO().GetEmpInfoById(workFlowSign.UserId).Tables[0].Rows[0]["姓名"].ToString();
                    // Queues a reply notice for the original requester. For a user named <name>
                    // the text is "<name>:专家意见发表完毕", keyed on recordId and sent from the current
                    // user.
                    workFlowRemindBL.AddRemind("专家意见征询回复", name + ":专家意见发表完毕", recommender, recordId, workFlowSign.UserId, true);
                    // 移除已处理的提醒
                    workFlowRemindBL.UpdateRemind();
                }
                else
                {
                    // A bare exception is thrown on zero rows only to reach the catch, so errMsg
                    // gets a logged message and false is returned.
                    throw new Exception();
                }
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
            }
            return result;
        }


        /// <summary>
        /// 发表财务专家意见
        /// </summary>
        /// <param name="recordId">会签/特审记录编号</param>
        /// <param name="mindContent">专家意见</param>
        /// <returns></returns>
        public bool ExpressFinanceMind(WorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {    //获取附件
                Byte[] imageByte = null;
                AnnexOperateDAO annexOperate = new AnnexOperateDAO();
                annexOperate.GetImageField(annexGuid, out imageByte);
                ConsultMindFinanceDAO consultMindDAO = new ConsultMindFinanceDAO();
                // Same flow as ExpressExpertMind, but the opinion is written through the finance
                // consultation DAO.
                int rowsAffected = consultMindDAO.ExpressExpertMind(recordId, mindContent, imageByte, fileName);
                if (rowsAffected > 0)
                {
                    // As in the non-finance variant, success is fixed before the reminder steps
                    // run.
                    result = true;
                    WorkFlowRemindBL workFlowRemindBL = new WorkFlowRemindBL(workFlowSign);
                    // 获取专家意见发起人，通知发起人专家意见已发表
                    string recommender = workFlowRemindBL.WFRemind.DSRemind.Tables[0].Select("发起记录编号='" + recordId + "'")[0]["责任人"].ToString();
                    // 移除已处理的提醒
                    workFlowRemindBL.RemoveRemind(recordId, workFlowSign.UserId);
                    // The first employee row for the current user supplies the name shown to the
                    // requester.
                    string name = new EmployeeDAO().GetEmpInfoById(workFlowSign.UserId).Tables[0].Rows[0]["姓名"].ToString();
                    workFlowRemindBL.AddRemind("专家意见征询回复", name + ":专家意见发表完毕", recommender, recordId, workFlowSign.UserId, true);
                    // Called last, after the removal and the new notice have been set on the same
                    // helper instance, in the same order as ExpressExpertMind.
                    workFlowRemindBL.UpdateRemind();
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
            }
            return result;
        }


        /// <summary>
        /// 添加专家提醒记录
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="synergismIDList">会签专家编号列表</param>
        /// <param name="synergismNameList">会签专家姓名列表</param>
        /// <param name="explain"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public bool AddExpertMindRec(WorkFlowSign workFlowSign, string userIdList, string userNameList, string explain, double timeSpan, string remindType, string remindAnnexName, string remindAnnexGuid, out string errMsg)
        {
            // Only errMsg is an out value; the inserted consultations are not returned to the
            // caller.
            errMsg = string.Empty;
            try
            {
                // 被征询人编号列表
                string[] userIdArr = userIdList.Split(',');
                // 被征询人姓名列表
                string[] userNameArr = userNameList.Split(',');
                // The id and name arrays split above are matched by index, so the name list must
                // have at least as many entries as the id list, or the add methods throw when they
                // read uNameList[i].
                ApproveRecordDAO approveRecordDAO = new ApproveRecordDAO();
                // Consultations attach to the approval step that is currently pending for this
                // sign.
                DataRow[] dataRow = approveRecordDAO.GetDataSetFromApproveRecord(workFlowSign).Tables[0].Select("流程步骤状态='待处理'");
                // With no pending step, indexing the empty array throws and the method returns
                // false before any consultation is written.
                string ApprovalID = dataRow[0]["编号"].ToString();

                // Only the exact value "common" selects the non-finance path; any other value,
                // including null or empty, goes to the finance store.
                if (remindType == "common")
                {
                    addCommonRemind(ApprovalID, workFlowSign, userIdArr, userNameArr, explain, timeSpan, remindAnnexName, remindAnnexGuid);
                }
                else
                {
                    addFinanceMind(ApprovalID, workFlowSign, userIdArr, userNameArr, explain, timeSpan, remindAnnexName, remindAnnexGuid);
                }                
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }

        /// <summary>
        /// 增加一条非财务类型提醒
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="workFlowSign"></param>
        /// <param name="uIdList"></param>
        /// <param name="uNameList"></param>
        /// <param name="explain"></param>
        /// <param name="timeSpan"></param>
        /// <param name="remindAnnexName"></param>
        /// <param name="remindAnnexGuid"></param>
        public void addCommonRemind(string AppId, WorkFlowSign workFlowSign, string[] uIdList, string[] uNameList, string explain, double timeSpan, string remindAnnexName, string remindAnnexGuid)
        {
            // Loads the existing consultation rows for this approval. New rows are appended to the
            // same table and saved in one call at the end, which also lets the duplicate check
            // below see rows added earlier in this loop.
            DataSet ds = new ConsultMindDAO().GetExpertMindInfoForAdd(AppId);
            double inputSpan = timeSpan;
            // One reminder helper is shared by all consultees, and its changes are pushed once by
            // UpdateRemind after the loop.
            WorkFlowRemindBL workFlowRemindBL = new WorkFlowRemindBL(workFlowSign);
            for (int i = 0; i < uIdList.Length; i++)
            {
                // 如果征询人中有未发表的记录，则不重复插入
                DataRow[] noReply = ds.Tables[0].Select("被征询人编号='" + uIdList[i] + "' AND 发表意见时间 IS NULL");
                // A consultee who still has an unanswered row is skipped. Rows added earlier in
                // this call have no opinion time either, so an id listed twice, such as "E1,E1",
                // produces only one row.
                if (noReply.Length > 0) continue;
                // 增加一条专家征询记录表记录
                DataRow dr = ds.Tables[0].NewRow();
                // A fresh GUID identifies the consultation record; the same value is passed to
                // AddRemind below, linking the reminder to this row.
                dr["编号"] = Guid.NewGuid().ToString();
                dr["功能编号"] = workFlowSign.Gnid;
                dr["来源编号"] = workFlowSign.KeyFieldValue;
                dr["审批记录编号"] = AppId;
                // The current user is recorded as the requester, the person a reply notice is sent
                // to.
                dr["责任人"] = workFlowSign.UserId;
                dr["被征询人编号"] = uIdList[i];
                dr["被征询人姓名"] = uNameList[i];
                dr["提交说明"] = explain;
                // The department name is looked up per consultee, one DAO call per iteration.
                dr["被征询人部门名称"] = new DepartmentDAO().GetDepartmentNameByUID(uIdList[i]);
                dr["提交时间"] = DateTime.Now;
                // timeSpan is reset to the passed value for each consultee, so a zero value
                // looks up that consultee's own post period.
                timeSpan = inputSpan;
                if (timeSpan == 0)
                {
                    // 取出征询人岗位期限
                    DataSet dss = new EmployeeDAO().GetEmpInfoById(uIdList[i]);
                    // The consultee's first employee row is assumed to exist; a missing employee
                    // throws and aborts the whole batch before anything is saved.
                    string postId = dss.Tables[0].Rows[0]["岗位编号"].ToString();
                    if (!string.IsNullOrEmpty(postId))
                    {
                        // Only the first of several comma-separated posts sets the period; for
                        // example "P01,P02" uses P01.
                        postId = postId.Split(',')[0];
                        timeSpan = new PostDAO().GetTimeSpanByPostId(postId);
                    }
                }
                // If no period was given and none was found, the deadline and hours columns are
                // left unset. For example, with timeSpan 0 and a post period of 8, the deadline is
                // now plus 8 hours and 征询工时 is 8.
                if (timeSpan != 0)
                {
                    DateTime endDate = DateTime.Now.AddHours(timeSpan);
                    dr["征询期限"] = endDate;
                    dr["征询工时"] = timeSpan;
                }               
                // 保存征询上传附件
                if (!string.IsNullOrEmpty(remindAnnexName))
                {
                    Byte[] imageByte = null;
                    AnnexOperateDAO annexOperate = new AnnexOperateDAO();
                    // The attachment is read again for every consultee, and each row stores the
                    // same file name and bytes.
                    annexOperate.GetImageField(remindAnnexGuid, out imageByte);
                    dr["征询附件文件名"] = remindAnnexName;
                    dr["征询附件"] = imageByte;
                }
                // The row joins the in-memory table before its reminder is queued, so later
                // iterations' duplicate checks see it.
                ds.Tables[0].Rows.Add(dr);
                //添加提醒
                workFlowRemindBL.AddRemind("专家意见征询提醒", "请您发表意见", uIdList[i], dr["编号"].ToString(), workFlowSign.UserId, false);
            }
            // Reminders are pushed before the consultation rows are saved, so the two writes are
            // separate steps.
            workFlowRemindBL.UpdateRemind();
            DataSetStorage dsUpdate = new DataSetStorage();
            // The accumulated table, with only the new rows added, is written back through
            // UpdateDataSetToDBNonTra.
            dsUpdate.UpdateDataSetToDBNonTra(ds);
        }
        /// <summary>
        /// 增加一条财务类型提醒
        /// </summary>
        /// <param name="AppId"></param>
        /// <param name="workFlowSign"></param>
        /// <param name="uIdList"></param>
        /// <param name="uNameList"></param>
        /// <param name="explain"></param>
        /// <param name="timeSpan"></param>
        /// <param name="remindAnnexName"></param>
        /// <param name="remindAnnexGuid"></param>
        public void addFinanceMind(string AppId, WorkFlowSign workFlowSign, string[] uIdList, string[] uNameList, string explain, double timeSpan, string remindAnnexName, string remindAnnexGuid)
        {
            // Finance twin of addCommonRemind: the rows come from and return to the finance
            // consultation store, and the reminders are identical.
            DataSet ds = new ConsultMindFinanceDAO().GetExpertMindInfoForAdd(AppId);
            double inputSpan = timeSpan;
            WorkFlowRemindBL workFlowRemindBL = new WorkFlowRemindBL(workFlowSign);
            for (int i = 0; i < uIdList.Length; i++)
            {
                // 如果征询人中有未发表的记录，则不重复插入
                DataRow[] noReply = ds.Tables[0].Select("被征询人编号='" + uIdList[i] + "' AND 发表意见时间 IS NULL");
                // As in the common variant, both pre-existing unanswered rows and ids repeated
                // within this call are skipped.
                if (noReply.Length > 0) continue;
                // 增加一条专家征询记录表记录
                DataRow dr = ds.Tables[0].NewRow();
                dr["编号"] = Guid.NewGuid().ToString();
                dr["功能编号"] = workFlowSign.Gnid;
                dr["来源编号"] = workFlowSign.KeyFieldValue;
                dr["审批记录编号"] = AppId;
                dr["责任人"] = workFlowSign.UserId;
                dr["被征询人编号"] = uIdList[i];
                dr["被征询人姓名"] = uNameList[i];
                dr["提交说明"] = explain;
                dr["被征询人部门名称"] = new DepartmentDAO().GetDepartmentNameByUID(uIdList[i]);
                dr["提交时间"] = DateTime.Now;
                // timeSpan is reset to the passed value for each consultee, so a zero value
                // looks up that consultee's own post period.
                timeSpan = inputSpan;
                // A zero period falls back to the period of the consultee's first post, looked up
                // per consultee.
                if (timeSpan == 0)
                {
                    // 取出征询人岗位期限
                    DataSet dss = new EmployeeDAO().GetEmpInfoById(uIdList[i]);
                    string postId = dss.Tables[0].Rows[0]["岗位编号"].ToString();
                    if (!string.IsNullOrEmpty(postId))
                    {
                        postId = postId.Split(',')[0];
                        timeSpan = new PostDAO().GetTimeSpanByPostId(postId);
                    }
                }
                // A period of zero after the lookup leaves 征询期限 and 征询工时 unset on the row.
                if (timeSpan != 0)
                {
                    DateTime endDate = DateTime.Now.AddHours(timeSpan);
                    dr["征询期限"] = endDate;
                    dr["征询工时"] = timeSpan;
                }
                // 保存征询上传附件
                if (!string.IsNullOrEmpty(remindAnnexName))
                {
                    Byte[] imageByte = null;
                    AnnexOperateDAO annexOperate = new AnnexOperateDAO();
                    annexOperate.GetImageField(remindAnnexGuid, out imageByte);
                    dr["征询附件文件名"] = remindAnnexName;
                    dr["征询附件"] = imageByte;
                }
                ds.Tables[0].Rows.Add(dr);
                //添加提醒
                workFlowRemindBL.AddRemind("专家意见征询提醒", "请您发表意见", uIdList[i], dr["编号"].ToString(), workFlowSign.UserId, false);
            }
            // Reminders are flushed first, then the finance consultation rows are saved in one
            // call.
            workFlowRemindBL.UpdateRemind();
            DataSetStorage dsUpdate = new DataSetStorage();
            dsUpdate.UpdateDataSetToDBNonTra(ds);
        }


        /// <summary>
        /// 执行工作流审批节点计算
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="approveResult"></param>
        /// <param name="mind"></param>
        /// <param name="appText"></param>
        /// <param name="annex"></param>
        /// <param name="annexName"></param>
        /// <param name="modifyLimit"></param>
        /// <param name="stopWF"></param>
        /// <param name="flowNodeState"></param>
        /// <param name="finalResult"></param>
        /// <param name="xmlEmpInfo"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool ExecuteWorkFlowNode(string approveResult, string mind, string appText, string annex, string annexName, int modifyLimit, bool stopWF, WorkFlowSign workFlowSign, out string flowNodeState, out string finalResult, out string xmlEmpInfo, out string errorInfo)
        {
            errorInfo = string.Empty;
            flowNodeState = string.Empty;
            xmlEmpInfo = string.Empty;
            try
            {
                // The factory picks the runtime workflow object for this sign, so the approval
                // step works for whichever workflow kind the sign refers to.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                Byte[] imageByte = null;
                AnnexOperateDAO annexOperate = new AnnexOperateDAO();
                // The annex argument is a GUID; it is resolved to the stored bytes before being
                // handed to the approval step.
                annexOperate.GetImageField(annex, out imageByte);
                //  调用工作流执行方法 
                absRuntimeWorkFlow.ExecuteApproveMoot(approveResult, mind, appText, imageByte, annexName, modifyLimit, stopWF, out flowNodeState, out finalResult, out xmlEmpInfo);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                // finalResult is not set before the try because ExecuteApproveMoot assigns it on
                // success; the catch must assign it to satisfy the out contract.
                finalResult = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// 固定流程启动
        /// </summary>
        /// <returns></returns>
        public bool StartUpFixWorkFlow(WorkFlowSign workFlowSign, string appEmpIdList, string appPostIdList, string workFlowTemplateID, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // A fixed-template start needs the template id, which is passed together with the
                // sign to the runtime workflow.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowTemplateID, workFlowSign);
                // The approver and post lists are passed as strings; how they are split is up to
                // RuntimeWorkFlow.
                runtimeWorkFlow.StartUpWorkFlow(appEmpIdList, appPostIdList);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 重新启动工作流
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="appEmpIdList"></param>
        /// <param name="appPostIdList"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool ReStartUpWorkFlow(WorkFlowSign workFlowSign, string appEmpIdList, string appPostIdList, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // A restart uses the constructor that takes only the sign, with no template id,
                // unlike StartUpFixWorkFlow.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.ReStartUpWorkFlow(appEmpIdList, appPostIdList);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取固定工作流第一节点的审批人和岗位信息
        /// </summary>
        /// <param name="workFlowTemplateID">固定流程编号</param>
        /// <param name="UserID">启动员工</param>
        /// <param name="firstUserID">启动指定审批人ID</param>
        /// <param name="gnid">启动功能gnid</param>
        /// <param name="keyFieldValue">启动关键字段值</param>
        /// <param name="bolChooseEmp">false:主岗  true:非主岗</param>
        /// <param name="xmlEmpInfo">返回审批员工信息</param>
        /// <param name="errorInfo">错误信息</param>
        public bool GetWFfirstNodeEmpInfo(string workFlowTemplateID, string UserID, string firstUserID, int gnid, string keyFieldValue, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo)
        {
            // Defaults returned when the template has no first step: no choice needed, empty XML,
            // and success.
            bolChooseEmp = false;
            xmlEmpInfo = string.Empty;
            errorInfo = string.Empty;
            try
            {
                //获取工作流第一步的审批人和岗位
                FlowStepDAO flow = new FlowStepDAO();
                // Reads the first approval step of the template; its single row supplies posts,
                // scope settings and the inner-step XML.
                DataSet ds = flow.GetWFFirstNodeInfo(workFlowTemplateID);
                // An empty step table is treated as success with nothing to choose, not as an
                // error.
                if (ds.Tables[0].Rows.Count == 0) return true;

                DataRow dataRow = ds.Tables[0].Rows[0];
                // 审批岗位编号 may hold several comma-separated post ids, and each one is looked up in
                // the inner-step XML.
                string PostID = dataRow["审批岗位编号"].ToString();
                int refType = dataRow.EMGet<int>("审批人部门参考类型");
                int depRange = dataRow.EMGet<int>("审批人部门范围");
                string appPattern = dataRow.EMGet<string>("审批方式");

                //处理节点映射的岗位
                string mappingPosts = string.Empty;
                //取到内部流程步骤
                string inWorkFlowStep = ds.Tables[0].Rows[0]["内部流程步骤"].ToString();
                //如果存在内部流程步骤

                if (!string.IsNullOrEmpty(inWorkFlowStep))
                {
                    //取出内部流程步骤xml
                    XmlDocument xmlDoc = new XmlDocument();
                    // The inner-step text must be well-formed XML; a parse error is caught and
                    // returned as false.
                    xmlDoc.LoadXml(inWorkFlowStep);
                    foreach (string postID in PostID.Split(','))
                    {
                        // Each post id is used as an element name under the document's last child,
                        // so an id that is not a valid XPath name throws.
                        XmlNode xmlNode = xmlDoc.LastChild.SelectSingleNode(postID);
                        if (xmlNode != null && !string.IsNullOrEmpty(xmlNode.InnerText))
                        {
                            mappingPosts += xmlNode.InnerText + ",";
                        }
                    }

                    // The trailing comma is trimmed. For example, PostID "P1,P2" where only P1
                    // maps to "P9" gives mappingPosts "P9".
                    mappingPosts = mappingPosts.TrimEnd(',');
                }

                // Mapped posts are appended to the step's own posts; continuing the example,
                // postIDList is "P1,P2,P9".
                string postIDList = string.IsNullOrEmpty(mappingPosts) ? PostID : PostID + "," + mappingPosts;

                //--------------如果审批会签人未指定-----------
                //一:如果该流程步骤只有一个岗位，会签人只选择这个岗位的员工
                //二:如果该流程步骤有多个岗位，会签人在同名部门员工中随即选取一个
                if (string.IsNullOrEmpty(firstUserID))
                {
                    // Only when the caller named no approver is one drawn at random from the
                    // matching employees; the result may still be empty.
                    firstUserID = GetFirstSameDepChoose(postIDList, UserID);
                }

                //------------------------------------------------
                EmployeeInfo empInfo = new EmployeeInfo();
                empInfo.Gnid = gnid;
                empInfo.RefSourceField = dataRow["参考来源字段"].ToString();
                empInfo.RefSourceMode = dataRow.EMGet<int>("参考数据模式");
                empInfo.KeyFieldValue = keyFieldValue;
                // The starting user is passed in both user positions here, whereas
                // ReGetWFfirstNodeEmpInfo passes the user and the principal.
                bolChooseEmp = !empInfo.WFNodeEmployeeList(postIDList, UserID, UserID, firstUserID, refType, depRange, appPattern, gnid, out xmlEmpInfo);//boolChooseEmp:false(主岗),true（有非主岗）

                bool bolIsIsPositionApp = false;//设置该流程第一步是否为岗位审批
                // A DBNull flag counts as personal approval, so false is written into the XML.
                if (dataRow["是否岗位审批"] != DBNull.Value)
                    bolIsIsPositionApp = Convert.ToBoolean(dataRow["是否岗位审批"]);//第一个节点是否为岗位审批（true:岗位审批  false:个人审批）

                //在xmlEmpInfo添加当前节点是否为岗位审批
                xmlEmpInfo = xmlEmpInfo.Replace("</Root>", "<IsPositionApp>" + bolIsIsPositionApp + "</IsPositionApp></Root>");
                // The returned XML is the employee list with an IsPositionApp element added just
                // before the closing Root tag.
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }

        /// <summary>
        /// Picks one employee at random from the employees matching the posts and user, or returns
        /// empty when there are none.
        /// </summary>
        private string GetFirstSameDepChoose(string postIDList, string userID)
        {
            string returnValue = string.Empty;
            DataSet empDs = new EmployeeViewDAO().GetFirstSameDepChoose(postIDList, userID);
            if (empDs.Tables[0].Rows.Count > 0)
            {
                Random rad = new Random();
                // Random.Next has an exclusive upper bound, so with 3 rows the index is 0, 1 or 2.
                int index = rad.Next(0, empDs.Tables[0].Rows.Count);
                returnValue = empDs.Tables[0].Rows[index]["员工编号"].ToString();
            }
            return returnValue;
        }


        /// <summary>
        /// 重新获取工作流第一节点的审批人和岗位信息
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="bolChooseEmp">false:主岗  true:非主岗</param>
        /// <param name="xmlEmpInfo">返回审批员工信息</param>
        /// <param name="errorInfo">错误信息</param>
        public bool ReGetWFfirstNodeEmpInfo(WorkFlowSign workFlowSign, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo)
        {
            bolChooseEmp = false;
            xmlEmpInfo = string.Empty;
            errorInfo = string.Empty;
            try
            {
                //流程中岗位编号
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                // Node settings are taken from WfNodelist index 1 of the running workflow instead
                // of from the template table.
                string PostID = runtimeWorkFlow.WfNodelist[1].AppPostIDList;
                //处理节点映射的岗位
                string mappingPosts = runtimeWorkFlow.WfNodelist[1].ExpressMindPostIdList;
                // The same post list is built as in GetWFfirstNodeEmpInfo, but the mapped posts
                // come from the node's ExpressMindPostIdList.
                string postIDList = string.IsNullOrEmpty(mappingPosts) ? PostID : PostID + "," + mappingPosts;

                int refType = runtimeWorkFlow.WfNodelist[1].AppReferensArea;
                int depRange = runtimeWorkFlow.WfNodelist[1].AppPostArea;
                string appPattern = runtimeWorkFlow.WfNodelist[1].ApprovePattern;



                EmployeeInfo empInfo = new EmployeeInfo();
                empInfo.Gnid = workFlowSign.Gnid;
                empInfo.RefSourceField = runtimeWorkFlow.WfNodelist[1].RefSourceField;
                empInfo.RefSourceMode = runtimeWorkFlow.WfNodelist[1].RefSourceMode;
                empInfo.KeyFieldValue = workFlowSign.KeyFieldValue;

                // An empty first-user argument means no approver is preselected, and the principal
                // stands in the second user position.
                bolChooseEmp = !empInfo.WFNodeEmployeeList(postIDList, workFlowSign.UserId, workFlowSign.Principal, "", refType, depRange, appPattern, workFlowSign.Gnid, out xmlEmpInfo);//boolChooseEmp:false(主岗),true（有非主岗）
                //在xmlEmpInfo添加当前节点是否为岗位审批
                xmlEmpInfo = xmlEmpInfo.Replace("</Root>", "<IsPositionApp>" + runtimeWorkFlow.WfNodelist.ActiveNode.IsPositionApp + "</IsPositionApp></Root>");
                // IsPositionApp is read from ActiveNode, not from index 1 like the other settings
                // above.
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 挂起工作流
        /// </summary>
        /// <returns></returns>
        public bool HangWorkFlow(WorkFlowSign workFlowSign, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // The factory chooses the workflow implementation, and suspension is delegated
                // entirely to it.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.HangWorkFlow();
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 重启工作流
        /// </summary>
        /// <returns></returns>
        public bool RenewWorkFlow(WorkFlowSign workFlowSign, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Resuming a suspended workflow is likewise delegated to the factory-built
                // runtime.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.RenewWorkFlow();
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 结束工作流
        /// </summary>
        /// <returns></returns>
        public bool FinishWorkFlow(WorkFlowSign workFlowSign, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Finishing is delegated to the factory-built runtime; this method only turns
                // errors into errorInfo.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.FinishWorkFlow();
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 插入节点
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="insertNodeInfo">插入点审批人岗位列表信息</param>
        /// <param name="insertPosition"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool InsertNode(WorkFlowSign workFlowSign, string insertNodeInfo, bool insertPosition, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Always a fixed-flow runtime; insertNodeInfo carries the approver and post list
                // for the new node, and insertPosition is passed through unchanged.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.InsertNode(insertNodeInfo, insertPosition);

                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }

        }


        /// <summary>
        /// 驳回审批
        /// </summary>
        /// <returns></returns>
        public bool RefuseApprove(WorkFlowSign workFlowSign, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Rejection goes through the factory so that either workflow kind can be refused.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.RefuseApprove();
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取工作流下一步信息
        /// </summary>
        /// <param name="xmlEmpInfo">返回审批员工信息</param>
        /// <param name="errorInfo">出错信息</param>
        /// <returns></returns>
        public bool GetWFNextNodeEmpInfo(WorkFlowSign workFlowSign, out string xmlEmpInfo, out bool bolNeedChooseEmp, out string errorInfo)
        {
            xmlEmpInfo = string.Empty;
            errorInfo = string.Empty;
            bolNeedChooseEmp = false;
            return false;
        }


        /// <summary>
        /// 获取自由流程下一步信息
        /// </summary>
        /// <param name="xmlEmpInfo"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool GetFreeWFNextNodeEmpInfo(WorkFlowSign workFlowSign, out string xmlEmpInfo, out string errorInfo)
        {
            xmlEmpInfo = string.Empty;
            errorInfo = string.Empty;
            try
            {
                // Always uses the free-flow runtime; the next-node XML it produces is returned as
                // xmlEmpInfo.
                FreeRuntimeWorkFlow freeRuntimeWorkFlow = new FreeRuntimeWorkFlow(workFlowSign);
                freeRuntimeWorkFlow.GetFreeWFNextNodeEmpInfo(out xmlEmpInfo);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取启用的工作流模板
        /// </summary>
        /// <param name="resultXml">返回XML</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>是否有可以使用的工作流模板</returns>
        public bool GetUseableWorkFlowTemplate(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo)
        {
            resultXml = "";
            errorInfo = "";

            try
            {
                #region 判断当前员工是否在员工表中存在
                //判断当前员工是否在员工表中存在
                DataSet ds = new EmployeeDAO().NewCheckAppUser(workFlowSign.UserId, workFlowSign.PostId);
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    errorInfo = "当前员工不允许使用流程！";
                    return false;
                }
                // All of the employee's posts, comma-split, are later used to test each template's
                // usability, not just the current post.
                string[] strPostIdList = ds.Tables[0].Rows[0]["岗位编号"].ToString().Split(',');
                #endregion

                #region 判断当前岗位是否启用，并且在岗位表中有效
               
                //判断当前岗位是否启用，并且在岗位表中有效
                int postEnableFlag = new PostDAO().NewCheckPost(workFlowSign.PostId);
                // A flag of zero or less means the post is disabled or missing from the post
                // table.
                if (postEnableFlag <= 0)
                {
                    errorInfo = "当前员工岗位未启用或在岗位表中不存在";
                    return false;
                }
                #endregion

                #region 判断是否存在有效的工作流
                //取当前功能编号下静态工作流模板
                DataSet workFlowDs = new WorkFlowDAO().GetDataSETFromWorkFlow(workFlowSign.Gnid, workFlowSign.PostId);

                //判断是否有可用工作流
                if (DataSetUtil.IsNullOrEmpty(workFlowDs))
                {
                    // No templates at all is reported as failure with a message; templates removed
                    // later by filtering still return true, possibly with an empty table.
                    errorInfo = "没有合法的工作流！";
                    return false;
                }
                #endregion

                //获取员工所属各个岗位可用的工作流模板
                GetUseableWorkFlow(ref workFlowDs, workFlowSign, strPostIdList);

                //将结果集转换成XML,并返回

                resultXml = DSXmlConvertor.GetXmlFromDS(workFlowDs);
                // True here means the checks passed; the XML may list no templates if every one
                // was filtered out.
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 取得在满足条件下可用的工作流
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="workFlowSign"></param>
        /// <param name="postIdList"></param>
        public void GetUseableWorkFlow(ref DataSet ds, WorkFlowSign workFlowSign, string[] postIdList)
        {
            // A single condition object, built from the sign and the employee's posts, tests every
            // template row.
            WorkFlowUseableCondition uc = new WorkFlowUseableCondition(workFlowSign, postIdList);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                bool bUserable = uc.IsUseable(dr["流程编号"].ToString());
                if (!bUserable)
                {
                    // For loaded rows, Delete only marks the row, so the foreach can continue;
                    // AcceptChanges below removes the marked rows.
                    dr.Delete();
                }
            }
            // After this call the unusable templates are gone, so the constraint filter works only
            // on usable ones.
            ds.AcceptChanges();

            //去掉不符合条件的工作流
            execComplexConstraintFilter(ds.Tables[0]);

        }

        private int GetUseableWorkFlowCount(DataTable dt, DataRow[] workFlowRow, WorkFlowSign workFlowSign, string[] postIdList)
        {
            //总记录数
            int totalCount = workFlowRow.Length;

            #region 不可用的流程从总数中扣除，可用的复制到结果表

            WorkFlowUseableCondition uc = new WorkFlowUseableCondition(workFlowSign, postIdList);
            foreach (DataRow dr in workFlowRow)
            {
                bool bdd = uc.IsUseable(dr["流程编号"].ToString(), postIdList);
                if (!bdd)
                {
                    totalCount--;
                    continue;
                }
                else
                {
                    DataRow dr_Replica = dt.NewRow();
                    dr_Replica.ItemArray = dr.ItemArray;
                    dt.Rows.Add(dr_Replica);
                }
            }
            #endregion
            return totalCount;
        }


        /// <summary>
        /// 约束过滤
        /// </summary>
        /// <param name="dt_WorkFlowTemolates"></param>
        private void execComplexConstraintFilter(DataTable dt_WorkFlowTemolates)
        {

            //不符合复杂约束的流程模板
            DataRow[] cpl_Rows = dt_WorkFlowTemolates.Select("启用复杂约束=1 and 复杂约束内容 is not null");
            // When any template uses a complex constraint, only the complex filter runs and the
            // method returns, so the standard-constraint filter is skipped for that call.
            if (cpl_Rows.Length > 0)
            {
                // 进行复杂约束过滤
                dt_WorkFlowTemolates.RemoveRecordsNotInFilter("启用复杂约束=1 and 复杂约束内容 is not null");
                return;
            }

            //不符合标准约束的流程模板
            DataRow[] std_Rows = dt_WorkFlowTemolates.Select("(数值型约束字段 is not null and 数值型约束字段<>'') or (字符型约束字段 is not null and 字符型约束字段<>'')");

            // Reached only when no row has an enabled complex constraint; if no row has a numeric
            // or string constraint field either, the table is left as it is.
            if (std_Rows.Length > 0)
            {
                // 进行标准约束过滤
                dt_WorkFlowTemolates.RemoveRecordsNotInFilter("(数值型约束字段 is not null and 数值型约束字段<>'') or (字符型约束字段 is not null and 字符型约束字段<>'')");
            }
        }

        /// <summary>
        /// 取构成工作流的流程步骤信息
        /// </summary>
        /// <param name="workFlowTemplateID">工作流模板编号</param>
        /// <param name="resultXml">返回XML</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns>是否正确返回工作流步骤信息</returns>
        public bool GetFlowStepByTemplate(string workFlowTemplateID, out string resultXml, out string errorInfo)
        {
            resultXml = string.Empty;
            errorInfo = string.Empty;
            try
            {
                // Returns the display rows of the template's steps as XML; an unknown template id
                // still returns true.
                resultXml = DSXmlConvertor.GetXmlFromDS(new FlowStepDAO().GetDisplayDataFromFlowStep(workFlowTemplateID));
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 更改审批人之后的后续操作
        /// </summary>
        /// <returns></returns>
        public bool AfterChangeAppEmp(WorkFlowSign workFlowSign, string empId, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                // Changing the approver uses the fixed-flow runtime loaded from the sign and
                // passes empId to ChangeAppEmp.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.ChangeAppEmp(empId);
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 创建工作流
        /// </summary>
        /// <param name="approverIDList">审批人编号列表</param>
        /// <param name="approvePostList">审批岗位列表</param>
        /// <param name="errorInfo">错误信息</param>
        /// <returns></returns>
        public bool CreateWorkFlowNode(WorkFlowSign workFlowSign, string approverIDList, string approvePostList, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Creates the fixed-flow nodes from the approver and post lists, passed as the
                // strings given.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.CreatWFNode(approverIDList, approvePostList);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 创建自由流程节点
        /// </summary>
        /// <param name="approverIDList"></param>
        /// <param name="appType"></param>
        /// <param name="note"></param>
        /// <param name="timeLimit"></param>
        /// <param name="remindPersonList"></param>
        /// <param name="remindContext"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool CreateFreeWorkFlowNode(WorkFlowSign workFlowSign, string appType, string approverIDList, string note, string timeLimit, string remindPersonList, string remindContext, out string errorInfo)
        {

            errorInfo = string.Empty;
            try
            {
                FreeRuntimeWorkFlow freeRuntimeWorkFlow = new FreeRuntimeWorkFlow(workFlowSign);
                // timeLimit is passed as a string, and parsing it is left to FreeRuntimeWorkFlow.
                freeRuntimeWorkFlow.CreatWFNode(approverIDList, appType, note, timeLimit, remindPersonList, remindContext);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 打回重审
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <param name="AppExpline"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool ReApproveByActiveNode(WorkFlowSign workFlowSign, string AppExpline, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Sends the active node back for re-approval with the given explanation, through
                // whichever runtime the factory picks.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.ReApproveByActiveNode(AppExpline);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }

        /// <summary>
        /// 征询特审意见
        /// </summary>
        /// <returns></returns>
        public bool ConsultMind(WorkFlowSign workFlowSign, string expressMindEmpIDList, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Consultation requests use the fixed-flow runtime directly, not the factory.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.ConsultMind(expressMindEmpIDList);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 发起审批会签
        /// </summary>
        /// <returns></returns>
        public bool ExpressMind(WorkFlowSign workFlowSign, string mind, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Expressing a countersign opinion also uses the fixed-flow runtime directly.
                RuntimeWorkFlow runtimeWorkFlow = new RuntimeWorkFlow(workFlowSign);
                runtimeWorkFlow.ExpressMind(mind);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 把步骤信息删除
        /// </summary>
        /// <returns></returns>
        public bool DeleteAppMoot(WorkFlowSign workFlowSign, string appRecordId, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                // Deletes the approval record identified by appRecordId through the factory-chosen
                // runtime.
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.DeleteAppMoot(appRecordId);
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        ///获取负责人
        /// </summary>
        /// <param name="KeyFieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetPrincipal(int Gnid, string KeyFieldValue, out string PrincipalId, out string errMsg)
        {
            PrincipalId = "";
            errMsg = "";
            try
            {
                // An empty key returns true with an empty principal and makes no database call.
                if (string.IsNullOrEmpty(KeyFieldValue))
                {
                    PrincipalId = "";
                }
                else
                {
                    string mainTableName;
                    string entityPkName;
                    // The function's module config gives the main table name and key column; its
                    // first row is assumed to exist.
                    DataSet dsConfigInfo = new ModuleListDAO().GetSysConfigForWF(Gnid);
                    mainTableName = dsConfigInfo.Tables[0].Rows[0]["数据表名称"].ToString();
                    entityPkName = dsConfigInfo.Tables[0].Rows[0]["关键字段名称"].ToString();

                    // Reads the 责任人 column of the row whose key column equals KeyFieldValue.
                    PrincipalId =  new DataSetStorage().GetOneRowOneFieldFromTable(mainTableName, entityPkName, "责任人", KeyFieldValue).ToString();
                }
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }

        }

        /// <summary>
        ///获取负责人
        /// </summary>
        /// <param name="KeyFieldValue"></param>
        /// <returns></returns>
        public string GetPrincipal(int Gnid, string KeyFieldValue)
        {
            // Same lookup as the four-argument overload but without a try/catch, so any exception
            // reaches the caller.
            if (string.IsNullOrEmpty(KeyFieldValue))
            {
                return "";
            }
            string mainTableName;
            string entityPkName;
            DataSet dsConfigInfo = new ModuleListDAO().GetSysConfigForWF(Gnid);
            mainTableName = dsConfigInfo.Tables[0].Rows[0]["数据表名称"].ToString();
            entityPkName = dsConfigInfo.Tables[0].Rows[0]["关键字段名称"].ToString();

            return new DataSetStorage().GetOneRowOneFieldFromTable(mainTableName, entityPkName, "责任人", KeyFieldValue).ToString();
        }


        /// <summary>
        /// 删除流程
        /// </summary>
        /// <returns></returns>
        public bool DeleteFlowStep(WorkFlowSign workFlowSign, out string errorInfo)
        {
            errorInfo = string.Empty;
            try
            {
                AbsRuntimeWorkFlow absRuntimeWorkFlow = RuntimeWorkflowFactory.CreatRuntimeWorkFlow(workFlowSign);
                absRuntimeWorkFlow.DeleteFlowStep();
                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取功能使用流程模式
        /// </summary>
        /// <param name="workFlowMode">返回的结果</param>
        /// <param name="errorInfo">出错信息</param>
        /// <returns>是否成功获取</returns>
        public bool GetUseableWorkFlowMode(WorkFlowSign workFlowSign, out string workFlowMode, out string errorInfo)
        {
            // "none" is set before the try and is what the caller gets if the config read throws.
            workFlowMode = "none";
            errorInfo = string.Empty;
            try
            {
                workFlowMode = new ModuleListDAO().GetSysConfigForWF(workFlowSign.Gnid).Tables[0].Rows[0]["工作流模式"].ToString();
                // A blank mode in the config is treated as "mixed".
                if (string.IsNullOrEmpty(workFlowMode))
                {
                    workFlowMode = "mixed";
                }

                return true;
            }
            catch (Exception err)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }


        /// <summary>
        /// 获取审批附件
        /// </summary>
        /// <param name="approveID">审批编号</param>
        /// <param name="dataXml">数据XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetApproveAnnex(string approveID, out string dataXml, out string errMsg)
        {
            // Unlike most methods here, the out values are assigned inside each branch rather than
            // before the try.
            try
            {
                ApproveRecordDAO approveRecordDao = new ApproveRecordDAO();
                DataSet ds = approveRecordDao.GetApproveAnnex(approveID);
                errMsg = "";
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                dataXml = "";
                return false;
            }

        }


        /// <summary>
        /// 发送审批会签提醒
        /// </summary>
        /// <param name="remindList"></param>
        /// <param name="remindContent"></param>
        /// <returns></returns>
        public bool SendRemind(WorkFlowSign workFlowSign, string remindList, string remindContent)
        {
            // There is no error out parameter; a failure is only logged and reported as false.
            try
            {
                FreeRuntimeWorkFlow flow = new FreeRuntimeWorkFlow(workFlowSign);

                // One reminder is built for each comma-separated id; an empty list still yields a
                // single entry with an empty id.
                string[] remindArr = remindList.Split(',');
                RemindInfoModel[] remindInfoModel = new RemindInfoModel[remindArr.Length];
                for (int i = 0; i < remindArr.Length; i++)
                {
                    RemindInfoModel rim = new RemindInfoModel();
                    rim.RemindID = Guid.NewGuid().ToString();
                    rim.RemindName = "执行审批会签中";
                    rim.SourceID = workFlowSign.KeyFieldValue;
                    rim.Gnid = workFlowSign.Gnid;
                    rim.ReminderID = remindArr[i];
                    rim.PrincipalID = workFlowSign.Principal;
                    rim.RemindContent = remindContent;
                    rim.RemindType = "审批会签回复";
                    rim.CanDel = true;
                    rim.RemindContent = remindContent;
                    rim.RegisterDate = DateTime.Now;
                    // The approval records for the function and key are read on every iteration,
                    // and the last row of the result supplies ApproveID.
                    DataSet ds = new ApproveRecordDAO().GetSPRecord(workFlowSign.Gnid, workFlowSign.KeyFieldValue);
                    // With no approval records, Count - 1 is -1, so indexing throws and no
                    // reminder is inserted.
                    rim.ApproveID = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["编号"].ToString();
                    remindInfoModel[i] = rim;
                    remindInfoModel[i].ReminderID = remindArr[i];

                }
                RemindInfoDAO dao = new RemindInfoDAO();
                // All reminders are inserted in one call after the loop, so an exception in any
                // iteration means none are saved.
                dao.InsertRemindInfo(remindInfoModel);
                return true;
            }
            catch (Exception err)
            {
                ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }
        }

        /// <summary>
        /// 选择修订单据
        /// </summary>
        /// <returns></returns>
        public bool ChooseReviseWorkFlow(int gnid, string oldWFID, string newWFID, string sourceID, out string errMsg)
        {
            try
            {
                ReviseWorkFlow wf = new ReviseWorkFlow();
                wf.GnID = gnid;
                wf.OldWFID = oldWFID;
                wf.NewWFID = newWFID;
                wf.SourceID = sourceID;
                // The four properties must be set before UpdateWorkFlow, which switches the source
                // document from the old workflow id to the new one.
                wf.UpdateWorkFlow();
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);
                return false;
            }

        }
    }
}
