/*
 * Decides whether a user may edit or delete one business record of a function, by chaining lookups
 * on the database and a module cache and returning the answer with a message in errMsg. The
 * constructor resolves the module entry for the function id, and its view, table and key field
 * names then shape the SQL built by several helpers. The main path runs a record-lock check, then
 * workflow or branch-workflow rules, then the audit state, then operation rights or sharing and
 * ownership, and for deletes a related-table check. Most helpers refill the inherited shared
 * parameter list before each query, so their calls must not overlap. errMsg also carries the
 * marker "Edit" between two steps.
 */
namespace ContractMgrService.ROService.CheckDataServer
{
    using System;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using MinoLix.Util.DS;
    using System.Data;

    /// <summary>
    /// Description of CheckData.
    /// </summary>
    public class DataChecker : ContractMgrService.ROService.Common.DataAccessBase
    {
        #region 方法集
        #region DataChecker 构造方法集
        /// <summary>
        /// Init DataChecker With FunID
        /// </summary>
        /// <param name="funId">功能编号</param>
        public DataChecker(int funId)
        {
            // Each checker builds its own cache factory; the same cache later supplies messages,
            // module rows and the function XML.
            dataCache = new MinoLix.DataCache.DataCacheFactory();
            try
            {
                this.moduleInfo = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
            }
            catch (Exception)
            {
                // Any failure of the lookup is replaced by this message, which includes the
                // function id; the original exception is not kept.
                throw new Exception("在缓存中未找到功能：" + funId + "！");
            }
        }
        #endregion
        /// <summary>
        /// 验证业务数据是否可修改
        /// </summary>
        /// <param name="funId">功能编号，唯一确定一张表</param>
        /// <param name="userCode">员工编号</param>
        /// <param name="language">语言类型</param>
        /// <param name="keyFieldValue">关键字段值</param>
        /// <param name="mode">编辑类型(包括编辑）async-delete 异步删除</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue, string mode,string wfMode, out string errMsg)
        {
            bool bResult = false;
            errMsg = string.Empty;
            try
            {
                // IsLockCurrentData returns true when no lock row exists, so true here means the
                // check may go on.
                if (IsLockCurrentData(funId, userCode, language, keyFieldValue, out errMsg))//检查数据是否被其他用户锁定
                {
                    // The "WFEdit" mode succeeds only when the user's position matches the Edit
                    // configuration and the record has a final-approval row with 终审标志=1.
                    if (mode == "WFEdit") 
                    {
                        if (IsCheckedAfterApproveEditData(ModifyType.Edit, funId, userCode, out errMsg))
                        {
                            string sqlSelect = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "审批记录表", "功能编号=@funId and 来源编号=@sourceId and 终审标志=1");
                            this.paraList.Clear();
                            this.paraList.Add("@funId",funId);
                            this.paraList.Add("@sourceId", keyFieldValue);
                            DataSet dsRecord = this.dataAccessIntf.GetDBDataSet(sqlSelect,paraList);
                            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsRecord))
                                errMsg = "当前数据没有终审，不能修改！";
                            else
                                bResult = true;
                        }
                    }
                    else
                    {
                        // Every other mode goes through workflow rules: the general workflow
                        // assistant unless wfMode is exactly "多分支工作流", in which case the
                        // branch-workflow tables decide.
                        bool canEdit = false;
                        if (wfMode!="多分支工作流")
                        {
                            MinoLix.Biz.WorkFlow.WorkFlowAssistant wfAssistant = new MinoLix.Biz.WorkFlow.WorkFlowAssistant();
                            // The record's responsible-person code is looked up first and passed
                            // to the assistant along with the mode.
                            canEdit = wfAssistant.CanEditApproveData(userCode, funId, keyFieldValue, mode, GetZrrCode(funId, keyFieldValue), out errMsg);
                        }
                        else
                        {
                            canEdit = CheckModifyStatForBranchWorkFlow(funId, keyFieldValue, userCode, mode, out errMsg);
                        }
                        // When the workflow check refuses, the audit state is consulted only if it
                        // left errMsg empty; a refusal that carries a message ends the check with
                        // that message and false.
                        if (canEdit)
                            bResult = true;
                        else if (string.IsNullOrEmpty(errMsg) && GetBizDataCanEditAccordingCheckState(funId, language, keyFieldValue, userCode, out errMsg))
                        {
                            // "Edit" is the marker GetBizDataCanEditAccordingCheckState sets when
                            // the user is a pending reviewer of the record; such a reviewer is
                            // allowed at once without the rights checks below.
                            if (errMsg == "Edit")//可修改说明
                            {
                                errMsg = "";
                                bResult = true;
                            }
                            else
                            {
                                MinoLix.EvvaFen.DataOperatioinPopedom.OperatioinPopedomValidation operationValidation
                                    = new MinoLix.EvvaFen.DataOperatioinPopedom.OperatioinPopedomValidation(this.dataAccessIntf);
                                string zrCode=GetZrrCode(funId, keyFieldValue);
                                bool canOP = operationValidation.Valid(funId, zrCode, userCode);
                                // The short-circuit skips IsCheckData_Admin when operation rights
                                // already allow the user, so its sharing and ownership rules apply
                                // only as a fallback.
                                if (canOP || IsCheckData_Admin(funId, userCode, language, keyFieldValue, mode, out errMsg))//check data permission
                                {
                                    // An empty errMsg goes with success, so a granted operation
                                    // right resets it.
                                    if (canOP)
                                        errMsg = "";
                                    if (mode == "Delete")//编辑模式为删除时
                                    {
                                        // IsOtherTableExist returns true when no related table
                                        // holds rows for the key, so deletion is allowed only in
                                        // that case and its message explains any refusal.
                                        if (IsOtherTableExist(funId, language, keyFieldValue, out errMsg))//判断是否被其他表关联
                                        {
                                            bResult = true;
                                        }
                                        else
                                        {
                                            bResult = false;
                                        }
                                    }
                                    else
                                    {
                                        bResult = true;
                                    }
                                }
                                else
                                {
                                    bResult = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception exp)
            {
                // Any exception in the chain turns into a refusal whose message comes from the
                // shared exception handler, which also logs it.
                bResult = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return bResult;
        }
        /// <summary>
        /// 多分支工作流下检查当前用户是否可以修改数据
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="keyFieldValue">关键字段值</param>
        /// <param name="userCode">员工编号</param>
        /// <param name="mode">编辑类型</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        private bool CheckModifyStatForBranchWorkFlow(int funId, string keyFieldValue, string userCode, string mode, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            // Loads every branch-flow instance of this function and source record; the rest of the
            // method reads the first row or the first row that names the user.
            string sqlFlow = "select * from 多分支流程实例表 where 功能编号=@funcId and 来源编号=@sourceId";
            this.paraList.Clear();
            this.paraList.Add("@funcId", funId);
            this.paraList.Add("@sourceId", keyFieldValue);
            DataSet dsFlow = this.dataAccessIntf.GetDBDataSet(sqlFlow, paraList);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsFlow) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsFlow))
            {
                // 当前审批人编号 is matched by containment, so a value such as "A01,A02" matches user
                // "A02" as a current approver.
                DataRow[] drsApprover = dsFlow.Tables[0].Select("当前审批人编号 like '%" + userCode + "%'");
                if (drsApprover.Length > 0)//当前审批人
                {
                    // A current approver may edit when the row's 是否允许审批人修改 flag is set, unless the
                    // flow is both 结束 and 完成, which forces false.
                    bResult = drsApprover[0]["是否允许审批人修改"].EMTo<bool>();
                    if (drsApprover[0]["运行状态"].ToString().Trim() == "结束" && drsApprover[0]["流程状态"].ToString().Trim() == "完成")
                    {
                        bResult = false;
                    }
                }
            }
            // With no flow row at all the method returns false with an empty errMsg, which lets
            // the caller fall through to the audit-state check.
            if (!bResult && !MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsFlow) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsFlow))
            {
                DataRow flowRow = dsFlow.Tables[0].Rows[0];
                if (flowRow["运行状态"].ToString().Trim() == "结束" && flowRow["流程状态"].ToString().Trim() == "完成")
                {
                    errMsg = "流程已结束,不能对当前数据操作！";
                }
                else
                {
                    // A paused flow that allows approver edits can still grant the user access
                    // through an open assistance task combined with a sharing row whose 修改时间 is
                    // null.
                    if (flowRow["流程状态"].ToString().Trim() == "暂停" && flowRow["是否允许审批人修改"].EMTo<bool>())
                    {
                        //流程暂停时，检查业务协助的承办人
                        string sqlAssist = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务协助表", "功能编号=@GNID and 来源编号=@SourceID and 承办人编号=@UserID and (是否已协助<>1 or 是否已协助 is null)");
                        this.paraList.Clear();
                        this.paraList.Add("@SourceID", keyFieldValue);
                        this.paraList.Add("@UserID", userCode);
                        this.paraList.Add("@GNID", funId);
                        DataSet dsAssist = this.dataAccessIntf.GetDBDataSet(CommandType.Text, sqlAssist, paraList);
                        if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsAssist) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsAssist))
                        {
                            string sqlShare = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务协助权限表", "功能编号=@GNID and 来源编号=@SourceID  and 共享人编号=@UserID and 修改时间 is null");
                            this.paraList.Clear();
                            this.paraList.Add("@SourceID", keyFieldValue);
                            this.paraList.Add("@UserID", userCode);
                            this.paraList.Add("@GNID", funId);
                            DataSet dsShare = this.dataAccessIntf.GetDBDataSet(CommandType.Text, sqlShare, paraList);
                            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsShare) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsShare))
                            {
                                // Mode "Edit" needs the 修改 column and mode "Supply" the 补充 column;
                                // any other mode gets no access from sharing.
                                if (mode == "Edit")
                                {
                                    if (bool.Parse(dsShare.Tables[0].Rows[0]["修改"].ToString()))
                                    {
                                        bResult = true;
                                    }
                                }
                                else if (mode == "Supply" && bool.Parse(dsShare.Tables[0].Rows[0]["补充"].ToString()))
                                {
                                    bResult = true;
                                }
                            }
                        }
                    }
                    // Every remaining refusal on an existing, unfinished flow reports the same
                    // in-approval message.
                    if (!bResult)
                    {
                        errMsg = "数据在执行审签中,不能对当前数据操作！";
                    }
                }
            }
            return bResult;
        }
        /// <summary>
        /// ToString of these values ("Edit" or "Supply") is the text matched against 修改模式 in the
        /// post-approval configuration.
        /// </summary>
        public enum ModifyType { Edit, Supply }
        /// <summary>
        /// 是否允许审批人,同意后修改
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="funId"></param>
        /// <param name="userCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsCheckedAfterApproveEditData(ModifyType sType,int funId, string userCode, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            try
            {
                this.paraList.Clear();
                this.paraList.Add("@userCode", userCode);
                // The employee's 岗位编号 may hold several comma-separated codes; with no employee row
                // the method refuses at once.
                DataSet dsMj = this.dataAccessIntf.GetDBDataSet("select 岗位编号 from 员工视图 where 员工编号=@userCode", this.paraList);
                if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsMj))
                {
                    errMsg = "没有找到员工！";
                    return bResult;
                }
                object objGWID = dsMj.Tables[0].Rows[0]["岗位编号"];

                // A null or empty position value leaves the array null, so the configuration
                // comparison below is skipped and the user is refused.
                string[] arrGWID = null;
                if (objGWID != null)
                    arrGWID = string.IsNullOrEmpty(objGWID.ToString()) ? null : objGWID.ToString().Split(',');

                // Only the first configuration row for this function and mode is used.
                string sqlCheck = MinoLix.Util.Str.SqlUtil.GetSelSql(null, "EMModuleAfterApproveModifyData", "功能编号=@funId and 修改模式=@mode");
                this.paraList.Clear();
                this.paraList.Add("@funId", funId);
                this.paraList.Add("@mode", sType.ToString());
                DataSet dsAuthor = this.dataAccessIntf.GetDBDataSet(sqlCheck, this.paraList);
                if ((!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsAuthor)) && (arrGWID != null))
                {
                    string[] arrAuthor = dsAuthor.Tables[0].Rows[0]["岗位编号"].ToString().Split(',');
                    // Allowed if any position code equals any configured code exactly; for example
                    // "G1,G3" against "G2,G3" matches on "G3".
                    foreach (string myGW in arrGWID)
                    {
                        foreach (string auGW in arrAuthor)
                        {
                            if (myGW.Equals(auGW))
                            {
                                bResult = true;
                            }
                        }
                    }
                }
                if (!bResult)
                {
                    errMsg = "您没有权限修改数据!";
                }

            }
            catch (System.Exception exp)
            {
                // An exception puts its message in errMsg without logging and returns the result
                // as set so far.
                errMsg = exp.Message;
            }
            return bResult;
        }
        /// <summary>
        /// 检查数据修改权限(编辑,删除)
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="userCode">非空,用户编号</param>
        /// <param name="language">非空,语言</param>
        /// <param name="keyFieldValue">非空,关键字段值</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue, out string errMsg)
        {
            bool bResult = false;
            errMsg = string.Empty;
            // The five-argument check runs lock, workflow, then audit state, and on each failure
            // replaces errMsg with a translated message chosen by id and language; exceptions from
            // these queries are not caught here.
            if (IsLockCurrentData(funId, userCode, language, keyFieldValue, out errMsg))//检查数据是否被其他用户锁定
            {
                bool bApproveUserEdit;
                if (IsCheckData_Approve(funId, language, keyFieldValue, userCode, out bApproveUserEdit, out errMsg))//检查数据提交审批，如果为强制修改，也允许编辑
                {
                    // When the audit check passes through the pending-reviewer case, errMsg keeps
                    // the value "Edit" that it set.
                    if (GetBizDataCanEditAccordingCheckState(funId, language, keyFieldValue, userCode, out errMsg))
                    {
                        bResult = true;
                    }
                    else
                    {
                        errMsg = ContractMgrService.ROService.Logic.Common.LanguageTranslator.GetLanguage(282, language);
                    }
                }
                else
                {
                    errMsg = ContractMgrService.ROService.Logic.Common.LanguageTranslator.GetLanguage(280, language);
                }
            }
            else
            {
                errMsg = ContractMgrService.ROService.Logic.Common.LanguageTranslator.GetLanguage(302, language);
            }
            return bResult;
        }

        #region Common Functions
        /// <summary>
        /// 获的当前功能的xml格式
        /// </summary>
        /// <param name="funId">功能唯一ID</param>
        /// <returns>功能xml格式的结果集</returns>
        public string GetCurrentFuntionXml(int funId)
        {
            // Filters the cached module list to the rows of this function and copies them into a
            // cloned table, which has the schema but no rows; ItemArray is used because a DataRow
            // can belong to only one table.
            DataSet dsSysModuleList = this.dataCache.EMDataCache.SysModuleList.ToDataSet();
            DataRow[] drs = dsSysModuleList.Tables[0].Select("功能编号=" + funId);
            DataSet Ds = new DataSet();
            DataTable Dtb = dsSysModuleList.Tables[0].Clone();
            DataRow dR;
            foreach (DataRow row in drs)
            {
                dR = Dtb.NewRow();
                dR.ItemArray = row.ItemArray;
                Dtb.Rows.Add(dR);
            }
            Ds.Tables.Add(Dtb);
            // IsOtherTableExist reads the 数据表名称 element from the XML built here.
            string xml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(Ds);
            return xml;
        }
        /// <summary>
        /// 判断该数据是否被其他用户锁定
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userCode"></param>
        /// <param name="language"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool IsLockCurrentData(int funId, string userCode, string language, string keyFieldValue, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            string sqlCmd = null;
            // The lock query filters only by source id and function, so any lock row blocks the
            // check whichever user holds it.
            sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMLockCurrentEditRecord", "EMSourceID=@SourceCode and GNID=@funId");
            this.paraList.Clear();
            this.paraList.Add("@SourceCode", keyFieldValue);
            this.paraList.Add("@UserCode", userCode);
            this.paraList.Add("@funId", funId);
            try
            {
                DataSet dsResult = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);
                // Returns true only when there are no lock rows; a failed query returns false with
                // the handler's message.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    errMsg = GetErrorInfo(302, language);
                }
                else
                {
                    bResult = true;
                }

            }
            catch (Exception exp)//读取数据可能报错
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return bResult;
        }
        /// <summary>
        /// 根据功能当前数据ID获取数据责任人编号
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldValue"></param>
        /// <returns></returns>
        private string GetZrrCode(int funId,string keyFieldValue)
        {
            string strZr = "";
            // The SQL is built from the module's data view and key field names, so it depends on
            // the module entry found in the constructor.
            string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql(null, this.moduleInfo.DataViewName, " " + this.moduleInfo.KeyFieldName + "=@KeyFieldVal");
            this.paraList.Clear();
            this.paraList.Add("@KeyFieldVal", keyFieldValue);
            DataSet dsResult = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);
            // Returns "" when the record is missing or the view has no 责任人 column.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsResult) && dsResult.Tables[0].Columns.Contains("责任人"))
            {
                strZr = dsResult.Tables[0].Rows[0]["责任人"].ToString();
            }
            return strZr;
        }
        #region 检查数据权限
        /// <summary>
        /// 检查数据共享走修改模式,数据维护人(责任人，录入人)走系统配置模式
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userCode"></param>
        /// <param name="language"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool IsCheckData_Admin(int funId, string userCode, string language, string keyFieldValue, string mode, out string errMsg)
        {
            bool bAdmin = false;
            errMsg = "";
            try
            {
                //获取共享访问权限配置
                string sModuleInfo_KeyFieldName = this.moduleInfo.KeyFieldName;
                string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "业务协助权限表", "来源编号=@SourceID and 功能编号=@funId and 共享人编号=@ShareCode and 修改时间 is null");
                // This local list is separate from the shared field and feeds only the sharing
                // query; the owner query below goes back to the shared list.
                MinoLix.DataBaseClient.EMParameterList paraList = new MinoLix.DataBaseClient.EMParameterList();
                paraList.Add("@SourceID", keyFieldValue);
                paraList.Add("@funId", funId);
                paraList.Add("@ShareCode", userCode);
                DataSet dsAdmin = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);
                // Without a sharing row the user passes as the record's 责任人 or 录入人编号, or when the
                // code equals "admin" ignoring case.
                if (dsAdmin.Tables[0].Rows.Count <= 0)
                {
                    //获取责任人，录入人
                    sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql(null, this.moduleInfo.DataViewName, "(责任人=@UserCode or 录入人编号=@UserCode) and " + sModuleInfo_KeyFieldName + "=@KeyFieldVal");
                    this.paraList.Clear();
                    this.paraList.Add("@UserCode", userCode);
                    this.paraList.Add("@KeyFieldVal", keyFieldValue);
                    DataSet dsResCode = this.dataAccessIntf.GetDBDataSet(sqlCmd, this.paraList);
                    if (dsResCode.Tables[0].Rows.Count > 0 || string.Compare(userCode, "admin", true) == 0)
                    {
                        bAdmin = true;
                    }
                    else
                    {
                        errMsg = GetErrorInfo(279, language);
                    }
                }
                else
                {
                    // With a sharing row only modes "Edit" and "Supply" can grant access; other
                    // modes such as "Delete" return false with an empty errMsg.
                    if (mode == "Edit")
                    {
                        // A null flag cell turns into "", which bool.Parse rejects, so that case
                        // ends up in the catch below.
                        if (bool.Parse(dsAdmin.Tables[0].Rows[0]["修改"].ToString()))
                        {
                            bAdmin = true;
                        }
                        else
                        {
                            errMsg = GetErrorInfo(279, language);
                        }
                    }
                    else if (mode == "Supply")
                    {
                        //共享人只有修改权限(增加补充权限)，没有删除权限
                        if (bool.Parse(dsAdmin.Tables[0].Rows[0]["补充"].ToString()))
                        {
                            bAdmin = true;
                        }
                        else
                        {
                            errMsg = GetErrorInfo(279, language);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // After any exception the "admin" user is still granted access and others get
                // message 279; the exception is logged in both cases.
                if (string.Compare(userCode, "admin", true) == 0)
                {
                    bAdmin = true;
                }
                else
                {
                    errMsg = GetErrorInfo(279, language);
                }
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return bAdmin;
        }
        /// <summary>
        /// 检查数据是否提交审批
        /// </summary>
        /// <param name="openType">打开方式</param>
        /// <returns></returns>
        public bool IsCheckData_Approve(int funId, string language, string keyFieldValue, string openType, string userCode, out bool bApproveManEdit, out string errMsg)
        {
            // Both this overload and the next delegate to the workflow assistant and differ only
            // in passing openType; the out flag always equals the returned result.
            bApproveManEdit = false;
            bool bResult = false;
            errMsg = "";
            MinoLix.Biz.WorkFlow.WorkFlowAssistant wfAssistant = new MinoLix.Biz.WorkFlow.WorkFlowAssistant();
            bResult = wfAssistant.CanEditApproveData(userCode, funId, keyFieldValue, openType, GetZrrCode(funId, keyFieldValue), out errMsg);
            if (bResult)
                bApproveManEdit = true;
            else
                bApproveManEdit = false;
            return bResult;
        }
        /// <summary>
        /// 检查数据是否提交审批
        /// </summary>
        /// <returns></returns>
        public bool IsCheckData_Approve(int funId, string language, string keyFieldValue, string userCode, out bool bApproveManEdit, out string errMsg)
        {
            bApproveManEdit = false;
            bool bResult = false;
            errMsg = "";
            MinoLix.Biz.WorkFlow.WorkFlowAssistant wfAssistant = new MinoLix.Biz.WorkFlow.WorkFlowAssistant();
            // This overload is used by the five-argument modification check and by the service's
            // approval query, which passes "" as language.
            bResult = wfAssistant.CanEditApproveData(userCode, funId, keyFieldValue, GetZrrCode(funId, keyFieldValue), out errMsg);
            if (bResult)
                bApproveManEdit = true;
            else
                bApproveManEdit = false;
            return bResult;
        }

        /// <summary>
        /// 检查数据是否提交审批已审且通过
        /// </summary>
        /// <returns></returns>
        public bool IsCheckData_Approve(int funId, string keyFieldValue, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            // Reads 最终结论 of the flow instance; only the exact text "同意" counts as approved, and a
            // DBNull or any other value gives false.
            string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql("最终结论", "流程实例表", "来源编号=@LYCode and 功能编号=@funId");
            this.paraList.Clear();
            this.paraList.Add("@LYCode", keyFieldValue);
            this.paraList.Add("@funId", funId);
            try
            {
                object objResult = this.dataAccessIntf.ExecuteScalar(CommandType.Text, sqlCmd, paraList);
                if (objResult != System.DBNull.Value && objResult.ToString() == "同意")
                {
                    bResult = true;
                }
            }
            catch (Exception exp)//流程不存在，表示没有提交审批
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return bResult;
        }
        /// <summary>
        /// 判断是否允许业务数据编辑与删除
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool GetBizDataCanEditAccordingCheckState(int funId, string language, string keyFieldValue, string userCode, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            // Selects audit rows that are still pending (审核时间 is null) for the record, oldest
            // submission first.
            string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql(null, "审核记录表", "(来源编号=@LYCode and 功能编号=@funId and 审核时间 is null) order by 提交时间");
            this.paraList.Clear();
            this.paraList.Add("@LYCode", keyFieldValue);
            this.paraList.Add("@funId", funId);
            DataSet dsResult = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);
            // Without pending rows the record stays editable unless the business table already has
            // 审核标志=1, in which case message 281 is returned.
            if (dsResult.Tables[0].Rows.Count == 0)
            {
                //没有审核锁，那么：如果该数据已经审核通过，则不能修改了；如果该数据没有审核通过，则可以修改                
                if (IsCheckData_Checked(funId, keyFieldValue))//已经审核过了
                {
                    errMsg = GetErrorInfo(281, language);
                }
                else
                {
                    bResult = true;
                }
            }
            else
            {
                // The module entry is fetched from the cache again here instead of using
                // moduleInfo.
                MinoLix.EMData.SysModuleList sysModule = this.dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", funId);
                if (sysModule.AllowCheck)
                {
                    // With pending rows only a reviewer whose row is still '未处理' may edit, and
                    // only when the module allows checking; success sets errMsg to "Edit" for the
                    // caller.
                    DataRow[] drsLock = dsResult.Tables[0].Select("审核结果='未处理' and 审核人编号='" + userCode + "'");
                    if (drsLock.Length > 0)//审核人可以编辑
                    {
                        bResult = true;
                        errMsg = "Edit";
                    }
                    else
                    {
                        errMsg = GetErrorInfo(282, language);
                    }

                }
                else//允许修改标志位为false
                {
                    errMsg = GetErrorInfo(282, language);
                }
            }
            return bResult;
        }
        /// <summary>
        /// 检查数据是否已经审核过(审核标志)
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldValue"></param>
        /// <returns></returns>
        public bool IsCheckData_Checked(int funId, string keyFieldValue)
        {
            bool bResult = false;
            // Unlike GetZrrCode this queries the module's data table, not its view, filtering on
            // the key field and 审核标志=1.
            string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql(null, this.moduleInfo.DataTableName, this.moduleInfo.KeyFieldName + "=@KeyFileVal and 审核标志=1");
            this.paraList.Clear();
            this.paraList.Add("@KeyFileVal", keyFieldValue);
            DataSet dsResult = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);
            if (dsResult.Tables[0].Rows.Count > 0)
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// 判断被删除数据是否被其他表关联(目前只检查子表数据是否存在,如果存在检查不通过)
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <returns></returns>
        private bool IsOtherTableExist(int funId, string language, string keyFieldValue, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            // The main table name comes from the function's XML and is looked up in the
            // association table to list related tables and their linking columns.
            string xml = GetCurrentFuntionXml(funId);
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            xd.LoadXml(xml);
            string sqlCmd = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMSysTableAssciate", "表名=@MainTableName");//关联表名

            this.paraList.Clear();
            this.paraList.Add("@MainTableName", MinoLix.Util.Xml.XmlOperator.GetInnerText(xd, "数据表名称"));
            DataSet dsAssciate = this.dataAccessIntf.GetDBDataSet(sqlCmd, paraList);//根据表名查询关联表的关联字段
            // With no associations deletion is allowed and the loop below does not run.
            bResult = dsAssciate.Tables[0].Rows.Count == 0;//没有关联表时允许删除
            int iFlag = 0;//标示变量
            // Stops at the first related table that has rows for the key, returning false with
            // message 283 where "$" becomes that table's name; for example, an empty first table
            // and a matching second give false naming the second.
            for (int i = 0; i < dsAssciate.Tables[0].Rows.Count; i++)
            {
                try
                {
                    string sqlCmd1 = MinoLix.Util.Str.SqlUtil.GetSelSql("*", dsAssciate.Tables[0].Rows[i]["相关表名"].ToString(), dsAssciate.Tables[0].Rows[i]["相关字段名称"].ToString() + "=@KeyFieldVal");
                    this.paraList.Clear();
                    this.paraList.Add("@KeyFieldVal", keyFieldValue);

                    DataSet dsAssciateTableRes = this.dataAccessIntf.GetDBDataSet(sqlCmd1, paraList); //根据关联字段，在关联表中查询，是否关联
                    if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsAssciateTableRes))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;//关联上了
                        iFlag++;
                        errMsg = GetErrorInfo(283, language).Replace("$", dsAssciate.Tables[0].Rows[i]["相关表名"].ToString());
                    }
                    if (iFlag > 0)//只显示其中一个关联表的提示
                    {
                        break;
                    }
                }
                catch (Exception exp)
                {
                    // A failed query for one related table records its message and moves on,
                    // leaving bResult as the earlier tables set it.
                    errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
                }
            }

            return bResult;
        }

         /// <summary>
        /// 根据语言编号获取错误提示信息
        /// </summary>
        private string GetErrorInfo(int languageID, string language)
        {
            string sErrInfo = string.Empty;
            // The message text is taken from the column named by the language argument; if no row
            // has the id, indexing langRows[0] throws.
            DataRow[] langRows =  this.dataCache.EMDataCache.EMUILanguage.ToDataSet().Tables[0].Select("id='" + languageID + "'");
            if (langRows[0][language] != null)
                sErrInfo = langRows[0][language].ToString();
            return sErrInfo;
        }

        /// <summary>
        /// 获取当前功能的关键字段名称
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        private string GetPrimaryKeyName(int funId)
        {
            string sKeyFieldName = string.Empty;
            // Reads 关键字段名称 from the cached module row of this function; with no such row the index
            // throws.
            DataRow[] drs = this.dataCache.EMDataCache.SysModuleList.ToDataSet().Tables[0].Select("功能编号='" + funId + "'");

            if (drs[0]["关键字段名称"] != null)
                sKeyFieldName = drs[0]["关键字段名称"].ToString();
            return sKeyFieldName;
        }
        /// <summary>
        /// 显示当前记录的按钮
        /// </summary>
        /// <param name="sourceCode"></param>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool IsCheckedShowBtn(string sourceCode, int funId, string userId, out string errMsg)
        {
            bool hasOpt = false;
            errMsg = string.Empty;
            try
            {
                string sqlText = string.Empty;
                // True only when the user has an audit row for this record that is still '未处理';
                // errors return false with the handler's message.
                sqlText = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "审核记录表", "来源编号=@sourceId and 功能编号=@funId and 审核人编号=@checkman and 审核结果='未处理'");
                this.paraList.Clear();
                this.paraList.Add("@sourceId", sourceCode);
                this.paraList.Add("@funId", funId);
                this.paraList.Add("@checkman", userId);

                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.dataAccessIntf.GetDBDataSet(sqlText, paraList)))
                {
                    hasOpt = true;
                }
            }
            catch (Exception exp)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(exp);
            }
            return hasOpt;
        }
        #endregion
        #endregion
        #endregion
        #region 属性集
        /// <summary>
        /// 用于检查数据编辑状态的模块信息
        /// </summary>
        public MinoLix.EMData.SysModuleList moduleInfo
        {
            // Set by the constructor and read by GetZrrCode, IsCheckData_Admin and
            // IsCheckData_Checked, whose SQL uses its view, table and key field names.
            get { return this.sysModuleInfo; }
            set { this.sysModuleInfo = value; }
        }
        #endregion

        #region 字段集
        /// <summary>
        /// 检查数据编辑状态的模块信息
        /// </summary>
        MinoLix.EMData.SysModuleList sysModuleInfo;
        /// <summary>
        /// Built in the constructor; later used for messages, module rows and the function XML.
        /// </summary>
        MinoLix.DataCache.DataCacheFactory dataCache;
        #endregion
    }
}
