/*
 * Reads and writes rows of the 审批记录表 table for a workflow: queries by 功能编号 and 来源编号 return
 * DataSets or ApproveRecord models, and the insert and update methods copy models into DataRows
 * and save them through the shared GeneralTableDAO. Most queries go through the one parameter list
 * held by that DAO, so each method clears it, adds its named parameters and then runs its SQL, and
 * nothing else may touch the list between those steps. Inserts first ask checkRecordNotInsert
 * whether a 待处理 record already exists for the same source and function. Updates by ID load the
 * existing rows through getAppRecordDT, so loaded rows are changed in place and the rest are
 * added. A few methods also read or write 流程实例表, 业务协助表, 业务协助权限表 and the 一审人员视图 view.
 */
namespace MinoLix.DA.WorkFlow
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;
    using MinoLix.DataModel.WorkFlow;
    using System.Data.SqlClient;
    using EMOnWorkTime;
    using System.Linq;
    #endregion

    /// <summary>
    /// 工作流审批记录DAO
    /// </summary>
    public class ApproveRecordDAO
    {
        #region 工程内部成员
        /// <summary>
        /// Most methods use this one DAO bound to TABLE_NAME, through its PlainFields, TableSchema,
        /// DaoService and ParamList. Values stay in ParamList from one call to the next until a
        /// method clears it.
        /// </summary>
        private GeneralTableDAO dao = new GeneralTableDAO(TABLE_NAME);
        #endregion
        /// <summary>
        /// The same table name is also written literally into the SQL of GetLastInstanceUser and
        /// getAppRecordDT, so a rename must change those strings too.
        /// </summary>
        public const string TABLE_NAME = "审批记录表";

        /// <summary>
        /// Builds the same query as GetDataSetFromApproveRecord, returning every plain field of the
        /// records for one function and source ordered by 本次流程序号, but it does not rename the
        /// returned DataSet.
        /// </summary>
        public DataSet GetAppResult(WorkFlowSign workFlowSign)
        {
            // The PlainFields names, joined by commas, become the select list, so only the DAO's
            // plain columns are returned rather than *.
            string plainFields = dao.PlainFields.EMJoin(",");
            string selSqlStr = SqlUtil.GetSelSql(plainFields, TABLE_NAME, "功能编号=@gnid  AND 来源编号=@keyValue", "本次流程序号");
            dao.ParamList.Clear();
            dao.ParamList.Add("@gnid", workFlowSign.Gnid);
            dao.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);
            return dao.DaoService.GetDBDataSet(selSqlStr, dao.ParamList);
        }

        /// <summary>
        /// 获取指定审批记录
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <returns></returns>
        public DataSet GetDataSetFromApproveRecord(WorkFlowSign workFlowSign)
        {
            string plainFields = dao.PlainFields.EMJoin(",");
            string selSqlStr = SqlUtil.GetSelSql(plainFields, TABLE_NAME, "功能编号=@gnid  AND 来源编号=@keyValue", "本次流程序号");
            // The parameter list is cleared first, so no names from an earlier call on this
            // DAO are sent again.
            dao.ParamList.Clear();
            dao.ParamList.Add("@gnid", workFlowSign.Gnid);
            dao.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);
            DataSet ds = dao.DaoService.GetDBDataSet(selSqlStr, dao.ParamList);
            ds.DataSetName = TABLE_NAME;//必须的
            return ds;
        }

        /// <summary>
        /// 获取报表meta数据
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="SourceID">来源编号</param>
        /// <returns></returns>
        public DataSet GetSPRecord(int GNID, string SourceID)
        {
            // The ", " separator only changes the spacing of the SQL text; the columns are the
            // same as in the other plain-field queries.
            string plainFields = dao.PlainFields.EMJoin(", ");
            string selSqlStr = SqlUtil.GetSelSql(plainFields, TABLE_NAME, "功能编号=@GNID and 来源编号=@SourceID", "本次流程序号");
            dao.ParamList.Clear();
            dao.ParamList.Add("@SourceID", SourceID);
            dao.ParamList.Add("@GNID", GNID);
            // Same filter and ordering as GetAppResult, but it takes the two keys as separate
            // arguments and passes CommandType.Text explicitly.
            return dao.DaoService.GetDBDataSet(CommandType.Text, selSqlStr, dao.ParamList);
        }


        /// <summary>
        /// 根据一个Key查询审批记录
        /// </summary>
        /// <param name="approveRecordID">审批记录编号</param>
        /// <returns>审批记录模型</returns>
        public ApproveRecord GetApproveRecord(string approveRecordID)
        {
            // The one-entry dictionary becomes the condition 编号 = approveRecordID. If several rows
            // match, only the first is returned; if none match, the result is null rather than an
            // exception.
            List<ApproveRecord> appRecGrs = dao.GetRecords<ApproveRecord>(new Dictionary<string, object> { { "编号", approveRecordID } });
            if (appRecGrs.Count > 0)
            {
                return appRecGrs[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 按照指定条件查询审批记录
        /// </summary>
        /// <param name="conditionDict">指定条件</param>
        /// <returns>审批记录列表</returns>
        public List<ApproveRecord> FindApproveRecords(Dictionary<string, object> conditionDict)
        {
            // Unlike GetApproveRecord, this passes the field list explicitly. An empty dictionary
            // is handed to GetRecords as it is, with no guard.
            return dao.GetRecords<ApproveRecord>(dao.PlainFields, conditionDict);
        }

        /// <summary>
        /// 按照指定条件查询审批记录信息 
        /// </summary>
        /// <param name="conditionDict">指定条件</param>
        /// <returns>审批记录DataTable</returns>
        public DataTable FindApproveRecordsDT(Dictionary<string, object> conditionDict)
        {
            // Null and empty dictionaries are rejected alike, so this DataTable variant never runs
            // with an empty condition set, which FindApproveRecords accepts.
            if (conditionDict == null || conditionDict.Count == 0)
            {
                throw new ArgumentNullException("conditionDict参数不能为空!");
            }
            return dao.GetRecords(dao.PlainFields, conditionDict);
        }

        /// <summary>
        /// 获得审批附件
        /// </summary>
        /// <param name="approveId">审批编号</param>
        /// <returns></returns>
        public DataSet GetApproveAnnex(string approveId)
        {
            // Only the two attachment columns are selected, filtered on the record's own 编号, with
            // no ordering argument.
            string strSql = SqlUtil.GetSelSql("审批附件文件名,审批附件", TABLE_NAME, "编号=@approveId");

            // The parameter list is cleared here too, so no leftover parameters go along with
            // the query.
            dao.ParamList.Clear();
            dao.ParamList.Add("@approveId", approveId);

            return dao.DaoService.GetDBDataSet(strSql, dao.ParamList);
        }

        //更新指定流程步骤序号的审批记录的终审标志
        public int UpdateAppSign(WorkFlowSign workFlowSign)
        {
            string updateSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql(TABLE_NAME, "终审标志=@sign", "功能编号=@gnid  AND 来源编号=@keyValue");
            // Cleared before adding, as above; the final-approval flag is cleared for every step
            // of this source, not one step.
            dao.ParamList.Clear();
            dao.ParamList.Add("@gnid", workFlowSign.Gnid);
            dao.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);
            // @sign is always false, so this method can only clear 终审标志. The int returned is
            // whatever ExecuteNonQuery reports for the update.
            dao.ParamList.Add("@sign", false);
            return this.dao.DaoService.ExecuteNonQuery(CommandType.Text, updateSql, dao.ParamList);
        }

        /// <summary>
        /// 获得会签最大组号
        /// </summary>
        /// <param name="workFlowSign"></param>
        /// <returns></returns>
        public object GetMootGroupNumberMax(WorkFlowSign workFlowSign)
        {
            // SQL MAX yields NULL when no row matches or every 会签组号 is NULL. The raw scalar is
            // handed back unconverted, so callers must handle a null or DBNull before using it as
            // a number.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("max(会签组号)", TABLE_NAME, "功能编号=@gnid  AND 来源编号=@keyValue");
            dao.ParamList.Clear();
            dao.ParamList.Add("@gnid", workFlowSign.Gnid);
            dao.ParamList.Add("@keyValue", workFlowSign.KeyFieldValue);
            return this.dao.DaoService.ExecuteScalar(CommandType.Text, strSql, dao.ParamList);
        }


        /// <summary>
        /// 获得当前审批人待审批或未通过的现场
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="sourceID"></param>
        /// <param name="ApproverID"></param>
        /// <returns></returns>
        public DataSet GetWaitDisposalAppMoot(int gnid, string sourceID, string ApproverID)
        {
            // Stays empty unless a matching row is found below, and it is then still sent as
            // @proxyUserID.
            string proxyUserID = "";
            //获得被代理人编号
            OperationProxyDetailDAO OPDDAO = new OperationProxyDetailDAO();
            DataSet principalDS = OPDDAO.GetDataSetByPrincipalList(ApproverID, gnid);
            // The rows are filtered again in memory on 责任人 = ApproverID. DataTable.Select takes an
            // expression string, so single quotes in the ID are doubled, and a null ApproverID is
            // turned into an empty string before Replace.
            DataRow[] principalRows = principalDS.Tables[0].Select("责任人='" + (ApproverID ?? "").Replace("'", "''") + "'");
            if (principalRows.Length > 0)
            {
                // Only the first matching row's 代理人编号 is used; further matches are ignored.
                proxyUserID = principalRows[0]["代理人编号"].ToString();
            }
            //获得当前审批人待处理的审批记录
            string strSql = SqlUtil.GetSelSql("*", TABLE_NAME, "功能编号=@gnid  AND 来源编号=@sourceID AND (审批人编号=@ApproverID or 审批人编号=@proxyUserID) AND 审批时间 is NULL");
            dao.ParamList.Clear();
            dao.ParamList.Add("@ApproverID", ApproverID);
            dao.ParamList.Add("@gnid", gnid);
            dao.ParamList.Add("@sourceID", sourceID);
            dao.ParamList.Add("@proxyUserID", proxyUserID);
            return this.dao.DaoService.GetDBDataSet(strSql, dao.ParamList);
        }

        /// <summary>
        /// 改变未审批现场的流程
        /// </summary>
        /// <param name="newWFID"></param>
        /// <returns></returns>
        public bool ChangeWorkFlow(int gnid, string sourceID, string workFlowID, string newWFID)
        {
            // The adapter is set up so that Update can later write the edited rows back. Update
            // needs insert, update and delete commands built from a single-table SelectCommand,
            // which is why the select below takes * from TABLE_NAME only.
            DbDataAdapter cmd = dao.DaoService.GetDBDataAdapter();
            dao.DaoService.GetDBCommandBuilder(cmd);

            cmd.SelectCommand = dao.DaoService.GetDbCommand();
            string selectSQLStr = SqlUtil.GetSelSql("*", TABLE_NAME, "功能编号=@gnid  AND 来源编号=@sourceID AND 流程编号=@workFlowID");
            cmd.SelectCommand.CommandText = selectSQLStr;

            // The parameters are created on the adapter's own SelectCommand because this query
            // runs through the adapter, not through dao.ParamList.
            DbParameter pmGnid = cmd.SelectCommand.CreateParameter();
            pmGnid.ParameterName = "@gnid";
            pmGnid.Value = gnid;
            cmd.SelectCommand.Parameters.Add(pmGnid);
            DbParameter pmSourceID = cmd.SelectCommand.CreateParameter();
            pmSourceID.ParameterName = "@sourceID";
            pmSourceID.Value = sourceID;
            cmd.SelectCommand.Parameters.Add(pmSourceID);
            DbParameter pmWorkFlowID = cmd.SelectCommand.CreateParameter();
            pmWorkFlowID.ParameterName = "@workFlowID";
            pmWorkFlowID.Value = workFlowID;
            cmd.SelectCommand.Parameters.Add(pmWorkFlowID);

            DataSet flowCDS = new DataSet();
            // The table is filled under the name TABLE_NAME, so that Update on the same name finds
            // it.
            cmd.Fill(flowCDS, TABLE_NAME);

            // Every record of the old flow for this function and source gets newWFID. The change
            // exists only in the DataSet until Update sends it.
            if (flowCDS.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in flowCDS.Tables[0].Rows)
                {
                    dr.BeginEdit();
                    dr["流程编号"] = newWFID;
                    dr.EndEdit();
                }
            }
            cmd.Update(flowCDS, TABLE_NAME);

            if (flowCDS.Tables[0].Rows.Count == 0)
            {
                return true;
            }
            // Only the first row's 流程实例编号 is used to move 流程实例表 to the new flow; the instance
            // numbers in the other rows are not read.
            string WFInstanceID = flowCDS.Tables[0].Rows[0]["流程实例编号"].ToString();
            dao.ParamList.Clear();
            dao.ParamList.Add("@newWFID", newWFID);
            // Reached only when the select returned at least one row; with none, the method
            // returns above after the adapter update has run on an empty table.
            dao.ParamList.Add("@WFInstanceID", WFInstanceID);
            // selectSQLStr is reused to hold an UPDATE of 流程实例表. The affected-row count is
            // ignored, and the method returns true once this runs without throwing.
            selectSQLStr = SqlUtil.GetUpdatesql("流程实例表", "流程编号=@newWFID", "流程实例编号=@WFInstanceID");
            dao.DaoService.ExecuteNonQuery(CommandType.Text, selectSQLStr, dao.ParamList);

            return true;
        }

        /// <summary>
        /// 返回最后一级审批记录
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetLastInstanceUser(int gnid, string userid, string sourceid)
        {
            // Returns the 编号 of records where this user set 终审标志 in the latest run. The subquery
            // takes the highest 本次流程序号 for the function and source over all approvers. For
            // example, if runs 1 and 2 exist and the user's final approval is in run 1, the table
            // comes back empty. @gnid and @sourceid each appear twice in the SQL but are added
            // once.
            string strSql = SqlUtil.GetSelSql("编号", TABLE_NAME, "来源编号=@sourceid and 审批人编号=@userid and 功能编号=@gnid and 终审标志=1 and 本次流程序号= (select max(本次流程序号) from 审批记录表 where 功能编号=@gnid and 来源编号=@sourceid)");
            dao.ParamList.Clear();
            dao.ParamList.Add("@sourceid", sourceid);
            dao.ParamList.Add("@userid", userid);
            dao.ParamList.Add("@gnid", gnid);
            return dao.DaoService.GetDBDataSet(CommandType.Text, strSql, dao.ParamList);
        }

        /// <summary>
        /// 获取可修改审批记录
        /// </summary>
        /// <param name="gnid">功能编号</param>
        /// <param name="sourceid">来源编号</param>
        /// <returns></returns>
        public DataSet CanEditApproveData(int gnid, string sourceid)
        {
            // The <> '废弃' test also drops rows whose 流程步骤状态 is NULL, because a comparison with
            // NULL is never true in SQL. Sorting by 提交时间 desc puts the latest submitted step in
            // row 0.
            string strSql = SqlUtil.GetSelSql("流程类型,流程编号,流程步骤编号,流程实例编号,审批结果,流程步骤状态,会签组号,是否并行审批,责任人,提交目的,终审标志,审批人编号,提交时间", TABLE_NAME, "来源编号=@sourceid and 功能编号=@gnid  and 流程步骤状态 <> '废弃'", "提交时间 desc");
            dao.ParamList.Clear();
            dao.ParamList.Add("@sourceid", sourceid);
            dao.ParamList.Add("@gnid", gnid);
            return dao.DaoService.GetDBDataSet(CommandType.Text, strSql, dao.ParamList);
        }

        /// <summary>
        /// 获取初审人
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        public string GetIsFirstAppUser(int gnid, string sourceid)
        {
            // Reads from the 一审人员视图 view instead of TABLE_NAME. ExecuteScalar takes the first
            // column of the first row, so only one approver comes back even if the view has
            // several rows.
            string strSql = SqlUtil.GetSelSql("审批人编号", "一审人员视图", "功能编号=@gnid and 来源编号=@sourceid");
            dao.ParamList.Clear();
            dao.ParamList.Add("@sourceid", sourceid);
            dao.ParamList.Add("@gnid", gnid);
            // ExecuteScalar returns null when the view has no row, and callers then get an
            // empty string.
            object firstAppUser = this.dao.DaoService.ExecuteScalar(CommandType.Text, strSql, dao.ParamList);
            // A DBNull scalar also ends up as an empty string, because DBNull.ToString returns
            // String.Empty.
            return firstAppUser == null ? "" : firstAppUser.ToString();
        }

        /// <summary>
        /// 获取制单人
        /// </summary>
        /// <param name="tabName"></param>
        /// <param name="keyFieldName"></param>
        /// <param name="keyFieldValue"></param>
        public DataSet GetViewDataByKeyFieldName(string tabName, string keyFieldName, string keyFieldValue)
        {
            DataSet tableCDS = null;
            // tabName and keyFieldName are placed into the SQL text as written and only the key
            // value is a parameter. They must name a table or view that has 责任人, 责任人姓名 and that
            // key column.
            string strSql = SqlUtil.GetSelSql("责任人,责任人姓名", tabName, keyFieldName + "=@keyFieldValue");
            dao.ParamList.Clear();
            dao.ParamList.Add("@keyFieldValue", keyFieldValue);
            tableCDS = dao.DaoService.GetDBDataSet(strSql, dao.ParamList);
            return tableCDS;
        }

        /// <summary>
        /// 插入审批会签记录
        /// </summary>
        /// <param name="appModel">审批会签记录数据模型</param>
        /// <returns>执行结果,是否插入成功</returns>
        public bool InsertAppMoot(ApproveRecord appModel)
        {
            if (appModel == null)
            {
                ErrLogger.Error(new NullReferenceException("不能插入空审批会签记录！"));
                return false;
            }
            // 插入审批会签记录
            try
            {
                if (appModel == null)
                {
                    throw new NullReferenceException("不能插入空审批会签记录！");
                }

                //计算起点要由业务规则设置
                appModel.ResetWorkHoursElapseBegin();
                
                DataTable tableCDS = dao.TableSchema;
                DataRow dr = tableCDS.NewRow();
                // The row is attached to the table before values are copied into it. It stays in
                // the Added state, so dao.Update inserts it.
                tableCDS.Rows.Add(dr);

                appModel.CopyToDataRow(dr);

                //审批时限
                if (appModel.AppMootTimeLimit <= 0)
                {
                    dr.EMSetField("审批时限",null);
                    dr.EMSetField("审批工时", null);
                }

                //会签组号
                if (appModel.MootGroupNum <= 0)
                {
                    // Likewise, a 会签组号 of zero or less is stored as NULL rather than 0.
                    dr.EMSetField("会签组号", null);
                }
                // The insert goes ahead only when no 待处理 record exists for this 来源编号 and 功能编号.
                // Otherwise execution falls through to the final return false without writing or
                // logging.
                if (checkRecordNotInsert(dr))
                {
                    if (dao.Update(tableCDS)) //插入会签审批记录
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, including one from the count query, is logged, and the method
                // returns false.
                ErrLogger.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// 检查流程指定流程步骤状态、来源编号、功能编号的审批记录，确定是否保存审批记录
        /// </summary>
        /// <param name="dr">要判断的审批记录</param>
        /// <returns></returns>
        private bool checkRecordNotInsert(DataRow dr)
        {
            bool isCanInsertAppRecord = true;
            string flowTypeName = dr["流程类型"] == DBNull.Value ? "" : dr["流程类型"].ToString();   //审批记录表中以及审批记录类中无流程类型的编号
            string laiYuanBianHao = dr["来源编号"] == DBNull.Value ? "" : dr["来源编号"].ToString();
            int funCode = 0;
            // A DBNull or non-numeric 功能编号 leaves funCode at 0, so the count then looks for
            // records of function 0.
            int.TryParse(dr["功能编号"] == DBNull.Value ? "0" : dr["功能编号"].ToString(), out funCode);
            string shenPiRen = dr["审批人姓名"] == DBNull.Value ? "" : dr["审批人姓名"].ToString();
            string checkRecordIDSQlStr = "";

            dao.ParamList.Clear();
            dao.ParamList.Add("@laiYuanBianHao", laiYuanBianHao);
            dao.ParamList.Add("@funCode", funCode);
            dao.ParamList.Add("@liuChengZhuangTai", "待处理");
            dao.ParamList.Add("@shenPiRen", shenPiRen);
            checkRecordIDSQlStr = SqlUtil.GetSelSql("COUNT(*)", TABLE_NAME, "来源编号=@laiYuanBianHao and 功能编号=@funCode and 流程步骤状态=@liuChengZhuangTai");
            // This runs through dao.DataAccess, not DaoService. The (int) cast needs the scalar to
            // be a boxed int, which SQL Server's COUNT(*) returns. Any other type throws, and the
            // callers' catch blocks turn that into a false result.
            int num = (int)dao.DataAccess.ExecuteScalar(CommandType.Text, checkRecordIDSQlStr, dao.ParamList);
            if (num > 0)
                isCanInsertAppRecord = false;

            return isCanInsertAppRecord;
        }

        /// <summary>
        /// 更新审批记录
        /// </summary>
        /// <param name="appModel">审批记录模型</param>
        /// <returns>是否更新成功</returns>
        public bool UpdateAppMoot(ApproveRecord appModel)
        {
            if (appModel == null)
            {
                ErrLogger.Error(new NullReferenceException("不能更新空审批会签记录！"));
                return false;
            }
            try
            {
                // The model's ID is passed as the comma-separated list getAppRecordDT expects. An
                // ID that contains a comma therefore loads several rows.
                DataTable tableCDS = getAppRecordDT(appModel.ID);
                // Zero rows or more than one row both raise this. The catch below logs it, so the
                // caller simply gets false.
                if (tableCDS.Rows.Count != 1)
                {
                    throw new Exception("无法找到编号{0}的唯一审批记录".EMFormat(appModel.ID));
                }
                DataRow dr = tableCDS.Rows[0];
                // The model overwrites the loaded row, so the row is in the Modified state and
                // dao.Update sends an UPDATE rather than an INSERT.
                appModel.CopyToDataRow(dr);

                //修改时限处理
                if (appModel.EditTimeLimit <= 0)
                {
                    // A modification limit of zero or less clears both 修改时限 and 修改工时 in the
                    // database.
                    dr.EMSetField("修改时限", null);
                    dr.EMSetField("修改工时", null);
                }

                //附件处理
                if (appModel.AnnexName.EMIsNullOrEmpty())
                {
                    dr.EMSetField("审批附件文件名", null);
                    dr.EMSetField("审批附件", null);
                }
                 // The update result is returned; an exception also makes this method return false.
                 return dao.Update(tableCDS);
            }
            catch(Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量更新审批记录
        /// </summary>
        /// <param name="appModelList">需要更新的审批记录</param>
        /// <returns>执行结果</returns>
        public bool UpdateApproveRecords(List<ApproveRecord> appModelList)
        {
            if (appModelList == null || appModelList.Count == 0)
            {
                ErrLogger.Error(new NullReferenceException("不能更新空审批会签记录！"));
                return false;
            }

            try
            {
                //将要加载的审批记录编号
                string strAppRecIDList = appModelList.Where(ar => !ar.ID.EMIsNullOrEmpty()).Select(ar => ar.ID).EMJoin(",");

                //先把需要更新的记录加载到DataTable
                DataTable dt = getAppRecordDT(strAppRecIDList);


                //把模型数据写入DataTable,即更新到了本地
                foreach (ApproveRecord appRec in appModelList)
                {
                    // The lookup is in memory against the rows just loaded. A model whose ID was
                    // not loaded, such as a blank one, is added as a new row; a model that matches
                    // overwrites the loaded row.
                    DataRow[] oldRowArr = dt.Select("编号='{0}'".EMFormat(appRec.ID));
                    if (oldRowArr.Length == 0)
                    {
                        DataRow newDR = dt.NewRow();
                        appRec.CopyToDataRow(newDR);
                        dt.Rows.Add(newDR);
                    }
                    else
                    {
                        DataRow oldDR = oldRowArr[0];
                        appRec.CopyToDataRow(oldDR);
                    }
                }

                //批量更新到数据库
                return dao.Update(dt);
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 补全所有审批记录对应的DataTable
        /// </summary>
        /// <param name="strAppRecIDList">审批记录编号字符串，用逗号分隔</param>
        /// <returns>审批记录</returns>
        private DataTable getAppRecordDT(string strAppRecIDList)
        {
            //读取审批记录表中指定编号的所有审批记录
            string[] ids = (strAppRecIDList ?? "").Split(',');
            // Each ID gets its own parameter, named @id0, @id1 and so on. For example, "A,B"
            // produces 编号 in (@id0,@id1) with the values A and B. A null list is treated as empty.
            List<string> paramNames = new List<string>();
            dao.ParamList.Clear();
            for (int idx = 0; idx < ids.Length; idx++)
            {
                string paramName = "@id" + idx;
                paramNames.Add(paramName);
                dao.ParamList.Add(paramName, ids[idx]);
            }
            DataSet ds = dao.DaoService.GetDBDataSet("select * from 审批记录表 where 编号 in ({0})".EMFormat(paramNames.EMJoin(",")), dao.ParamList);

            // Only a DataSet with no table at all raises this. A table with no rows is returned to
            // the caller, which checks the count itself, as UpdateAppMoot does.
            if(ds.Tables.Count<=0)
            {
                throw new Exception("无法找到编号{0}的审批记录".EMFormat(strAppRecIDList));
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// 根据编号更新指定的流程步骤状态
        /// </summary>
        /// <param name="id">指定记录的编号</param>
        /// <param name="flowStepState">流程步骤状态</param>
        /// <returns>是否成功</returns>
        public bool UpdateFlowStep(string id, string flowStepState)
        {
            try
            {
                dao.ParamList.Clear();
                dao.ParamList.Add("@id", id);
                dao.ParamList.Add("@flowStepState", flowStepState);
                string strSQL = SqlUtil.GetUpdatesql(TABLE_NAME, "流程步骤状态=@flowStepState", "编号=@id");
                // The method returns true whenever this call does not throw, even when no record
                // has that 编号.
                dao.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, dao.ParamList);
                return true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        ///更新流程步骤状态
        /// </summary>
        /// <param name="WFInstanceID"></param>
        /// <param name="NodeID"></param>
        /// <param name="FlowStepState"></param>
        /// <returns></returns>
        public bool UpdateFlowStep(string WFInstanceID, int NodeID, string FlowStepState)
        {
            try
            {
                dao.ParamList.Clear();
                dao.ParamList.Add("@WFInstanceID", WFInstanceID);
                dao.ParamList.Add("@NodeID", NodeID);
                dao.ParamList.Add("@FlowStepState", FlowStepState);
                // Every record of the given flow instance at the given step gets the new state,
                // which can be several records when several approvers share the step.
                string strSQL = SqlUtil.GetUpdatesql(TABLE_NAME, "流程步骤状态=@FlowStepState", "流程实例编号=@WFInstanceID and 流程步骤编号=@NodeID");
                dao.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, dao.ParamList);
                return true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新终审标志
        /// </summary>
        /// <param name="WFInstanceID">流程实例编号</param>
        /// <param name="FinalAppFlag">终审标志</param>
        /// <returns>执行结果</returns>
        public bool UpdateFinalAppFlag(string WFInstanceID, bool FinalAppFlag)
        {
            try
            {
                dao.ParamList.Clear();
                dao.ParamList.Add("@WFInstanceID", WFInstanceID);
                dao.ParamList.Add("@FinalAppFlag", FinalAppFlag);
                // The flag is set on every record of the flow instance, whatever the step.
                string strSQL = SqlUtil.GetUpdatesql(TABLE_NAME, "终审标志=@FinalAppFlag", "流程实例编号=@WFInstanceID");
                dao.DaoService.ExecuteNonQuery(CommandType.Text, strSQL, dao.ParamList);
                return true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 将已修改的审批记录DataSet更新到数据库
        /// </summary>
        /// <param name="ds">审批记录DataSet</param>
        /// <returns>执行结果</returns>
        public bool UpdateAda(DataSet ds)
        {
            try
            {
                string plainFields = dao.PlainFields.EMJoin(",");
                // The condition 1<>1 matches no rows, so Fill only builds an empty TABLE_NAME
                // table in the layout from which the adapter's commands are generated.
                string selSqlStr = SqlUtil.GetSelSql(plainFields, TABLE_NAME, "1<>1", "本次流程序号");
                DbDataAdapter cmd = dao.DaoService.GetDBDataAdapter();
                dao.DaoService.GetDBCommandBuilder(cmd);
                cmd.SelectCommand = dao.DaoService.GetDbCommand();
                cmd.SelectCommand.CommandText = selSqlStr;
                DataSet appRecCDS = new DataSet();
                cmd.Fill(appRecCDS, TABLE_NAME);
                // The caller's first table is renamed in place, because Update below looks the
                // table up by the name TABLE_NAME. The caller's DataSet keeps the new name.
                ds.Tables[0].TableName = TABLE_NAME;
                appRecCDS = ds;
                //更新表中的数据到数据库,DataSet1中只保存一个DataTable，既DatSet.Tables[0]
                cmd.Update(appRecCDS, TABLE_NAME);
                return true;
            }
            catch(Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新审批记录文件
        /// </summary>
        /// <param name="dt">DataTable</param>
        public void UpdateApproveRecordDT(DataTable dt)
        {
            dt.Rows[0]["流程编号"] = 1;
            dt.Rows[1].Delete();
            DataSetStorage sds = new DataSetStorage();
            sds.UpdateDataSetToDBWithTra(dt.DataSet);
        }

        /// <summary>
        /// 更新审批记录文件
        /// </summary>
        /// <param name="dt">更新审批记录文件</param>
        /// <returns>执行结果</returns>
        public bool UpdateApproveRecords(DataTable dt)
        {
            try
            {
                // dao.Update's result is not checked, so true only means that no exception was
                // thrown.
                dao.Update(dt);
                return true;
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
                return false;
            }
        }

        public DataSet GetAssistanceData(int GNID, string SourceID, string userID)
        {
            // Returns the 业务协助表 rows where this user is 承办人 and the assistance is not done yet. A
            // NULL 是否已协助 counts as not done.
            string strSql = SqlUtil.GetSelSql("*", "业务协助表", "功能编号=@GNID and 来源编号=@SourceID and 承办人编号=@UserID and (是否已协助<>1 or 是否已协助 is null)");
            dao.ParamList.Clear();
            dao.ParamList.Add("@SourceID", SourceID);
            dao.ParamList.Add("@UserID", userID);
            dao.ParamList.Add("@GNID", GNID);
            return dao.DaoService.GetDBDataSet(CommandType.Text, strSql, dao.ParamList);
        }
        public DataSet GetAssistancePopedom(int GNID, string SourceID, string userID)
        {
            // Returns the 业务协助权限表 rows shared with this user whose 修改时间 is still NULL.
            string strSql = SqlUtil.GetSelSql("*", "业务协助权限表", "功能编号=@GNID and 来源编号=@SourceID  and 共享人编号=@UserID and 修改时间 is null");
            dao.ParamList.Clear();
            dao.ParamList.Add("@SourceID", SourceID);
            dao.ParamList.Add("@UserID", userID);
            dao.ParamList.Add("@GNID", GNID);
            return dao.DaoService.GetDBDataSet(CommandType.Text, strSql, dao.ParamList);
        }

        /// <summary>
        /// 根据责任人查询业务协助数据
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="SourceID">来源编号</param>
        /// <param name="principalID">责任人编号</param>
        /// <returns></returns>
        public DataSet GetAssistanceDataByPrincipal(int GNID, string SourceID, string principalID)
        {
            // Unlike GetAssistanceData, this matches on 责任人 and only on the 协助类别 审批协助. The
            // principal ID is sent under the parameter name @UserID.
            string strSql = SqlUtil.GetSelSql("*", "业务协助表", "功能编号=@GNID and 来源编号=@SourceID and 协助类别='审批协助' and 责任人=@UserID and (是否已协助<>1 or 是否已协助 is null)");
            dao.ParamList.Clear();
            dao.ParamList.Add("@SourceID", SourceID);
            dao.ParamList.Add("@UserID", principalID);
            dao.ParamList.Add("@GNID", GNID);
            return dao.DaoService.GetDBDataSet(CommandType.Text, strSql, dao.ParamList);
        }

        /// <summary>
        /// 插入审批记录
        /// </summary>
        /// <param name="appRecordGrs">需要插入的审批记录列表</param>
        /// <returns>执行结果</returns>
        public bool InsertAppMoot(List<ApproveRecord> appRecordGrs)
        {
            // Unlike the single-record overload, a null list throws inside the try and is logged.
            // An empty list skips all work and still returns true.
            bool result = false;        // 返回值
            // 插入审批会签记录
            try
            {
                DataTable dt = dao.TableSchema;

                if (appRecordGrs.Count > 0)
                {
                    foreach (ApproveRecord ar in appRecordGrs)
                    {
                        ar.ResetWorkHoursElapseBegin();

                        // Each row gets the same reset and the same NULL handling for limits and
                        // group number as in the single-record insert.
                        DataRow dr = dt.NewRow();
                        ar.CopyToDataRow(dr);
                        //审批时限
                        if (ar.AppMootTimeLimit <= 0)
                        {
                            dr.EMSetField("审批时限", null);
                            dr.EMSetField("审批工时", null);
                        }

                        //会签组号
                        if (ar.MootGroupNum <= 0)
                        {
                            dr.EMSetField("会签组号", null);
                        }

                        dt.Rows.Add(dr);
                    }
                    // Only the first row is checked, so the whole batch is either written or
                    // skipped together. When it is skipped, the method still returns true.
                    if (checkRecordNotInsert(dt.Rows[0]))
                    {
                        // All the rows are inserted under one transaction. The return value of
                        // UpdateWithTransaction is not checked, so only an exception turns the
                        // result to false.
                        dao.UpdateWithTransaction(dt, TABLE_NAME);     //插入审批会签记录
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                ErrLogger.Error(ex);
            }
            return result;
        }
    }
}
