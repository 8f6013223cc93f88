/*
 * Saves one business record, a main row plus any detail tables, for the module whose function
 * number is GNID, in add, modify or delete mode. Callers fill the public properties and then call
 * DoWork. DoWork first prepares data outside any transaction: it loads the stored record into
 * dsFromDB, keeps a snapshot in dsFromDB1, runs calculations and assigns the key. It then runs the
 * rule and validator chain and submits everything in one transaction, retrying once when the key
 * is duplicated. Post-save actions follow, and their errors are logged rather than thrown. Every
 * validation failure puts its message in Suggestion before it throws, so callers can read the
 * reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DataBaseClient;
using System.Data;
using System.Data.Common;
using ContractMgrService.Logic;
using MinoLix.Remind;
using System.Reflection;
using System.Configuration;
using NLog;
using ContractMgrService.ROService.Rules;
using ContractMgrService.ROService.Logic.Data.HistroyVerManger;
using MinoLix.Common.EmException;
using System.Data.SqlClient;
using ContractMgrService.ROService.Logic;
using MinoLix.BL.BudgetController;
using ContractMgrService.ROService.Logic.ModSavingValidation;
using MinoLix.TablesCalculation;
using TestForm;
using ContractMgrService.ROService.Logic.Data;
using System.IO;
using ContractMgrService.ModSavingValidation;
using MinoLix.EMValidation;
using ContractMgrService.ROService.RemindServer;
using ContractMgrService.ROService.BusinessCooperation;
using ContractMgrService.UI.Logic;
using MinoLix.EMData;
using MinoLix.Util.DS;
using MinoLix.SelriVio;

namespace ContractMgrService.ROService
{
    /*******************************************************
	 * 
	 * 设为泛型类，使用实体的方式来实现数据结构  Modified On 2008-11-10
     * 
     * 进行异常处理 Modified On 2009-12-18
     * 
     * 代码格式化 Modified On 2010-5-21
	 */

    /// <summary>
    /// 业务逻辑Manager
    /// </summary>
    class BusinessDataManager
    {
        /// <summary>
        /// Built in the constructor. Its only use here is the UI language table lookup in
        /// CheckDetailModuleByConfig, which reads row ID 1606 and indexes it by Language.
        /// </summary>
        private MinoLix.DataCache.DataCacheFactory dataCache;  // 缓存

        /// <summary>
        /// Created and loaded by BeforeSaveNoneTransaction from the stored record for
        /// keyFieldValue. On add it then receives the incoming rows, sharers, recorder and dates,
        /// and it is the data set that the insert, update and delete steps write or remove.
        /// </summary>
        private BusinessData dsFromDB;  // 数据库 DataSet

        /// <summary>
        /// Copy of dsFromDB taken right after loading and before any incoming data is appended, so
        /// it keeps the stored state. The rule checks read it, modify and delete pass it with
        /// ssoLessen, and the add retry rebuilds dsFromDB from it.
        /// </summary>
        private BusinessData dsFromDB1;  // 数据库 DataSet

        /// <summary>
        /// Replaced on every SubmitTableData call and committed or rolled back there. The history,
        /// queue, level-check and related-table delete steps all take it, so they share one unit of
        /// work.
        /// </summary>
        private DbTransaction transaction;  // 和数据库连接的事务

        /// <summary>
        /// Obtained and opened by SubmitTableData from DataBaseClient. It is closed by
        /// CloseConnection in DoWork's finally block.
        /// </summary>
        private DbConnection connection;  // 和数据库的连接

        /// <summary>
        /// For modify and delete the caller supplies this value, and it selects the stored record.
        /// On add, FillAutoID replaces it with the generated or user-entered key. Later steps call
        /// ToString on it, so it must be non-null by the time the save runs.
        /// </summary>
        private object keyFieldValue;  // 模块给定的键字段值

        /// <summary>
        /// Incoming data from the module. Throughout the class, the first row of its main table is
        /// treated as the record being saved.
        /// </summary>
        private BusinessData moduleDataSet;  // 模块中已经更新过的 DataSet

        /// <summary>
        /// Only the value "CalSave" is tested. It skips the relation table calculation and the
        /// calculated-field step in DoAfterSave.
        /// </summary>
        private string _saveMode;

        /// <summary>
        /// Passed to the history manager as the new main data when a record is modified.
        /// </summary>
        private string mainDataXml;  // 传递过来的表单数据

        private string detailDataJson;  // 传递过来的表格数据

        /// <summary>
        /// 审核建议
        /// </summary>
        private string suggestion;  // 审核建议

        /// <summary>
        /// Used as the owner of the audit record and the share row, as the sender of reminds, as
        /// the key for the auto-share lookup, and to remove the current user from the revert list.
        /// </summary>
        private string userID;


        #region Properties

        public DbTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        public DbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public object KeyFieldValue
        {
            get { return keyFieldValue; }
            set { keyFieldValue = value; }
        }

        public BusinessData ModuleDataSet
        {
            get { return moduleDataSet; }
            set { moduleDataSet = value; }
        }

        public string SaveMode
        {
            get { return _saveMode; }
            set { _saveMode = value; }
        }

        /// <summary>
        /// 主数据Xml
        /// </summary>
        public string MainDataXml
        {
            get { return mainDataXml; }
            set { mainDataXml = value; }
        }

        /// <summary>
        /// 明细数据
        /// </summary>
        public string DetailDataJson
        {
            get { return detailDataJson; }
            set { detailDataJson = value; }
        }

        /// <summary>
        /// 审核建议
        /// </summary>
        public string Suggestion
        {
            get { return suggestion; }
            set { suggestion = value; }
        }

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// Supplies the transactional connection in SubmitTableData. It is also handed to the
        /// auto-code builders, stock operations, license managers and the validation plugin.
        /// </summary>
        private IEMDataAccess dataAccess;

        public IEMDataAccess DataBaseClient
        {
            get { return dataAccess; }
            set { dataAccess = value; }
        }

        private EMDependDataBaseOperType dataOperateMode;

        public EMDependDataBaseOperType DataOperateMode
        {
            get { return dataOperateMode; }
            set { dataOperateMode = value; }
        }

        /// <summary>
        /// Maps DataOperateMode onto the location passed to the rule adapter. Any mode other than
        /// add, modify or delete gives None.
        /// </summary>
        public OperationLocation OperationLocation
        {
            get
            {
                if (DataOperateMode == EMDependDataBaseOperType.otAdd)
                {
                    return OperationLocation.Add;
                }
                else if (DataOperateMode == EMDependDataBaseOperType.otModify)
                {
                    return OperationLocation.Edit;
                }
                else if (DataOperateMode == EMDependDataBaseOperType.otDel)
                {
                    return OperationLocation.Delete;
                }
                else
                {
                    return OperationLocation.None;
                }
            }
        }


        private int gnid;

        public int GNID
        {
            get { return gnid; }
            set { gnid = value; }
        }

        public string AutoID
        {
            get
            {
                // Returns the key from the first incoming main row only when it is stored as a
                // string. A numeric or DBNull key yields null, as does a missing key column or an
                // empty table.
                if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains(moduleDataSet.MainTableSysModuleList.KeyFieldName)
                    && moduleDataSet.MainDataSet.Tables[0].Rows.Count > 0)
                {
                    object autoid = moduleDataSet.MainDataSet.Tables[0].Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName];
                    if (autoid is string)
                    {
                        return (string)autoid;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        private string language;

        public string Language
        {
            get { return language; }
            set { language = value; }
        }


        #endregion

        /// <summary>
        /// Only the cache factory is created here. Every other member stays at its default until
        /// the caller assigns the properties.
        /// </summary>
        public BusinessDataManager()
        {
            dataCache = new MinoLix.DataCache.DataCacheFactory();
        }


        /// <summary>
        /// Linear scan over the detail configs, comparing DetailTableName by exact, case-sensitive
        /// string equality. It returns true on the first match and false for an empty array.
        /// </summary>
        private bool ContainsDataSetName(EMSysModuleDetailConfig[] EMSysModuleDetailConfigCollection, string dataSetName)
        {
            for (int i = 0; i <= EMSysModuleDetailConfigCollection.Length - 1; i++)
            {
                if (EMSysModuleDetailConfigCollection[i].DetailTableName == dataSetName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan over the incoming detail data sets, comparing DataSetName. An empty collection
        /// gives false.
        /// </summary>
        private bool ContainsDetailTableName(DataSetCollection c, string dataTableName)
        {
            for (int i = 0; i <= c.Count - 1; i++)
            {
                if (c[i].DataSetName == dataTableName)
                    return true;
            }
            return false;
        }

        private void CheckDetailModuleByConfig()
        {
            // Checks configs against data in both directions. Each config flagged
            // MustFillDetailData must have an incoming data set of the same name; otherwise the
            // formatted language text is stored in Suggestion and thrown. For example, with
            // configs A (must fill) and B but only data set B, the check fails on A.
            for (int i = 0; i <= moduleDataSet.DetailTableConfigs.Length - 1; i++)
            {
                if (moduleDataSet.DetailTableConfigs[i].MustFillDetailData &&
                    !ContainsDetailTableName(moduleDataSet.DetailDataSets, moduleDataSet.DetailTableConfigs[i].DetailTableName))
                {
                    Suggestion = string.Format((string)dataCache.EMDataCache.EMUILanguage.FindFirst("ID", 1606)[language], moduleDataSet.DetailTableConfigs[i].DetailTableName);
                    throw new Exception(string.Format((string)dataCache.EMDataCache.EMUILanguage.FindFirst("ID", 1606)[language],
                        moduleDataSet.DetailTableConfigs[i].DetailTableName));
                }
            }

            // Second direction: every incoming detail data set needs a matching config. An
            // unconfigured set stops the save here.
            for (int i = 0; i <= ModuleDataSet.DetailDataSets.Count - 1; i++)
            {
                if (!ContainsDataSetName(moduleDataSet.DetailTableConfigs, ModuleDataSet.DetailDataSets[i].DataSetName))
                {
                    throw new Exception(@"EMSysModuleDetailConfig 表中不包含表" + ModuleDataSet.DetailDataSets[i].DataSetName + @"的配置信息。");
                }
            }
        }

        private DataSet GetSysModuleData()
        {
            DataSet dsmodule = null;
            // Loads the whole SysModuleList table once per application domain and stores it under
            // "EMSysModuleListData". Later calls return the cached DataSet, and nothing in this
            // class refreshes the entry. autoSubmitAuditing reads the same entry directly.
            if (AppDomain.CurrentDomain.GetData("EMSysModuleListData") == null)
            {
                var sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleList");
                dsmodule = dataAccess.GetDBDataSet(sql, null);
                AppDomain.CurrentDomain.SetData("EMSysModuleListData", dsmodule);
            }
            else
            {
                dsmodule = (DataSet)AppDomain.CurrentDomain.GetData("EMSysModuleListData");
            }
            return dsmodule;
        }

        /// <summary>
        /// 填充键字段值
        /// </summary>
        /// <param name="dt"></param>
        private void FillAutoID(DataTable dt)
        {
            // Decides the key of a new record. It returns without change when the key column is
            // missing or the table has no rows.
            if (!dt.Columns.Contains(moduleDataSet.MainTableSysModuleList.KeyFieldName)
                || dt.Rows.Count == 0)
            {
                return;
            }

            bool _hasAutoID = false;

            DataSet dsmodule = GetSysModuleData();

            // The filter is built from the integer gnid, so 2916 gives "功能编号='2916'". When no
            // module row matches, the method returns before any key is assigned and before the
            // duplicate check runs.
            DataRow[] drCollection = dsmodule.Tables[0].Select("功能编号='" + gnid + "'");
            if (drCollection.Length == 0)
            {
                return;
            }

            bool IsAllowEditID = false;
            // 模块是否允许修改自动编号
            IsAllowEditID = (drCollection[0]["允许修改自动编号"] != DBNull.Value)
                && bool.Parse(drCollection[0]["允许修改自动编号"].ToString());

            if (IsAllowEditID)
            {
                // 用户录入的是自动编号
                object autoField = dt.Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName];
                // When editing is allowed, a key is generated only if the user left DBNull, an
                // empty string or the placeholder "自动编号". Any other entry is kept as the key.
                if (autoField is DBNull || autoField.Equals(string.Empty) || autoField.Equals("自动编号"))
                {
                    _hasAutoID = true;
                }
            }
            else
            {
                _hasAutoID = true;
            }

            if (_hasAutoID)
            {
                //这里是自动编号的开始
                int codeRuleConfig = new MinoLix.BL.SysModuleListBll.SysModuleListBll().GetAutoCodeRuleConfig(moduleDataSet.MainTableSysModuleList.FunctionID);

                // 根据是否在本地端生成编号对应的分支

                switch (codeRuleConfig)
                {
                    case 1:
                        {
                            // 根据规则生成编号

                            EMAutoCodeFactory.AutoCodeFactory _creator = new EMAutoCodeFactory.AutoCodeFactory();
                            _creator.DataAccess = dataAccess;
                            _creator.CreatAutoCode(moduleDataSet.MainDataSet,
                                moduleDataSet.MainTableSysModuleList.DataTableName,
                                moduleDataSet.MainTableSysModuleList.KeyFieldName,
                                moduleDataSet.MainTableSysModuleList.FunctionID);

                            // The key is read back only when the main set has rows. Otherwise
                            // KeyFieldValue keeps its earlier value.
                            if (!DataSetUtil.IsEmptyRows(moduleDataSet.MainDataSet))
                            {
                                // 将赋值后的内容返回到客户端
                                this.KeyFieldValue =
                                    moduleDataSet.MainDataSet.Tables[0].Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName].ToString();
                            }
                            break;
                        }
                    case 2:
                        {
                            // 根据配置执行规则生成编号
                            MinoLix.AutoCodeCreator.EMFacadeCreateCode _FacadeCode = new MinoLix.AutoCodeCreator.EMFacadeCreateCode();
                            _FacadeCode.EMCreteFunAutoCode(moduleDataSet.MainDataSet,
                                moduleDataSet.MainTableSysModuleList.DataTableName,
                                moduleDataSet.MainTableSysModuleList.KeyFieldName,
                                moduleDataSet.MainTableSysModuleList.FunctionID, "", dataAccess);

                            if (!DataSetUtil.IsEmptyRows(moduleDataSet.MainDataSet))
                            {
                                // 将赋值后的内容返回到客户端
                                this.KeyFieldValue =
                                    moduleDataSet.MainDataSet.Tables[0].Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName].ToString();
                            }
                            break;
                        }
                    default:
                        {
                            KeyFieldValue = CreateAutoID(dataAccess, moduleDataSet.MainTableSysModuleList.DataTableName, moduleDataSet.MainTableSysModuleList.KeyFieldName);

                            // 将生成的自动编号填充到数据表中和变量里
                            dt.Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName] = KeyFieldValue;
                            break;
                        }
                }
            }
            else
            {
                // 没有自动编号的情况
                KeyFieldValue = dt.Rows[0][moduleDataSet.MainTableSysModuleList.KeyFieldName];
            }


            // Runs the duplicate rule on the key field against the stored data set for every path,
            // generated or entered. The rule's message goes into Suggestion before it is rethrown.
            DataMustNotDuplicate _rul = new DataMustNotDuplicate();
            _rul.Parameters = new string[] { moduleDataSet.MainTableSysModuleList.KeyFieldName };

            try
            {
                BusinessOperationAdapter.Instance.ExecuteRule(_rul, OperationLocation, dsFromDB, moduleDataSet, language);
            }
            catch (EMBusinessRuleException ex)
            {
                Suggestion = ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                Suggestion = ex.Message;
                throw new Exception(Suggestion);
            }

        }

        /// <summary>
        /// Pads the row index with leading zeros to five digits and appends it to the master key.
        /// For example, index 7 with key K gives "K-00007". An index of six or more digits is not
        /// padded, so 123456 gives "K-123456".
        /// </summary>
        private string GetDetailGUID(int rowIndex, string keyFieldValueByMaster)
        {
            string _strKeyVal = "";
            for (int i = rowIndex.ToString().Length; i < 5; i++)
            {
                _strKeyVal = _strKeyVal + "0";
            }
            _strKeyVal = keyFieldValueByMaster + "-" + _strKeyVal + rowIndex.ToString();

            return _strKeyVal;
        }

        // 填充明细表的特定字段内容
        // Add code for fill master table key field into detail table

        /// <summary>
        /// 将 Detail 数据结构中特定的字段内容以 主数据的相关内容来赋值
        /// </summary>
        private void FillDetailTableSpecialFieldValue(string keyFieldNameByMaster, string keyFieldValueByMaster)
        {


            // Writes master-derived values into every row of every incoming detail table. Only the
            // columns each table actually has are set.
            for (int i = 0; i <= ModuleDataSet.DetailDataSets.Count - 1; i++)
            {
                for (int j = 0; j <= ModuleDataSet.DetailDataSets[i].Tables[0].Rows.Count - 1; j++)
                {
                    DataTable dt = moduleDataSet.DetailDataSets[i].Tables[0];

                    if (dt.Columns.Contains(keyFieldNameByMaster))
                    {
                        // Copies the master key into the detail rows, so they follow the key even
                        // after a retry regenerates it.
                        dt.Rows[j][keyFieldNameByMaster] = keyFieldValueByMaster;
                    }

                    if (dt.Columns.Contains("DetailGUID"))
                    {
                        // The GUID depends on the zero-based row position. Rows that move position
                        // on a later save get a different DetailGUID.
                        dt.Rows[j]["DetailGUID"] = this.GetDetailGUID(j, keyFieldValueByMaster);
                    }

                    if (dt.Columns.Contains("细节编号"))
                    {
                        // Both number columns are reset to the zero-based position on each save,
                        // so rows are numbered 0 to n-1 in their current order.
                        dt.Rows[j]["细节编号"] = j;
                    }

                    if (dt.Columns.Contains("编号"))
                    {
                        dt.Rows[j]["编号"] = j;
                    }
                }
            }


        }


        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            // 根据操作不的类型进行处理


            MinoLix.BL.WordSaveFormat.WordSaveFormatBLL _word = new MinoLix.BL.WordSaveFormat.WordSaveFormatBLL();

            // 添加
            if (dataOperateMode == EMDependDataBaseOperType.otAdd)
            {
                // 插入数据之前执行的操作
                BeforeInsert();

                // 执行插入操作
                InsertMasterAndDetailData();

                //批量保存
                _word.AddQueue(this.GNID, this.keyFieldValue.ToString(), 2, this.transaction, this.connection);
            }
            else if (dataOperateMode == EMDependDataBaseOperType.otModify)
            {
                #region 历史版本控制
                // On modify, a copy of the stored record goes to the history manager inside the
                // transaction before BeforEdit and Edit change anything, so the history holds the
                // old data. Add runs BeforeInsert, then the insert, then queues a Word save with
                // type 2. Delete runs BeforDelete, Delete and AfterDelete, then clears the related
                // tables.
                HistoryVerManager _historMag = new HistoryVerManager();
                _historMag.OldBD = dsFromDB.Copy();
                _historMag.Connection = this.connection;
                _historMag.FunId = this.GNID;
                _historMag.KeyFieldVal = this.keyFieldValue.ToString();
                _historMag.Transaction = this.transaction;
                _historMag.UserId = this.userID;
                _historMag.NewMainData = this.mainDataXml;
                _historMag.Save();
                #endregion

                // 修改操作执行修改之前的操作
                BeforEdit();

                // 执行修改操作
                Edit();

                //批量保存
                _word.AddQueue(this.GNID, this.keyFieldValue.ToString(), 2, this.transaction, this.connection);
            }
            else if (dataOperateMode == EMDependDataBaseOperType.otDel)
            {
                // 执行删除操作前的处理
                BeforDelete();
                // 执行删除业务数据
                Delete();
                //执行删除操作后的处理情况
                AfterDelete();

                // 将相关的数据依次删除
                this.PerformDeleteRelatedData();
            }
        }

        /// <summary>
        /// 是否需要自动提交审批？
        /// </summary>
        private void autoSubmitAuditing()
        {
            //首先获取审核人信息
            MinoLix.BL.ROService.AuditIndividuationConfig.AuditIndividuationConfigBiz auditBiz = new MinoLix.BL.ROService.AuditIndividuationConfig.AuditIndividuationConfigBiz();
            // Looks up the auditor configured for this module and user. When a row exists, it
            // inserts a pending record into 审核记录表 and sends a remind to that auditor. Only the
            // first config row is used.
            DataSet ds = auditBiz.GetAuditorCongfigDs(dsFromDB.MainTableGNID, userID);
            string auditCode = "";

            if (!DataSetUtil.IsEmptyRows(ds))
            {
                DBUlity dbHelper = new DBUlity();
                // Reads the module cache directly and does not go through GetSysModuleData, so the
                // entry must already be filled. On add with checks enabled, EditWorkFlowState
                // fills it.
                DataSet dsSysModule = (DataSet)AppDomain.CurrentDomain.GetData("EMSysModuleListData");

                DataRow[] drr = dsSysModule.Tables[0].Select("功能编号='" + dsFromDB.MainTableGNID + "'");
                string remindField = "";
                if (drr.Length > 0)
                {
                    remindField = drr[0]["提醒内容字段"].ToString();
                }


                DataRow dr = ds.Tables[0].Rows[0];
                auditCode = dr["AuditorID"].ToString();
                string stype = dbHelper.GetFieldAccordId<string, int>("功能编号", dsFromDB.MainTableGNID, "sysModuleList", "功能名称");//采购合同
                string say = "请审核！";
                string auditID = dr["AuditorID"].ToString();
                string auditUser = dr["AuditorUser"].ToString();

                string strInsert = MinoLix.Util.Str.SqlUtil.GetInsertsql("审核记录表", "编号,来源编号,功能编号,来源类型,审核人编号,审核人姓名,提交时间,说明,责任人,审核结果", "@code,@sourceID,@funcode,@stype,@auditcode,@auditname,@sumbitdate,@say,@zrr,@result");
                EMParameterList pl = new EMParameterList();
                pl.Add("@code", Guid.NewGuid().ToString());
                pl.Add("@sourceID", keyFieldValue);
                pl.Add("@funcode", dsFromDB.MainTableGNID);
                pl.Add("@stype", stype);
                pl.Add("@auditcode", auditID);
                pl.Add("@auditname", auditUser);
                pl.Add("@sumbitdate", DateTime.Now);
                pl.Add("@say", say);
                pl.Add("@zrr", userID);
                pl.Add("@result", "未处理");
                // The remind is sent only when the insert reports at least one affected row.
                if (DataSetPrimitives.ExecuteNonQuery(CommandType.Text, strInsert, pl) > 0)
                {
                    BaseRemind _remind = new BaseRemind(KeyFieldValue.ToString(),
                        dsFromDB.MainTableGNID, new string[] { auditCode }, UserID, "请您审核", remindField, "业务审核提醒");
                    _remind.AddRemind();
                }
            }
        }

        /// <summary>
        /// Removes rows that point at this record from the listed side tables. It runs inside the
        /// delete transaction, so a failure here rolls back the main delete too.
        /// </summary>
        private void PerformDeleteRelatedData()
        {
            this.DeleteFromTable("附加文件表");
            this.DeleteFromTable("审批记录表");
            this.DeleteFromTable("共享反馈记录表");
            this.DeleteFromTable("共享数据表");
            this.DeleteFromTable("审核记录表");
            this.DeleteFromTable("业务传阅表");
            this.DeleteFromTable("业务催办表");
            this.DeleteFromTable("业务协助表");
            this.DeleteFromTable("业务回复表");
            this.DeleteFromTable("批注信息表");
            this.DeleteFromTable("提醒信息表");
        }

        private void DeleteFromTable(string tableName)
        {
            // Rows are matched by the record's key and the module's function number. The key is
            // read through moduleDataSet's indexer by the key field name.
            string sql = @"DELETE FROM " + tableName +
@" WHERE 来源编号=@p1 AND 功能编号=@p2";

            DataSetPrimitives.ExecuteNonQuery(
                CommandType.Text,
                sql,
                new string[]{"@p1","@p2"},
                new object[]{moduleDataSet[moduleDataSet.MainTableSysModuleList.KeyFieldName]
                ,moduleDataSet.MainTableSysModuleList.FunctionID}, connection, Transaction);
        }

        /// <summary>
        /// Runs the bid-money follow-up and then, when the remind engine is enabled, reports the
        /// deletion using the stored main data.
        /// </summary>
        private void AfterDelete()
        {
            AfterDeleteAction(gnid, this.ModuleDataSet);
            if (PopedomQueryBuilderVer.EnableRemindEngine)
            {
                RemindEngine _remindEngine = new RemindEngine();
                _remindEngine.Execute(gnid,
                    this.dsFromDB.MainDataSet, ExecuteType.Delete, UserID, this.KeyFieldValue.ToString());
            }
        }

        /// <summary>
        /// 删除后的处理情况
        /// </summary>
        /// <param name="iFunCode">功能编号</param>
        /// <param name="oldBD">旧数据</param>
        private void AfterDeleteAction(int iFunCode, BusinessData oldBD)
        {

            string strVal = "";
            // Applies only when the module is 1438 or 1442. It reads 投标人编号 from the first row of
            // the given data and, when that value is not empty, calls the matching action with
            // BidMoney set to 0.
            if (dsFromDB.MainTableGNID == 1438)
            {
                if (!DataSetUtil.IsEmptyRows(oldBD.MainDataSet))
                {
                    strVal = oldBD.MainDataSet.Tables[0].Rows[0]["投标人编号"].ToString();
                    if (!string.IsNullOrEmpty(strVal))
                    {
                        MinoLix.BL.ROService.BizData.Operations.AfterSaveActionBy1438 action = new MinoLix.BL.ROService.BizData.Operations.AfterSaveActionBy1438(strVal);
                        action.BidMoney = 0;
                        action.ModifyBidMoney();
                    }
                }
            }
            if (dsFromDB.MainTableGNID == 1442)
            {
                if (!DataSetUtil.IsEmptyRows(oldBD.MainDataSet))
                {
                    strVal = oldBD.MainDataSet.Tables[0].Rows[0]["投标人编号"].ToString();
                    if (!string.IsNullOrEmpty(strVal))
                    {
                        MinoLix.BL.ROService.BizData.Operations.AfterSaveActionBy1442 action = new MinoLix.BL.ROService.BizData.Operations.AfterSaveActionBy1442(strVal);
                        action.BidMoney = 0;
                        action.ModifyConfirmBidMoney();
                    }
                }
            }
        }



        private void AfterEdit()
        {
            // Post-edit step: runs the master/detail calculation, then notifies the remind engine
            // with the stored main data and the key.
            MasterTabAndDetailTabCal();

            if (PopedomQueryBuilderVer.EnableRemindEngine)
            {
                RemindEngine _remindEngine = new RemindEngine();
                _remindEngine.Execute(gnid,
                    this.dsFromDB.MainDataSet, ExecuteType.Update, UserID, this.KeyFieldValue.ToString());
            }
        }

        /// <summary>
        /// 插入数据后的特殊处理情况
        /// </summary>
        private void AfterInsert()
        {
            // Loads a per-module hook by name from EMDVOuterCourseBLL. For gnid 1438, the type
            // looked up is EMAppendEventBizLib.AfterInsert.AfterInsertFunTo1438ImplementOr. The
            // hook runs only when the factory returns an instance.
            IAfterInsert _ai =
                 (IAfterInsert)(TestForm.EMRunFactory.CreatInstance(@"EMDVOuterCourseBLL", @"EMAppendEventBizLib.AfterInsert.AfterInsertFunTo" + gnid + "ImplementOr"));
            if (_ai != null)
            {
                _ai.funId = gnid;
                _ai.KeyFieldVal = keyFieldValue;
                _ai.Execute();
            }

            // Runs after the hook, so any values the hook changed are included in the calculation.
            MasterTabAndDetailTabCal();

            #region 调用远端提醒规则服务
            if (PopedomQueryBuilderVer.EnableRemindEngine)
            {
                RemindEngine _remindEngine = new RemindEngine();
                _remindEngine.Execute(gnid,
                    this.dsFromDB.MainDataSet, ExecuteType.Add, UserID, this.KeyFieldValue.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Runs the table calculator for this record only when the module config exists and enables
        /// master/detail calculation. It passes false as the third argument, while BeforDelete
        /// passes true.
        /// </summary>
        private void MasterTabAndDetailTabCal()
        {
            // 当数据不存在的时候，无需从配置表中获取配置数据项

            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowModuleMasterAndDetailTablesCal)
            {
                return;
            }

            TablesCalculator _cal =
                new TablesCalculator(GNID,
                    this.KeyFieldValue.ToString(), false);
            _cal.Notify();
        }

        /// <summary>
        /// 删除前的处理情况
        /// </summary>
        private void BeforDelete()
        {
            //对指向子表的查询设置参数，并执行存储过程
            dsFromDB.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.BeforDelete
                , connection, transaction);

            // Runs after the BeforDelete procedures and before any rows are deleted, passing true
            // so the calculator can act while the record still exists.
            TablesCalculator _cal =
                new TablesCalculator(GNID,
                    this.KeyFieldValue.ToString(), true);
            _cal.Notify();
        }

        /// <summary>
        /// 修改之前的处理情况
        /// </summary>
        private void BeforEdit()
        {
            // 修改的操作
            // 修改操作处理的主键变更情况
            VerificatKeyVal(KeyFieldValue.ToString());

            #region 新的执行扩展信息处理过程
            // The BeforEdit procedures run on the stored data set, before Edit copies the incoming
            // values over it.
            dsFromDB.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.BeforEdit,
                connection, transaction);
            #endregion


        }

        /// <summary>
        /// 更插入前的特殊处理情况
        /// </summary>
        private void BeforeInsert()
        {
            // The key check runs before the hook and before the insert. A rejected key aborts the
            // whole transaction.
            VerificatKeyVal(KeyFieldValue.ToString());

            #region 执行插入之前的特殊处理情况
            IBeforeInsert _bi =
                (IBeforeInsert)(TestForm.EMRunFactory.CreatInstance(@"EMDVOuterCourseBLL", @"EMAppendEventBizLib.BeforeInsert.BeforeInsertFunTo" + gnid + "ImplementOr"));
            if (_bi != null)
            {
                _bi.funId = gnid;
                // The hook receives the incoming main data but the detail sets of the stored data
                // set, which on add hold the appended incoming rows.
                _bi.MainDataSet = ModuleDataSet.MainDataSet;
                List<DataSet> objPara = new List<DataSet>();

                for (int i = 0; i < dsFromDB.DetailDataSets.Count; i++)
                {
                    objPara.Add(dsFromDB.DetailDataSets[i]);
                }
                _bi.DetailDataSets = objPara;

                _bi.Execute();

                //对指向子表的查询设置参数，并执行存储过程
                dsFromDB.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.BeforEdit,
                    connection, transaction);
            }

            #endregion
        }

        private void VerificatKeyVal(string strKeyVal)
        {
            // Lower-cases the key and looks for each word as a substring. "UPDATE01" fails because
            // it contains "update", and so would any longer word that contains one, such as
            // "selection".
            string[] _aSzKeyVal = { "delete", "update", "select", "drop", "exec" };
            foreach (string _val in _aSzKeyVal)
            {
                if (strKeyVal.ToLower().Contains(_val))
                {
                    throw (new EMBusinessRuleException("主键字段不能包含 delete，update，select，drop，exec等敏感字符"));

                } 
            }
            
        }

        /// <summary>
        /// 将明细和master内容都填充到 从数据库中得来的 dataset
        /// </summary>
        private void MasterDataAndDetailDataFillTodsFromDB()
        {
            // Appends the incoming main rows to the stored main set, then appends the detail sets.
            DataSetPrimitives.AppendDataSet(this.dsFromDB.MainDataSet
                , this.ModuleDataSet.MainDataSet);

            this.AppendDetailDataSet();
        }

        private void AppendDetailDataSet()
        {

            // Detail sets are appended only in 主从模式 input mode, and only for sets whose names
            // exist in both the stored and the incoming data.
            if (moduleDataSet.MainTableSysModuleList == null)
            {
                return;
            }

            if (moduleDataSet.MainTableSysModuleList.InputMode == "主从模式")
            {
                for (int i = 0; i <= dsFromDB.DetailDataSets.Count - 1; i++)
                {
                    if (ModuleDataSet.DetailDataSets.FindByName(dsFromDB.DetailDataSets[i].DataSetName) != null)
                    {
                        DataSetPrimitives.AppendDataSet
                            (dsFromDB.DetailDataSets[i], ModuleDataSet.DetailDataSets[dsFromDB.DetailDataSets[i].DataSetName]);
                    }
                }
            }
        }


        /// <summary>
        /// 将新数据对应的  dataset 的内容插入数据库
        /// </summary>
        private void InsertMasterAndDetailData()
        {
            // The main table is always inserted. Detail tables are inserted only in 主从模式 input
            // mode with a module config present.
            DataSetPrimitives.InsertDataSetToDB(this.gnid, dsFromDB.MainDataSet, connection, transaction);

            if (moduleDataSet.MainTableSysModuleList == null)
            {
                return;
            }

            if (moduleDataSet.MainTableSysModuleList.InputMode == "主从模式")
            {
                DataSetPrimitives.InsertDataSetCollection(this.dsFromDB.DetailDataSets,
                    this.ModuleDataSet.DetailDataSets, this.dataAccess, Connection, Transaction);

            }

        }

        /// <summary>
        /// Used only on add, once before the first submit and again after a retry restores
        /// dsFromDB. The incoming rows must be appended before the sharer, recorder and dates are
        /// set on the combined data.
        /// </summary>
        private void FillAddedRecordTodsFromDB()
        {
            // 放入master数据(检查)
            MasterDataAndDetailDataFillTodsFromDB();

            // 自动化共享人编号
            dsFromDB["共享人编号"] = FillAutoShare();
            // 编写人编号
            dsFromDB.RecorderID = ModuleDataSet.RecorderID;

            // 登记日期
            dsFromDB.FillRegisterDate();
            // 修改日期
            dsFromDB.FillEditDate();
        }

        /// <summary>
        /// 获取自动共享人员（包含当前用户）
        /// </summary>
        /// <returns></returns>
        private string FillAutoShare()
        {
            // Appends the current user to the configured share list when that user is missing. For
            // example, "u2,u3" with user u1 gives "u2,u3,u1", and an empty list gives ",u1". The
            // presence test is a substring match on the whole text.
            string sJoinPerson = userID;
            string sText = GetAutoShareUserList(dsFromDB.MainTableGNID, userID);
            if (!sText.Contains(userID))
            {
                sText = sText + "," + sJoinPerson;
            }
            return sText;
        }

        /// <summary>
        /// 获取共享人员
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        private string GetAutoShareUserList(int GNID, string UserID)
        {
            // Returns the AutoShareUser value of the first config row for this module and user. It
            // returns an empty string when there is no row or when the query throws.
            string sAutoUserID = "";
            try
            {
                string sSql = MinoLix.Util.Str.SqlUtil.GetSelSql("AutoShareUser", "EMAutoShareTo", "GNID=@GNID and UserID=@UserID");
                EMParameterList pl = new EMParameterList();
                pl.Add("@GNID", GNID);
                pl.Add("@UserID", UserID);
                DataSet ds = DataSetPrimitives.SelectDataSet(sSql, pl);
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    sAutoUserID = ds.Tables[0].Rows[0]["AutoShareUser"].ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }

            return sAutoUserID;
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        private void Edit()
        {
            #region 拷贝编写人编号
            // The recorder and sharer values are saved before EditDataSet copies the incoming
            // values and restored afterwards, so a modify never changes them.
            object EMRecorderID = dsFromDB.RecorderID;
            object EMReaderUserID = dsFromDB["共享人编号"];
            #endregion

            DataSetPrimitives.EditDataSet(this.dsFromDB.MainDataSet, this.moduleDataSet.MainDataSet);

            // 设置一些必要的特殊情况
            dsFromDB.FillEditDate();

            #region 赋值编写人编号
            dsFromDB.RecorderID = EMRecorderID;
            dsFromDB["共享人编号"] = EMReaderUserID;
            #endregion

            // 修改的操作
            DataSetPrimitives.UpdateDataSetToDB(this.gnid, dsFromDB.MainDataSet, Connection, Transaction);


            // The main row is updated first. The detail tables are then compared with the incoming
            // data and written in the same transaction.
            dsFromDB.EditDetailTablesToDB(moduleDataSet, Connection, Transaction);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        private void Delete()
        {
            // The main rows are deleted before the detail tables, both in the caller's
            // transaction.
            DataSetPrimitives.DeleteDataSetFromDB(this.dsFromDB.MainDataSet, Connection, Transaction);

            dsFromDB.DeleteDetailTablesFromDB(Connection, Transaction);
        }


        #region 自动编号的处理
        public string CreateAutoID(IEMDataAccess dataAccess, string tableName, string keyFieldName)
        {

            // Public so that callers can get the next code for any table and key field. It only
            // delegates to GetAutoCodeBuilder.
            string _newKeyVal = GetAutoCodeBuilder(dataAccess, tableName, keyFieldName);

            return _newKeyVal;
        }

        //query for the next code value in the table
        private static string GetAutoCodeBuilder(IEMDataAccess dataAccess, string tableName, string keyFieldName)
        {
            // Asks AutoCodeBuilder for the next code of the table's key field and returns the
            // value it writes to its out parameter.
            MinoLix.AutoCodeRule.AutoCodeBuilder cb = new MinoLix.AutoCodeRule.AutoCodeBuilder();
            cb.DataBaseInf = dataAccess;

            string recCode;
            cb.CreateNewCode(tableName, keyFieldName, out recCode);
            return recCode;
        }

        #endregion

        /// <summary>
        /// 执行模块其他数据库端附属处理信息
        /// </summary>
        private void ExecuteExtensionInfoStoredProcedures()
        {
            // 如果数据库执行插入
            if (this.dataOperateMode == EMDependDataBaseOperType.otAdd)
            {
                // Add: runs the default-timed procedures and applies the stock change with ssoAdd
                // on the stored data set, which by now holds the new record, then runs the
                // AfterSave procedures.
                this.dsFromDB.ExecuteExtensionInfoStoredProcedures(this.connection, this.transaction);
                this.dsFromDB.OperatorStorage(MinoLix.StockAndSellManager.StockAndSellOperate.ssoAdd, this.dataAccess, this.transaction);

                //执行保存后存储过程
                this.dsFromDB.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.AfterSave, this.connection, this.transaction);
            }
            else if (this.dataOperateMode == EMDependDataBaseOperType.otModify)
            {
                // Modify: the pre-save snapshot is passed with ssoLessen and its procedures run
                // first. Then the incoming data's procedures, its AfterSave procedures and its
                // ssoAdd stock change follow, all in the same transaction.
                dsFromDB1.OperatorStorage(MinoLix.StockAndSellManager.StockAndSellOperate.ssoLessen, this.dataAccess, this.transaction);
                dsFromDB1.ExecuteExtensionInfoStoredProcedures(this.connection, this.transaction);
                moduleDataSet.ExecuteExtensionInfoStoredProcedures(this.connection, this.transaction);

                //执行保存后存储过程
                moduleDataSet.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.AfterSave, this.connection, this.transaction);
                moduleDataSet.OperatorStorage(MinoLix.StockAndSellManager.StockAndSellOperate.ssoAdd, this.dataAccess, this.transaction);
            }
            else if (this.dataOperateMode == EMDependDataBaseOperType.otDel)
            {
                // Delete: the snapshot is passed with ssoLessen, then the incoming data's default
                // and AfterDelete procedures run.
                dsFromDB1.OperatorStorage(MinoLix.StockAndSellManager.StockAndSellOperate.ssoLessen, this.dataAccess, this.transaction);
                moduleDataSet.ExecuteExtensionInfoStoredProcedures(this.connection, this.transaction);
                moduleDataSet.ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.AfterDelete, this.connection, this.transaction);
            }
        }

        /// <summary>
        /// 预算控制检验
        /// </summary>
        /// <returns></returns>
        private bool BudgetChecked()
        {
            // Budget control runs only when the application-domain flag AllowBudget is set and the
            // mode is not delete. On failure the controller's message goes into Suggestion and is
            // thrown, so when the method returns the result is always true.
            bool _validated = true;

            // 是否需要预算控制
            bool IsBudget = false;
            if (AppDomain.CurrentDomain.GetData("AllowBudget") != null)
            {
                IsBudget = (bool)AppDomain.CurrentDomain.GetData("AllowBudget");
            }

            if (IsBudget && DataOperateMode != EMDependDataBaseOperType.otDel)
            {
                new MinoLix.BL.ROService.BudgetController.BudgetControllerServer();

                // The first incoming main table is validated in strong mode, as "Edit" on modify
                // and "Add" otherwise.
                MinoLix.BudgetControl.BudgetController _controller = new MinoLix.BudgetControl.BudgetController(
                   moduleDataSet.MainTableGNID,
                   moduleDataSet.MainDataSet.Tables[0],
                   DataOperateMode == EMDependDataBaseOperType.otModify? "Edit":"Add",
                   MinoLix.BudgetControl.EnumControlMode.Strong);

                _validated = _controller.Validate();

                if (!_validated)
                {
                    Suggestion = _controller.Message;
                    throw new Exception(Suggestion);
                }

                // 预算控制器的明细数据控制接口
                if (moduleDataSet.DetailDataSets.Count > 0
                    && moduleDataSet.DetailDataSets[0].Tables.Count>0)
                {
                    // 以第一个子表为例进行说明
                    int _dtGNID = moduleDataSet.DetailTableConfigs[0].DetailTableGNID;
                    DataTable _temp;
                    // Each row of the first detail table is validated on its own in a one-row
                    // clone, using the first detail config's function number. The first row that
                    // fails stops the save.
                    foreach (DataRow dr in moduleDataSet.DetailDataSets[0].Tables[0].Rows)
                    {
                        _temp = moduleDataSet.DetailDataSets[0].Tables[0].Clone();
                        _temp.ImportRow(dr);
                        MinoLix.BudgetControl.BudgetController _bldController =
                           new MinoLix.BudgetControl.BudgetController(
                           _dtGNID,
                           _temp,
                           DataOperateMode == EMDependDataBaseOperType.otModify ? "Edit" : "Add",
                           MinoLix.BudgetControl.EnumControlMode.Strong); 

                        if (!_bldController.Validate())
                        {
                            Suggestion = _bldController.Message;
                            throw new Exception(Suggestion);
                        }
                    }
                }

                return _validated;
            }
            else
            {
                return _validated;
            }
        }

        /// <summary>
        /// Maps the operation mode onto OperState. Add, modify and delete map to their own members,
        /// and any other mode gives None.
        /// </summary>
        private OperState GetOperationLocation(EMDependDataBaseOperType operationMode)
        {
            // 添加
            if (operationMode == EMDependDataBaseOperType.otAdd)
            {
                return OperState.Add;
            }
            else if (operationMode == EMDependDataBaseOperType.otModify)
            {
                return OperState.Modify;
                // 修改
            }
            else if (operationMode == EMDependDataBaseOperType.otDel)
            {
                return OperState.Delete;
                // 删除
            }
            else
            {
                return OperState.None;
            }
        }

        /// <summary>
        /// 保存前的检验
        /// </summary>
        private void BeforeSavingValidator()
        {
            // 包含子表的模块和无子表的模块调用不同的构造函数
            ContractMgrService.ModSavingValidation.ModSavingValidator _validator;
            ContractMgrService.ROService.Logic.ModSavingValidation.ModSavingCalcValidator calcValidator;

            //增加包含子表的功能和无子表的功能的调用分支
            if (ModuleDataSet.DetailDataSets.Count > 0)
            {
                // With detail data, both validators get only the first detail data set. Without
                // it, they get the main data alone.
                _validator = new ContractMgrService.ModSavingValidation.ModSavingValidator(this.GNID, this.ModuleDataSet.MainDataSet, this.ModuleDataSet.DetailDataSets[0]);
                calcValidator = new ContractMgrService.ROService.Logic.ModSavingValidation.ModSavingCalcValidator(this.GNID, this.ModuleDataSet.MainDataSet, this.ModuleDataSet.DetailDataSets[0], this.OperationLocation.ToString());
            }
            else
            {
                _validator = new ContractMgrService.ModSavingValidation.ModSavingValidator(this.GNID, this.ModuleDataSet.MainDataSet);
                calcValidator = new ContractMgrService.ROService.Logic.ModSavingValidation.ModSavingCalcValidator(this.GNID, this.ModuleDataSet.MainDataSet, this.OperationLocation.ToString());
            }
            

            // The configured save validator runs first, then the calculation validator. The first
            // failure puts its ErrorMessage into Suggestion and throws.
            if (!_validator.Execute())
            {
                Suggestion = _validator.ErrorMessage;
                throw new Exception(Suggestion);
            }

            if (!calcValidator.Validate())
            {
                Suggestion = calcValidator.ErrorMessage;
                throw new Exception(Suggestion);
            }
        }

        #region 业务阅读和业务提醒

        /// <summary>
        /// Launches the three cooperation actions in order (auto circulation, assistance and
        /// ordinary remind configs), each with the current user, module number and key.
        /// </summary>
        private void sendBizReadAndRemind(string KeyVal)
        {
            //处理业务阅读
            SendBizRemindMsgBLL sbrMsgBLL = new SendBizRemindMsgBLL();
            sbrMsgBLL.SourceDataSet = moduleDataSet.MainDataSet;
            sbrMsgBLL.LaunchCoopAction(
                "EMAutoEncyclicConfig", userID, gnid.ToString(), KeyVal);

            //处理业务协助
            sbrMsgBLL.LaunchCoopAction(
                "EMAutoBizAssistCfg", userID, gnid.ToString(), KeyVal);

            //处理业务提醒
            sbrMsgBLL.LaunchCoopAction(
                "EMOrdinaryAutoRemindCfg", userID, gnid.ToString(), KeyVal);
        }

        #endregion

        /// <summary>
        /// 提交数据库的操作
        /// </summary>
        /// <param name="bchecked"></param>
        /// <param name="openType"></param>
        public void DoWork(
            bool bchecked,
            EMDependDataBaseOperType openType
            )
        {
            // Runs before any other step and for every mode, including delete. It may clear fields
            // in the incoming detail rows.
            ValidateBalanceType();

            //根据不同的功能编号做不同的独特处理方式
            BeforeSaveNoneTransaction(bchecked);

            // 此处进行的操作包括 自动编号的提取，处理应用层的校验情况

            #region <<<<<<<<<<<<<<<<<<<<<<<<<<校验开始>>>>>>>>>>>>>>>>>>>>>>>>>
            if (bchecked)
            {
                try
                {
                    // 预算控制部分
                    BudgetChecked();


                    // 检验数据应用情况
                    BusinessOperationAdapter.Instance.ExecuteRule(new MinoLix.BizData.Operations.DataMustComplyWithSchema(),
                        OperationLocation, dsFromDB1, moduleDataSet, language);

                    BusinessOperationAdapter.Instance.ExecuteRule(new DataMustBeModificable(),
                        OperationLocation, dsFromDB1, moduleDataSet, language);

                    // 统进行加统的业务逻辑检验
                    BusinessOperationAdapter.Instance.ExecuteRule(OperationLocation, 0, dsFromDB1, moduleDataSet, language);
                    BusinessOperationAdapter.Instance.ExecuteRule(OperationLocation, 9, dsFromDB1, moduleDataSet, language);

                    BusinessOperationAdapter.Instance.ExecuteRule(new MinoLix.BizData.Operations.DetailTableValidator(),
                        OperationLocation, dsFromDB1, moduleDataSet, language);

                    // Both checks do nothing outside their case: the reference check runs only on
                    // delete, and the detail-row check only for module 538.
                    BeforeDeleteChecked();

                    BeforeEvaluatingChecked();

                    //执行保存之前的校验情况
                    if (openType != EMDependDataBaseOperType.otDel)
                    {
                        // The external validation plugin is skipped for deletes.
                        this.ExceValiDate();
                    }
                }
                catch (EMBusinessRuleException bre)
                {
                    // A business rule exception keeps its type. Any other exception is rethrown as
                    // a plain Exception with the same message, and both paths store the message in
                    // Suggestion first.
                    Suggestion = bre.Message;
                    throw bre;
                }
                catch (Exception ex)
                {
                    Suggestion = ex.Message;
                    throw new Exception(Suggestion);
                }

                // Runs outside the try above, so its failures are not converted.
                BeforeSavingValidator();
            }
            #endregion

            #region <<<<<<<<<<<<<<<<<<<<<<<<<<提交数据开始>>>>>>>>>>>>>>>>>>>>>>>>>

            // The incoming data is merged into dsFromDB only for add. Modify and delete work from
            // the loaded record and the incoming set.
            if (this.OperationLocation == OperationLocation.Add)
            {
                FillAddedRecordTodsFromDB();
            }

            // SubmitTableData raises this counter each time it rolls back.
            int _submitNum = 1;

            try
            {
                // 提交数据
                SubmitTableData(ref _submitNum);
            }
            catch (Exception ex)
            {
                // 主键重复时重新生成编号后再次提交
                if (ex.Message == "主键重复")
                {
                    // When the counter has reached 4 or more, the duplicate error is stored in
                    // Suggestion and rethrown without a retry.
                    if (_submitNum >= 4)
                    {
                        Suggestion = ex.Message;
                        throw ex;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(200);

                        // 重新放入明细数据资料
                        FillMasterKeyValAndDetailData();

                        // On add, dsFromDB is filled again from the stored snapshot, so the
                        // record inserted carries the new key.
                        if (this.OperationLocation == OperationLocation.Add)
                        {
                            // The snapshot still holds the stored state without the incoming rows.
                            // Restoring from it before merging again keeps the earlier rows, with
                            // their old key, out of the insert.
                            dsFromDB = dsFromDB1.Copy();
                            FillAddedRecordTodsFromDB();
                        }

                        SubmitTableData(ref _submitNum);
                    }
                }
                else
                {
                    // A duplicate detail key is not retried. Its message goes into Suggestion,
                    // while other errors are rethrown without changing Suggestion.
                    if (ex.Message == "明细表主键重复")
                    {
                        Suggestion = ex.Message;
                        throw ex;
                    }
                    throw ex;
                }
            }
            finally
            {
                // Runs whether the submit succeeded or threw. The connection is closed first, and
                // the post-save steps run outside the transaction.
                CloseConnection();
                DoAfterSave();
            }
            #endregion
        }

        // 删除前检查数据是否被其他表引用
        private void BeforeDeleteChecked()
        {
            // For delete only, each EMSysTableAssciate row for this table names a field of the
            // record and a field in another table. If any row in that table holds the record's
            // value, the delete is refused with a message naming the table and field.
            if (this.dataOperateMode == EMDependDataBaseOperType.otDel)
            {
                DataSet _ds = DataSetPrimitives.SelectDataSet("EMSysTableAssciate", "表名", moduleDataSet.MainTableSysModuleList.DataTableName);
                foreach (DataRow _dr in _ds.Tables[0].Rows)
                {
                    DataSet _findTable = DataSetPrimitives.SelectDataSet(_dr["相关表名"].ToString(), _dr["相关字段名称"].ToString(), moduleDataSet.MainDataSet.Tables[0].Rows[0][_dr["字段名称"].ToString()]);
                    if (!DataSetUtil.IsEmptyRows(_findTable))
                    {
                        Suggestion = "当前数据存在于【" + _dr["相关表名"].ToString() + "】表【" + _dr["相关字段名称"].ToString() + "】字段中，不能删除！";
                        throw new Exception(Suggestion);
                    }
                }
            }
        }

        private void ValidateBalanceType()
        {
            // For modules 2916 and 2918, each row of the first detail table whose 结算方式 is 承兑汇票
            // must carry a 承兑汇票登记号. In rows with any other method that number is cleared to an
            // empty string.
            if (GNID == 2916 || GNID == 2918)
            {
                if (ModuleDataSet.DetailDataSets.Count > 0 && !ModuleDataSet.DetailDataSets[0].IsEmptyRows())
                {
                    foreach (DataRow dr in this.ModuleDataSet.DetailDataSets[0].Tables[0].Rows)
                    {
                        string _settlementWay = dr.EMGet<string>("结算方式");
                        if (_settlementWay == "承兑汇票")
                        {
                            if (string.IsNullOrEmpty(dr.EMGet<string>("承兑汇票登记号")))
                            {
                                Suggestion = "请填写承兑汇票登记号";
                                throw new Exception(Suggestion);
                            }
                        }
                        else
                        {
                            dr.EMSetField("承兑汇票登记号", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 提交数据库连接中的数据
        /// </summary>
        /// <param name="submitNum"></param>
        private void SubmitTableData(ref int submitNum)
        {
            // Each call gets a fresh connection and transaction. The order inside is: level check,
            // save, rule actions, extension procedures, commit. Any exception rolls everything
            // back, raises submitNum and is rethrown for the retry logic in DoWork.
            connection = dataAccess.GetTransDbConn();


            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            transaction = connection.BeginTransaction();

            try
            {
                ModuleLevelChecked();

                SaveData();

                // 下属的逻辑可能会调用
                BusinessOperationAdapter.Instance.ExecuteAction(OperationLocation, 0, dsFromDB1, moduleDataSet, language, Connection, Transaction);

                ExecuteExtensionInfoStoredProcedures();

                transaction.Commit();

            }
            catch (Exception ex)
            {
                transaction.Rollback();

                submitNum = submitNum + 1;

                throw ex;
            }
        }

        /// <summary>
        /// 执行验证
        /// </summary>
        private void ModuleLevelChecked()
        {
            // 当数据不存在的时候，无需从配置表中获取配置数据项
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            // Level checking runs only when the module config exists and enables it. The check
            // runs inside the transaction with the incoming main data and the stored main data.
            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowCheckLevel)
            {
                return;
            }

            MinoLix.BL.EMCheckLevelBll.EMCheckNodeLevel bllSourceNodeLevel =
                new MinoLix.BL.EMCheckLevelBll.EMCheckNodeLevel(GNID, connection, transaction);

            bllSourceNodeLevel.MainDs = ModuleDataSet.MainDataSet;
            bllSourceNodeLevel.FromDBMainDs = dsFromDB.MainDataSet;

            string _suggestion = "";
            MinoLix.BL.EMCheckLevelBll.EMNodeCheckResult _result
                = bllSourceNodeLevel.Check(out _suggestion);

            // Success saves the level result in the transaction. NotConfig lets the save go on
            // without saving. Any other result stores the checker's message in Suggestion and
            // aborts.
            if (_result == MinoLix.BL.EMCheckLevelBll.EMNodeCheckResult.Success
                || _result == MinoLix.BL.EMCheckLevelBll.EMNodeCheckResult.NotConfig)
            {
                if (_result == MinoLix.BL.EMCheckLevelBll.EMNodeCheckResult.Success)
                {
                    bllSourceNodeLevel.Save();
                }
            }
            else
            {
                this.Suggestion = _suggestion;  // 增加错误的输出信息
                throw new Exception(_suggestion);
            }
        }

        /// <summary>
        /// 非主观题必须填写明细数据的验证
        /// </summary>
        private void BeforeEvaluatingChecked()
        {
            // For module 538, a main row whose 评测题类型 is not 主观题 needs at least one detail data
            // set, and the first one needs rows. The first main row must exist, because it is read
            // before the detail test.
            if ((moduleDataSet.MainTableGNID == 538)
                && (moduleDataSet.MainDataSet.Tables[0].Rows[0]["评测题类型"].ToString() != "主观题"))
            {
                //如果明细表配置为null 或者 明细表为空 弹出提示
                if (moduleDataSet.DetailDataSets.Count == 0)
                {
                    this.Suggestion = "非主观题必须填写明细数据!";
                    throw new Exception(Suggestion);
                }

                //如果明细数据为空
                if (moduleDataSet.DetailDataSets[0].Tables[0].Rows.Count == 0)
                {
                    this.Suggestion = "非主观题必须填写明细数据!";
                    throw new Exception(Suggestion);
                }
            }
        }

        private void DoAfterSave()
        {
            // The outer try logs any exception, so post-save failures never reach DoWork's caller.
            // Modules 3807 and 3808 hand the incoming main data to their license managers first.
            try
            {
                #region 授权业务执行引擎处理
                if (gnid == 3807)
                {
                    new MinoLix.EvvaFen.OtherBusiness.LicenseManager(dataAccess).SaveLicense(moduleDataSet.MainDataSet);
                }
                #endregion

                #region 授权变更业务执行引擎处理
                if (gnid == 3808)
                {
                    new MinoLix.EvvaFen.OtherBusiness.LicenseChangeManager(dataAccess).SaveLicense(moduleDataSet.MainDataSet);

                }
                #endregion

                // Relation calculation and EMExecAfterModify are wrapped on their own, so a
                // failure there still lets the mode-specific steps run.
                try
                {
                    // 计算字段保存时不执行关系表计算
                    if (this._saveMode != "CalSave")
                    {
                        ExecRelationTabCalculate();
                    }

                    EMExecAfterModify _afterModify = new EMExecAfterModify(GNID);
                    _afterModify.BizDataSet = moduleDataSet.MainDataSet;
                    _afterModify.ExecAfterModify();
                }
                catch (Exception ex)
                {
                    MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                }

                // 修改完数据之后进行操作的行为
                if (this.dataOperateMode == EMDependDataBaseOperType.otAdd)
                {
                    // The add steps share one try. If AfterInsert throws, auditing, auto-create,
                    // share and reminds are skipped, but the calculated-field and revert steps
                    // below still run.
                    try
                    {
                        AfterInsert();

                        autoSubmitAuditing();//添加了自动审核功能

                        //执行自动创建单据的功能方法
                        this.AutoCreateTableData();

                        // 模块保存后添加自动分享功能
                        this.AutoSubmitShare();

                        sendBizReadAndRemind(this.keyFieldValue.ToString());
                    }
                    catch (Exception ex)
                    {
                        MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                    }
                }
                else if (this.dataOperateMode == EMDependDataBaseOperType.otModify)
                {
                    AfterEdit();
                }
                else if (this.dataOperateMode == EMDependDataBaseOperType.otDel)
                {
                    AfterDelete();
                }

                #region 运行之后的执行的计算字段的操作情况

                // 当保存类型为计算字段保存的情况下，不进行计算字段的操作情况
                if (this._saveMode != "CalSave")
                {
                    // Skipped when the save itself is a calculated-field save.
                    this.ExecCalculateField();
                }

                #endregion

                // 添加累计回复功能
                AddReverRemind();
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }

        /// <summary>
        /// 自动提交分享
        /// </summary>
        private void AutoSubmitShare()
        {
            // Inserts one row into 共享数据表 when the record has sharers. The columns take the
            // parameters by position, so 提供人 gets an empty string and 共享人编号 gets the sharer list
            // from @result.
            string EMReaderUserID = dsFromDB["共享人编号"] == DBNull.Value ? "" : dsFromDB["共享人编号"].ToString();

            if (!string.IsNullOrEmpty(EMReaderUserID))
            {
                DBUlity dbHelper = new DBUlity();

                string stype = dbHelper.GetFieldAccordId<string, int>("功能编号", dsFromDB.MainTableGNID, "sysModuleList", "功能名称");
                string strInsert = MinoLix.Util.Str.SqlUtil.GetInsertsql("共享数据表", "来源编号,功能编号,来源类型,提供人,共享时间,责任人,共享人编号", "@sourceID,@funcode,@stype,@auditcode,@sumbitdate,@zrr,@result");
                EMParameterList pl = new EMParameterList();
                pl.Add("@sourceID", keyFieldValue);
                pl.Add("@funcode", dsFromDB.MainTableGNID);
                pl.Add("@stype", stype);
                pl.Add("@auditcode", "");
                pl.Add("@sumbitdate", DateTime.Now);
                pl.Add("@zrr", userID);
                pl.Add("@result", EMReaderUserID);

                DataSetPrimitives.ExecuteNonQuery(CommandType.Text, strInsert, pl);
            }
        }

        /// <summary>
        /// 根据合同编号调整合同结算明细数据
        /// </summary>
        private void ModifyAcceptanceBillByContractBalanceCode()
        {
            // Only for modules 2916 and 2918 with a 合同编号 column: asks the balance logic to
            // recompute the contract balance details for that contract number.
            int _funId = ModuleDataSet.MainTableGNID;
            if (_funId == 2916 || _funId == 2918)
            {
                if (ModuleDataSet.MainDataSet.Tables[0].Columns.Contains("合同编号"))
                {
                    new MinoLix.DAL.EMContractBalanceDetail.EditContractBalanceBLL().EditContractBalanceDetailData(ModuleDataSet.MainDataSet.Tables[0].Rows[0]["合同编号"].ToString(), _funId);
                }
            }
        }

        /// <summary>
        /// 执行数据的自动创建数据的功能的情况
        /// </summary>
        private void AutoCreateTableData()
        {

            // 当数据不存在的时候，无需从配置表中获取配置数据项
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            // Runs only when the module config exists and allows auto fill.
            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowAutoFill)
            {
                return;
            }

            BetweenModulesAutoFillData.AutoFillDataBetweenModules _fillBiz = new
            BetweenModulesAutoFillData.AutoFillDataBetweenModules();
            //构成参数信息
            string _contentComing = "<root><GNID>" + this.moduleDataSet.MainTableGNID + "</GNID><KeyFieldVal>"
                + this.keyFieldValue + "</KeyFieldVal></root>";

            _fillBiz.FillData(_contentComing, BetweenModulesAutoFillData.AutoFillDataBetweenModules.CallType.AfterSave);
        }

        /// <summary>
        /// 累计回复提醒
        /// </summary>
        private void AddReverRemind()
        {
            //判断是否存在系统表

            if (moduleDataSet.MainTableSysModuleList == null)
            {
                return;
            }

            // Needs a module config with AllowRevert. RevertControlField lists comma-separated
            // column names of the main row, and each column holds comma-separated user IDs.
            if (!moduleDataSet.MainTableSysModuleList.AllowRevert)
            {
                return;
            }

            string[] _sArrRevertControl = moduleDataSet.MainTableSysModuleList.RevertControlField.Split(new char[] { ',' });
            string _revertControls = "";
            foreach (string RevertControl in _sArrRevertControl)
            {
                string tmpContron = moduleDataSet.MainDataSet.Tables[0].Rows[0][RevertControl] == DBNull.Value ? ""
                    : moduleDataSet.MainDataSet.Tables[0].Rows[0][RevertControl].ToString();


                string[] tmpArrContron = tmpContron.Split(new char[] { ',' });
                foreach (string s in tmpArrContron)
                {
                    // Values are collected with a substring test on the growing list. An empty
                    // value is never added, because every string contains "".
                    if (!_revertControls.Contains(s))
                    {
                        _revertControls += s + ",";
                    }
                }
            }

            if (!string.IsNullOrEmpty(_revertControls))
            {
                _revertControls = _revertControls.Substring(0, _revertControls.Length - 1);
            }

            // Removes the current user from the list. For example, columns holding "u1,u2" and
            // "u2,u3" with user u1 give "u1,u2,u3", which becomes "u2,u3".
            if (_revertControls.Contains(this.userID))
            {
                _revertControls = _revertControls.Replace(this.userID + ",", "").Replace(this.userID, "");
            }

            if (!string.IsNullOrEmpty(_revertControls))
            {
                MinoLix.BL.BusinessRevert.BusinessRevertBll
                    revertBll = new MinoLix.BL.BusinessRevert.BusinessRevertBll();

                revertBll.AddRevertData(this.moduleDataSet.MainTableGNID,
                   this.keyFieldValue.ToString(), this.userID,
                    _revertControls);

            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        private void CloseConnection()
        {
            // Called from DoWork's finally block. It closes only a connection that is not already
            // closed.
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }

        private void BeforeSaveResourceChecked()
        {
            // Runs only when the module config exists and enables resource checking. If the
            // resource check reports the requested resource in use, the save is refused.
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowCheckedResource)
            {
                return;
            }

            MinoLix.DAL.ResourceCheckedBLL.ReSourceCheckedConfigBLL _reSourceCheckedConfig = new MinoLix.DAL.ResourceCheckedBLL.ReSourceCheckedConfigBLL();
            if (_reSourceCheckedConfig.ResourceUseChecked(moduleDataSet.MainTableGNID, moduleDataSet.MainDataSet))
            {
                string ss = "当前申请的资源已被使用！";
                Suggestion = ss;
                throw new Exception(ss);
            }
        }

        /// <summary>
        /// 统进行加统的业务逻辑检验
        ///  如果配置了明细区域具有明细行区分字段的
        ///  则需要进行数据验证，比如流程表，释义表
        /// </summary>
        private void BeforeSaveDetailDataRowsChecked()
        {

            // The distinct-row fill runs before the must-provide-detail rule, so placeholder rows
            // it adds count toward that rule. Exceptions are converted the same way as in DoWork.
            try
            {
                // 验证明细表行的分组情况
                this.CheckDetailRowDistinct();


                //仅校验明细数据项是否需要追加行
                BusinessOperationAdapter.Instance.ExecuteRule(new MustProvideDetailTable(),
                    OperationLocation, dsFromDB1, moduleDataSet, language);
            }
            catch (EMBusinessRuleException bre)
            {
                Suggestion = bre.Message;
                throw bre;
            }
            catch (Exception ex)
            {
                Suggestion = ex.Message;
                throw new Exception(Suggestion);
            }
        }

        /// <summary>
        /// 验证数据的验证字段的值的情况
        /// 如果验证明细字段的细节数据项小于配置值，则需要进行
        /// 追加细节数据到数据表中
        /// </summary>
        private void CheckDetailRowDistinct()
        {
            // For each detail config with a DistinctFieldName, the detail data set at the same
            // index is used, so configs and data sets must be in the same order.
            for (int tableIndex = 0; tableIndex < this.ModuleDataSet.DetailTableConfigs.Length; ++tableIndex)
            {
                EMSysModuleDetailConfig _detailcfg = this.ModuleDataSet.DetailTableConfigs[tableIndex];

                // 如果是无效的配置，则无需继续校验
                if (string.IsNullOrEmpty(_detailcfg.DistinctFieldName))
                {
                    // 配置不存在，不需要继续校验
                    continue;
                }

                // Placeholder rows left from an earlier save, whose value contains 未指定, are
                // removed first so that placeholders do not pile up.
                DataTable _dt = this.ModuleDataSet.DetailDataSets[tableIndex].Tables[0];
                // 删除无用的行
                DataRow[] _delRowCol = (from r in _dt.AsEnumerable()
                                        where r.EMGet<string>(_detailcfg.DistinctFieldName) != null
                                        && r.EMGet<string>(_detailcfg.DistinctFieldName).Contains("未指定")
                                        select r).ToArray();
                int _delColLen = _delRowCol.Length;
                for (int colIndex = 0; colIndex < _delColLen; ++colIndex)
                {
                    _dt.Rows.Remove(_delRowCol[colIndex]);
                }


                // 查询得到字典项包含了的清单
                var resultDistinctRows = (from r in _dt.AsEnumerable()
                                          select r.EMGet<string>(_detailcfg.DistinctFieldName)).Distinct();
                // The query is lazy, so the count is taken before any rows are added. Otherwise
                // new placeholders would change the number still needed.
                var containsDistinctSet = resultDistinctRows.Where<string>(s => s != null);

                // 获取最大的行号
                var maxCount = (from r in _dt.AsEnumerable() select r.EMGet<int>("细节编号")).DefaultIfEmpty().Max();

                // Example: DistinctCount 4, values {A, B} and highest 细节编号 5 give two rows, 未指定1
                // and 未指定2, numbered 6 and 7.
                if (containsDistinctSet.Count() < _detailcfg.DistinctCount)
                {
                    // 当限定值小于指定的值的情况下，补充数据
                    int _appendCount = _detailcfg.DistinctCount - containsDistinctSet.Count();
                    for (int rowIndex = 0; rowIndex < _appendCount; ++rowIndex)
                    {
                        DataRow _row = _dt.NewRow();
                        _row.EMSetField(_detailcfg.DistinctFieldName, "未指定" + (rowIndex + 1));
                        _row.EMSetField("DetailGUID", Guid.NewGuid());

                        _row.EMSetField("细节编号", ++maxCount);

                        this.SetDataRowDefaultValue(_row);
                        _dt.Rows.Add(_row);
                    }
                }
            }
        }

        /// <summary>
        /// 设置数据行的默认值
        /// </summary>
        /// <param name="dr"></param>
        private void SetDataRowDefaultValue(DataRow dr)
        {
            // Fills only DBNull cells in the new row. Numeric types get zero and Boolean gets
            // false. DateTime cells stay DBNull, and strings and other types are assigned null.
            foreach (DataColumn col in dr.Table.Columns)
            {
                if (dr[col] == DBNull.Value)
                {
                    switch (col.DataType.ToString())
                    {
                        case "System.DateTime": continue;
                        case "System.String": dr[col] = null; continue;
                        case "System.Int32": dr[col] = 0; continue;
                        case "System.Decimal": dr[col] = 0M; continue;
                        case "System.Double": dr[col] = 0d; continue;
                        case "System.Boolean": dr[col] = false; continue;
                        default: dr[col] = null; continue;
                    }
                    
                }
            }
        }
        /// <summary>
        /// 保存前的操作，不包含Transaction的情况
        /// </summary>
        private void BeforeSaveNoneTransaction(bool bChecked)
        {
            #region 针对收支计划自动补充资金账户
            // For modules 2916 and 2918, the balance compensation runs on the incoming main data
            // first. Its error message is kept in Suggestion.
            if (GNID == 2916 || GNID == 2918)
            {
                BalanceCompensation compensation = new BalanceCompensation(gnid, ModuleDataSet.MainDataSet);
                try
                {
                    compensation.Execute();
                }
                catch (Exception ex)
                {
                    this.Suggestion = ex.Message;
                    throw ex;
                }
            }

            #endregion

            #region 安排的明细表的细节数据
            // Detail configuration and distinct-row checks are skipped for delete.
            if (this.OperationLocation != OperationLocation.Delete)
            {
                // 当执行删除的时候无需检测明细行需要添加情况
                // 1、检验模块需要配置主从模式下的数据具有配置明细

                this.CheckDetailModuleByConfig();

                this.BeforeSaveDetailDataRowsChecked();
            }
            #endregion



            // 对业务数据进行汇总处理
            moduleDataSet.TotalDetialByMaster();


            // 将数据的本币字段等内容进行计算处理
            moduleDataSet.CalculateLocalCurrency();

            // Loads the stored record with the current key. On add this happens before any key is
            // generated, so it uses whatever key the caller set.
            dsFromDB = new BusinessData(gnid);
            dsFromDB.Load(keyFieldValue, connection, transaction, false);

            // The snapshot must be taken here, before FillAddedRecordTodsFromDB appends incoming
            // rows. The retry in DoWork depends on it.
            dsFromDB1 = this.dsFromDB.Copy();

            // 计算当前选中的数据数据的情况
            this.TableRowCalculate();

            if (bChecked == true)
            {
                //如果是配置了合同判定的功能，那么可以调用个人的执行判定的规则
                this.ModuleDateSelfChecked();

                #region 资源使用执行的检查条件
                // The resource check and the combination duplicate check are skipped for delete.
                // Both run before the key is assigned below.
                if (this.dataOperateMode != EMDependDataBaseOperType.otDel)
                {
                    // 删除申请时不需要判断资源是否已经使用
                    this.BeforeSaveResourceChecked();

                    // 提交前检查是否有相同的组合字段
                    this.BeforeSaveCheckedData(this.gnid);
                }
                #endregion

                // 在初始添加的情况下会启动自动化编号
                this.FillMasterKeyValAndDetailData();

                // 设置工作流执行状态
                if (this.dataOperateMode == EMDependDataBaseOperType.otAdd)
                {
                    // Only a new record gets its approval status field set.
                    EditWorkFlowState(ModuleDataSet.MainDataSet);
                }

            }
        }

        /// <summary>
        /// 执行模块自身的判定逻辑
        /// 如果存在配置的判定逻辑功能，则额外执行逻辑判断方法
        /// </summary>
        private void ModuleDateSelfChecked()
        {

            // Runs only when the module config exists and enables self-checking. A failed date
            // check stores its message in Suggestion and throws.
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowModuleDateSelfChecked)
            {
                return;
            }


            ModDateValidator _validater = new ModDateValidator(this.ModuleDataSet.MainTableGNID, this.ModuleDataSet.MainDataSet);
            string _suggestion;
            if (!_validater.Validate(out _suggestion))
            {
                Suggestion = _suggestion;

                throw new Exception(_suggestion);
            }
        }

        /// <summary>
        /// 填充待提交数据的自动编号和明细数据资料
        /// </summary>
        private void FillMasterKeyValAndDetailData()
        {
            // A key is generated only on add. For add and modify, the detail rows then get the
            // master key and numbering.
            if (this.dataOperateMode == EMDependDataBaseOperType.otAdd)
            {
                //将自动编号放入数据结构
                FillAutoID(ModuleDataSet.MainDataSet.Tables[0]);
            }
            // 对明细数据进行特别的设置
            if (this.dataOperateMode != EMDependDataBaseOperType.otDel)
            {
                // 仅在添加和修改的情况下才会进行细节单据处理
                if (ModuleDataSet.DetailDataSets.Count > 0)
                {
                    // 如果存在明细表的情况下启动
                    // 假定均以  master-detail 为例子 
                    string keyFieldNameByMaster =
                         ModuleDataSet.DetailTableConfigs[0].MasterTableKeyFieldName;
                    // Uses the first detail config's master key field for every detail set. The
                    // cast requires the key to be stored as a string; any other type throws
                    // InvalidCastException.
                    string keyFieldValueByMaster =
                        (string)ModuleDataSet.MainDataSet.Tables[0].Rows[0][keyFieldNameByMaster];
                    FillDetailTableSpecialFieldValue(keyFieldNameByMaster, keyFieldValueByMaster);
                }
            }
        }

        /// <summary>
        /// 数据采集专用方法
        /// </summary>
        private void TableRowCalculate()
        {
            // 当数据不存在的时候，无需从配置表中获取配置数据项

            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            // Runs only when the module config exists and enables self-calculation. It applies the
            // module's main-scope expressions to the incoming main data.
            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowModuleSelfCal)
            {
                return;
            }

            MinoLix.Util.Calculator.EMTableCalculate _calc
                = new MinoLix.Util.Calculator.EMTableCalculate();

            //计算数据结构body
            DataSet _exprCalculateData;
            // 只获取 主数据
            _exprCalculateData = _calc.GetExpressionCalculateData(gnid, MinoLix.Util.Calculator.EMCalculateScope.Main.ToString());
            _calc.TableCalculator(this.moduleDataSet.MainDataSet, _exprCalculateData);
        }

        /// <summary>
        /// 设置工作流执行状态方法
        /// </summary>
        private void EditWorkFlowState(DataSet MainDataSet)
        {
            // When the module row names an approval status field that exists in the incoming main
            // table, the first row gets 尚未提交审批.
            DataSet dsmodule = GetSysModuleData();

            if (!DataSetUtil.IsEmptyRows(dsmodule))
            {
                DataRow[] drCollection = dsmodule.Tables[0].Select("功能编号='" + gnid + "'");
                if (drCollection.Length == 0)
                {
                    return;
                }
                DataRow module = drCollection[0];
                if ((module["审批状态字段"] != DBNull.Value)
                    && (!string.IsNullOrEmpty(module["审批状态字段"].ToString())) && MainDataSet.Tables[0].Columns.Contains(module["审批状态字段"].ToString()))
                {
                    MainDataSet.Tables[0].Rows[0][module["审批状态字段"].ToString()] = "尚未提交审批";
                }
            }

        }

        /// <summary>
        /// 保存前检验
        /// </summary>
        private void BeforeSaveCheckedData(int gnid)
        {
            DataSet _dsSourcePara = null;
            // The combination-field config table is cached in the application domain once, and
            // this code never refreshes it.
            if (AppDomain.CurrentDomain.GetData("EMCheckedCompagesFieldRepetitionConfig") == null)
            {
                _dsSourcePara =
                    DataSetPrimitives.SelectDataSet("EMCheckedCompagesFieldRepetitionConfig", "1", "1");
                AppDomain.CurrentDomain.SetData("EMCheckedCompagesFieldRepetitionConfig", _dsSourcePara);
            }
            else
            {
                _dsSourcePara = (DataSet)AppDomain.CurrentDomain.GetData("EMCheckedCompagesFieldRepetitionConfig");
            }

            if (!DataSetUtil.IsEmptyRows(_dsSourcePara))
            {
                DataRow[] drs = _dsSourcePara.Tables[0].Select("EMGNID='" + gnid + "'");
                if (drs.Length == 0)
                {
                    return;
                }
                foreach (DataRow dr in drs)
                {
                    string[] aStr = dr["CompagesFieldList"].ToString().Split(new char[] { ',' });
                    string strField = "";
                    string strValue = "";
                    // Only fields with a non-empty value take part. Booleans are turned into 1 or
                    // 0. For example, a list 合同编号,供应商 with an empty 供应商 queries on 合同编号 alone.
                    foreach (string _Field in aStr)
                    {
                        if (ModuleDataSet.MainDataSet.Tables[0].Rows[0][_Field] != DBNull.Value)
                        {
                            string _value = ModuleDataSet.MainDataSet.Tables[0].Rows[0][_Field].ToString();
                            if (!string.IsNullOrEmpty(_value))
                            {
                                strField += _Field + ",";
                                if (ModuleDataSet.MainDataSet.Tables[0].Columns[_Field].DataType.Name.ToLower() == "boolean")
                                {
                                    strValue += _value.ToLower() == "true" ? "1," : "0,";
                                }
                                else
                                {
                                    strValue += _value + ",";
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strField))
                    {
                        // Removes the trailing comma. The names and values are then split again
                        // into the arrays that are matched pairwise in the view query.
                        strField = strField.Remove(strField.Length - 1);
                        strValue = strValue.Remove(strValue.Length - 1);
                        string viewName = ModuleDataSet.MainTableSysModuleList.DataViewName;
                        string[] aStrField = strField.Split(new char[] { ',' });
                        string[] aStrValue = strValue.Split(new char[] { ',' });

                        DataSet dsMainData =
                           DataSetPrimitives.SelectDataSet(viewName, aStrField, aStrValue);

                        // 修改的时候查询数据存在的情况
                        if (this.dataOperateMode == EMDependDataBaseOperType.otAdd)
                        {
                            // On add, any matching row blocks the save.
                            if (!DataSetUtil.IsEmptyRows(dsMainData))
                            {
                                Suggestion = string.Format("【{0}】组合字段列表中字段值已存在，不能保存！", strField);
                                throw new Exception(Suggestion);
                            }
                        }
                        else if (this.dataOperateMode == EMDependDataBaseOperType.otModify)
                        {
                            // On modify, a match is allowed only when it is the record itself. Any
                            // match with another key blocks the save.
                            string _keyName = ModuleDataSet.MainTableSysModuleList.KeyFieldName;
                            if (dsMainData.Tables[0].Columns.Contains(_keyName)
                                ? dsMainData.Tables[0].AsEnumerable().Any(r => Convert.ToString(r[_keyName]) != Convert.ToString(keyFieldValue))
                                : dsMainData.Tables[0].Rows.Count > 1)
                            {
                                Suggestion = string.Format("【{0}】组合字段列表中字段值已存在，不能保存！", strField);
                                throw new Exception(Suggestion);
                            }
                        }
                    }
                }
            }
        }

        /**************Begin 添加 计算字段 的功能，用于单表中其他表的统计情况编写****************/

        /// <summary>
        /// 执行计算字段操作
        /// (单表模式)
        /// 不能在设计器中使用的模块将得到
        /// 无法找到被更新的列的情况，通过判断单表规则配置的情况解决
        /// </summary>
        private void ExecCalculateField()
        {
            // Runs only when the module config exists and enables single-table calculation. It
            // loads the trigger-type-0 configs for this module and applies them to the stored main
            // data, which on add holds the new record.
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowModuleSingleTableCal)
            {
                return;
            }

            DataSet _dsmain = DataSetPrimitives.SelectDataSet("EMRelationModuleCalculateFieldConfig",
                new string[] { "EMGNID", "TriggerType" },
                new object[] { gnid, 0 });
            // 直接传递字符串模式
            RelationModuleCalculateField _rmf = new RelationModuleCalculateField();
            _rmf.EMGnid = gnid;
            _rmf.ExecCalculateField(_dsmain, dsFromDB.MainDataSet,userID);
        }

        /**************End 添加 计算字段 的功能，用于单表中其他表的统计情况编写****************/

        /***************Begin 执行关系模块的计算表的数据的方式***************************/
        
        /// <summary>
        /// 执行关系模块的计算表的数据的方式 
        /// 执行关系计算表数据操作
        /// 前提是：功能编编号分组情况只支持11和21
        /// 不支持本科页面如不支持1-1模式下的情况
        /// </summary>
        private void ExecRelationTabCalculate()
        {
            // Runs only when the module config exists and enables complex calculation. One
            // calculator is reused for every config row, and each row overwrites all of its
            // settings.
            if (moduleDataSet.ModuleDVConfigManageCenter == null)
            {
                return;
            }

            if (!moduleDataSet.ModuleDVConfigManageCenter.AllowModuleComplexSingleTableCal)
            {
                return;
            }

            // 引入一个关系表计算类
            ContractMgrService.ROService.Logic.CalculateField.EMCalculateField _calC =
                new ContractMgrService.ROService.Logic.CalculateField.EMCalculateField();
            //主数据逐行

            _calC.MainDs = this.ModuleDataSet.MainDataSet;
            _calC.MainGNID = this.ModuleDataSet.MainTableGNID;

            MinoLix.BL.CalculateField.EMCalculateFieldBll _emBll
                = new MinoLix.BL.CalculateField.EMCalculateFieldBll();

            // 查询指定表的计算配置表清单
            DataSet _configDs = _emBll.GetCalculateConfigData(ModuleDataSet.MainTableGNID);

            foreach (DataRow _dr in _configDs.Tables[0].Rows)
            {
                // 将表结构内容赋值到业务模块上
                _calC.MainRelationField = _dr["MainRelationFieldName"].ToString();  // 主表的关联字段
                _calC.DestFieldName = _dr["DestCalculateResultFieldName"].ToString();  // 请求目标字段的名称
                _calC.DestRelationField = _dr["DestRelationFieldName"].ToString(); //请款表的关联字段
                _calC.DestGNID =
                    int.Parse(_dr["DestGNID"].ToString()); //目标表格的配置靠线信息
                _calC.DestXmlConfigDom = MinoLix.Util.Xml.XmlOperator.Load(_dr["CalculateFieldXml"].ToString()); //xml配置情况
                _calC.Expression = _dr["Expression"].ToString(); // 目标字段的名称
                _calC.DestFieldValueType = _dr["DestFieldValueType"].ToString(); // 值的类型
                // The same CalculateFieldXml text is parsed into both XML properties.
                _calC.CalcuateFieldXmlDom = MinoLix.Util.Xml.XmlOperator.Load(
                    _dr["CalculateFieldXml"].ToString());
                string _error;
                // A failed calculation is logged at debug level and the loop goes on with the next
                // config row, so the save is not affected.
                if (_calC.RunCalculate(out _error) == false)
                {
                    LogManager.GetCurrentClassLogger().Debug(_error);
                }
            }
        }

        /***************End 执行关系模块的计算表的数据的方式***************************/

        #region 添加模块保存前对要保存目录是否存在其他dll文件的判定功能
        /// <summary>
        /// 添加模块对要保存文件存在性检验的执行文件
        /// 如果存在配置的判定逻辑功能，则额外执行逻辑判断方法
        /// </summary>
        private void ExceValiDate()
        {
            // The plugin DLL is named by the BeforeSaveValationDLLFileName app setting and is
            // looked for in the current working directory. When the setting is empty or the file
            // is missing, nothing is checked.
            Assembly objAssembly = null;
            string AppCurrentPath = System.Environment.CurrentDirectory;
            string DllFileName = ConfigurationManager.AppSettings["BeforeSaveValationDLLFileName"];
            if (string.IsNullOrEmpty(DllFileName)) return;
            string AssemblyPath = AppCurrentPath + "\\" + DllFileName;

            //成立判定相关动态连接库已经存在
            if (System.IO.File.Exists(AssemblyPath))
            {
                //动态引入dll文件   
                objAssembly = Assembly.LoadFile(AssemblyPath);
                //构造类名和对应的dll中的类所在的位置情况
                IBeforeSaveValidateLib validate = (IBeforeSaveValidateLib)objAssembly.CreateInstance(
                    "MinoLix.EMValidation.BeforeSaveValation_" + gnid);

                // The type looked up is MinoLix.EMValidation.BeforeSaveValation_ followed by the
                // gnid. If the module has no such type, the step is skipped. A non-empty
                // suggestion from the plugin is stored and thrown.
                if (validate != null)
                {
                    validate.DetailData = this.moduleDataSet.DetailDataSets.items;
                    validate.MasterData = this.moduleDataSet.MainDataSet;
                    validate.PrimaryKeyFieldValue = this.keyFieldValue;
                    validate.funId = this.moduleDataSet.MainTableGNID;
                    validate.dataAccess = this.dataAccess;

                    string suggestion = "";
                    validate.ExecuteValidate(out suggestion);
                    if (!string.IsNullOrEmpty(suggestion))
                    {
                        Suggestion = suggestion;

                        throw new Exception(suggestion);
                    }
                }
            }
        }
        # endregion
    }
}
