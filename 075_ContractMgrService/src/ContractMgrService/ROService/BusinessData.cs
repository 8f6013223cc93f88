/*
 * Holds one record of a configured module as a master DataSet plus a collection of detail
 * DataSets, and carries it through loading, calculation and saving. The module number given to the
 * constructor drives cached lookups of the module list entry, the detail table configs and the
 * form controls. These decide which tables and views are read, which detail columns are summed and
 * which stored procedures run. The master record is row 0 of the first table, and the string
 * indexer reads and writes that row. Data arrives through Load, which queries the database, or
 * through FillMainDataSet and FillDetailDataSets, which parse XML. Methods that write to the
 * database take an explicit connection and transaction, so the caller can commit or roll back a
 * whole save together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using System.Text;

using ContractMgrService.Logic;
using MinoLix.BL.ExtFieldRefresher;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.StockAndSellManager;
using MinoLix.Util.Calculator;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace ContractMgrService.ROService
{
    public class BusinessData : IBusinessData
    {
        /// <summary>
        /// Source of the configuration lookups behind the cached properties; each instance creates
        /// its own.
        /// </summary>
        DataCacheFactory dataCache;

        /// <summary>
        /// Module number of the master table. The second constructor and Copy set it, and the
        /// parameterless constructor leaves it at zero.
        /// </summary>
        int mainTableGNID;
        DataSet mainDataSet;
        /// <summary>
        /// Detail DataSets, in DetailTableConfigs order when filled by Load. TotalDetialByMaster
        /// and EditDetailTablesToDB find them by DataSet name rather than by position.
        /// </summary>
        DataSetCollection detailDataSets;

        ExtFieldRefresherBL ExtFieldBL;

        #region Constructor
        /// <summary>
        /// Leaves the module number at zero; Copy calls this and then sets the field directly.
        /// </summary>
        public BusinessData()
        {
            ExtFieldBL = new ExtFieldRefresherBL();
            dataCache = new DataCacheFactory();
        }


        public BusinessData(int mainTableGNID)
        {
            ExtFieldBL = new ExtFieldRefresherBL();
            this.mainTableGNID = mainTableGNID;
            dataCache = new DataCacheFactory();
        }
        #endregion


        #region Public Method

        #region Property

        public int MainTableGNID
        {
            get { return mainTableGNID; }
        }

        public DataSet MainDataSet
        {
            get { return mainDataSet; }
            set { mainDataSet = value; }
        }

        public DataSetCollection DetailDataSets
        {
            get { return detailDataSets; }
            set { detailDataSets = value; }
        }

        /// <summary>
        /// Throws rather than returning false if mainDataSet is still null or has no tables, so
        /// Load or FillMainDataSet must run first.
        /// </summary>
        public bool MainTableHasRows
        {
            get { return mainDataSet.Tables[0].Rows.Count > 0; }
        }

        /// <summary>
        /// Works on the single master row by column name. A missing column or an empty table gives
        /// DBNull on read and turns a write into a no-op, so callers such as FillOfficer can set
        /// fields that a module may lack without checking first.
        /// </summary>
        public object this[string fieldName]
        {
            get
            {
                if (!MainTableHasRows || !mainDataSet.Tables[0].Columns.Contains(fieldName))
                {
                    return DBNull.Value;
                }

                return mainDataSet.Tables[0].Rows[0][fieldName];
            }

            set
            {
                if (MainTableHasRows && mainDataSet.Tables[0].Columns.Contains(fieldName))
                {
                    mainDataSet.Tables[0].Rows[0][fieldName] = value;
                }
            }
        }

        /// <summary>
        /// Each cached lookup runs once per instance and keeps its result; a null result is looked
        /// up again on the next access. This config decides whether OperatorStorage and the
        /// configured stored procedures run at all.
        /// </summary>
        private MinoLix.EMData.EMModuleDVConfigManageCenter _ModuleDVConfigManageCenter;
        public MinoLix.EMData.EMModuleDVConfigManageCenter ModuleDVConfigManageCenter
        {
            get
            {
                if (_ModuleDVConfigManageCenter == null)
                {
                    _ModuleDVConfigManageCenter = dataCache.EMDataCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", mainTableGNID);
                }
                return _ModuleDVConfigManageCenter;
            }
        }

        private SysModuleList mainTableSysModuleList;
        public SysModuleList MainTableSysModuleList
        {
            get
            {
                if (mainTableSysModuleList == null)
                {
                    mainTableSysModuleList = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", mainTableGNID);
                }
                return mainTableSysModuleList;
            }
        }

        /// <summary>
        /// Detail configs whose MasterTableGNID is this module. Their order fixes the order of
        /// detailDataSets after Load and the order of the deletes in DeleteDetailTablesFromDB.
        /// </summary>
        private EMSysModuleDetailConfig[] detailTableConfigs;
        public EMSysModuleDetailConfig[] DetailTableConfigs
        {
            get
            {
                if (detailTableConfigs == null)
                {
                    detailTableConfigs = dataCache.EMDataCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", mainTableGNID);
                }
                return detailTableConfigs;
            }
        }

        //针对窗体相关控件（子窗体控件、带引用扩展信息的控件）的缓存
        private EntitySet<FormDispUIControl> formDispUIControls;
        /// <summary>
        /// Controls for this module's form, looked up by EMGNID. LoadExtensData queries the same
        /// set again directly and does not use this cache.
        /// </summary>
        public EntitySet<FormDispUIControl> FormDispUIControls
        {
            get
            {
                if (formDispUIControls == null)
                {
                    formDispUIControls = dataCache.EMDataCache.FormDispUIControl.SelectEntitySet("EMGNID", mainTableGNID);
                }
                return formDispUIControls;
            }
        }

        /// <summary>
        /// Reads and writes through the indexer, so it is DBNull when the column is absent, and
        /// GetMainDataSetXml removes this column before serializing.
        /// </summary>
        public object RecorderID
        {
            get { return this["录入人编号"]; }
            set { this["录入人编号"] = value; }
        }
        #endregion

        #region Method

        /// <summary>
        /// Replaces DBNull in the master row with defaults. A column captioned 货币汇率 gets 1 whatever
        /// its type, bool columns get false, and int, decimal, float and double columns get 0.
        /// Other types stay DBNull: for example, a null decimal becomes 0 while a null string or
        /// date column is left as it was.
        /// </summary>
        public void FillSystemAutoValue()
        {
            if (!MainTableHasRows)
            {
                return;
            }

            for (int i = 0; i <= mainDataSet.Tables[0].Columns.Count - 1; i++)
            {
                if (mainDataSet.Tables[0].Rows[0][i] is DBNull)
                {
                    DataColumn dc = mainDataSet.Tables[0].Columns[i];
                    // The rate column is matched by caption, not by column name. It is tested
                    // before the type checks so that a numeric rate column gets 1 rather than 0.
                    if (dc.Caption == ("货币汇率"))
                    {
                        mainDataSet.Tables[0].Rows[0][dc] = 1;
                    }
                    else
                    {
                        if (dc.DataType.Equals(typeof(bool)))
                        {
                            mainDataSet.Tables[0].Rows[0][dc] = false;
                        }
                        else
                        {
                            if (dc.DataType.Equals(typeof(int)) || dc.DataType.Equals(typeof(decimal)) || dc.DataType.Equals(typeof(float)) || dc.DataType.Equals(typeof(double)))
                            {
                                mainDataSet.Tables[0].Rows[0][dc] = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load from EMSysModuleList.
        /// </summary>
        public void Load(object keyFieldValue, bool isLoadFromView)
        {
            // Loads the master row and every detail set with the same key value, using the
            // DataSetPrimitives overloads that take no connection.
            mainDataSet = GetMainDataSet(MainTableSysModuleList, keyFieldValue, null, null, isLoadFromView);

            detailDataSets = GetDetailDataSet(keyFieldValue, null, null, isLoadFromView);
        }

        /// <summary>
        /// Passing both a connection and a transaction makes every query run on them; if either one
        /// is null, each query uses the overload without a connection.
        /// </summary>
        public void Load(object keyFieldValue, DbConnection connection, DbTransaction transaction, bool isLoadFromView)
        {

            mainDataSet = GetMainDataSet(MainTableSysModuleList, keyFieldValue, connection, transaction, isLoadFromView);

            detailDataSets = GetDetailDataSet(keyFieldValue, connection, transaction, isLoadFromView);
        }
        #endregion


        /// <summary>
        /// Deep-copies the master DataSet and every detail DataSet with DataSet.Copy, so later
        /// edits to either object leave the other alone. The copy starts with empty caches, which
        /// refill from the module number on first use. detailDataSets must be non-null.
        /// </summary>
        public BusinessData Copy()
        {
            BusinessData sourceData = new BusinessData();
            sourceData.mainTableGNID = this.mainTableGNID;

            sourceData.MainDataSet = this.mainDataSet.Copy();
            sourceData.DetailDataSets = new DataSetCollection();
            for (int i = 0; i <= this.detailDataSets.Count - 1; i++)
            {
                sourceData.detailDataSets.Add(this.detailDataSets[i].Copy());
            }
            return sourceData;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// The table is the module's view or its base table, depending on isLoadFromView, and rows
        /// are matched on the configured key field equal to keyFieldValue.
        /// </summary>
        private DataSet GetMainDataSet(SysModuleList sysModuleList, object keyFieldValue, DbConnection connection, DbTransaction transaction, bool isLoadFromView)
        {
            string tableName = isLoadFromView ? MainTableSysModuleList.DataViewName : MainTableSysModuleList.DataTableName;
            string keyField = MainTableSysModuleList.KeyFieldName;

            // The transactional overload needs both objects; if only one is supplied, the call
            // falls back to the plain overload.
            if (connection == null || transaction == null)
            {
                return DataSetPrimitives.SelectDataSet(tableName, keyField, keyFieldValue);
            }
            else
                return DataSetPrimitives.SelectDataSet(tableName, keyField, keyFieldValue, connection, transaction);
        }

        /// <summary>
        /// Returns one DataSet per detail config, in config order, each filtered on the detail key
        /// field equal to the master key value; with no configs the collection is empty.
        /// </summary>
        private DataSetCollection GetDetailDataSet(object keyFieldValue, DbConnection connection, DbTransaction transaction, bool isLoadFromView)
        {
            DataSetCollection dsCollection = new DataSetCollection();

            for (int i = 0; i <= DetailTableConfigs.Length - 1; i++)
            {
                // View names come from the detail module's own list entry, while base table names
                // come from the detail config itself.
                string tableName = isLoadFromView ? dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", DetailTableConfigs[i].DetailTableGNID).DataViewName : DetailTableConfigs[i].DetailTableName;
                string keyField = DetailTableConfigs[i].DetailTableKeyFieldName;

                if (connection == null || transaction == null)
                {
                    dsCollection.Add(DataSetPrimitives.SelectDataSet(tableName, keyField, keyFieldValue));
                }
                else
                    dsCollection.Add(DataSetPrimitives.SelectDataSet(tableName, keyField, keyFieldValue, connection, transaction));
            }
            return dsCollection;
        }

        /// <summary>
        /// Load part fields & all rows.
        /// </summary>
        public void LoadExtensionInfo()
        {
            // Passes this module's number and the current master DataSet to the extension-field
            // refresher.
            ExtFieldBL.UpdateExtData(MainTableGNID, MainDataSet);
        }

        /// <summary>
        /// Hands the module's full set of form controls to LoadExtensCore with an empty sponsor.
        /// </summary>
        private void LoadExtensData(object[][] expandModuleGNIDList, object keyValue, DataSet extensData, bool isLoadEntire)
        {
            LoadExtensCore(expandModuleGNIDList, keyValue, extensData, isLoadEntire,string.Empty, dataCache.EMDataCache.FormDispUIControl.SelectEntitySet("EMGNID", mainTableGNID));
        }

        /// <summary>
        /// Runs the stock operation only when the module config exists and AllowCalStorage is set;
        /// otherwise it returns without touching the database.
        /// </summary>
        public void OperatorStorage(StockAndSellOperate mode, IEMDataAccess dataAccess, DbTransaction transaction)
        {
            if (ModuleDVConfigManageCenter == null)
            {
                return;
            }
            if (!ModuleDVConfigManageCenter.AllowCalStorage)
            {
                return;
            }

            StockAndSellOperator storger = new StockAndSellOperator();
            // A transaction that is not null and is not a SqlTransaction makes this cast throw
            // InvalidCastException.
            storger.SqlTansction = (SqlTransaction)transaction;
            storger.EMDataAccessFactoryInf = dataAccess;
            EMSysModuleDetailConfig[] detailTableConfigs = dataCache.EMDataCache.EMSysModuleDetailConfig.FindAll("MasterTableGNID", mainTableGNID);
            int[] detailTableGNIDs = new int[detailTableConfigs.Length];
            for (int i = 0; i < detailTableConfigs.Length; i++)
            {
                detailTableGNIDs[i] = detailTableConfigs[i].DetailTableGNID;
            }
            // The operator receives this whole object together with the detail module numbers,
            // which are read fresh from the cache here rather than from DetailTableConfigs.
            storger.OperatorStorage((int)mode, this, detailTableGNIDs);
        }
        #endregion

        #region Mark come from old web service and waited for unit test

        /// <summary>
        /// Each entry of expandModuleGNIDList holds a referenced module number at index 0 and a
        /// link key field or an empty string at index 1. For each entry, the method reads that
        /// module's view and copies the chosen fields into row 0 of extensData. New columns are
        /// named table name + link key field + source caption, so the same field reached through
        /// two link fields lands in two separate columns.
        /// </summary>
        private void LoadExtensCore(object[][] expandModuleGNIDList, object keyValue, DataSet extensData, bool isLoadEntire, string sponsor, EntitySet<FormDispUIControl> formDispUIControlsWithExtInfo)
        {
            for (int i = 0; i <= expandModuleGNIDList.Length - 1; i++)
            {
                SysModuleList sysModuleList = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", expandModuleGNIDList[i][0]);
                FormDispUIControl[] formDispUIControls;

                if (expandModuleGNIDList[i][1].Equals(string.Empty))
                {
                    // 用于普通控件直接绑定等场合.
                    formDispUIControls = formDispUIControlsWithExtInfo.FindAll("EMciteGNID", expandModuleGNIDList[i][0]);
                }
                else
                {
                    // 用于子窗体绑定等场合.
                    formDispUIControls = formDispUIControlsWithExtInfo.FindAll(new string[]{"EMciteGNID","EMLinkKeyField"}, new object[]{expandModuleGNIDList[i][0], expandModuleGNIDList[i][1]});
                }

                DataSet extensions = null;
                if (isLoadEntire)
                {
                    // The key value is the master field named by the first matching control's link
                    // field, so at least one control must match. With no master rows, the view is
                    // queried with an empty key field and a null value.
                    extensions = (mainDataSet.Tables[0].Rows.Count > 0) ? DataSetPrimitives.SelectDataSet(sysModuleList.DataViewName, sysModuleList.KeyFieldName, this[formDispUIControls[0].EMLinkKeyField]) : DataSetPrimitives.SelectDataSet(sysModuleList.DataViewName, string.Empty, null);
                }
                else
                {
                    // In the other case every referenced module is queried with the caller's
                    // keyValue.
                    extensions = DataSetPrimitives.SelectDataSet(sysModuleList.DataViewName, sysModuleList.KeyFieldName, keyValue);
                }

                for (int j = 0; j <= formDispUIControls.Length - 1; j++)
                {
                    // The source column is found by the control's field name, but its caption is
                    // what builds the target name and reads the value.
                    DataColumn dc = extensions.Tables[0].Columns[formDispUIControls[j].EMFieldName];
                    string name = formDispUIControls[j].EMTableName + formDispUIControls[j].EMLinkKeyField + dc.Caption;

                    if (!extensData.Tables[0].Columns.Contains(name))
                    {
                        extensData.Tables[0].Columns.Add(name, dc.DataType);
                    }

                    // extensData gets a row once any control matches, even when the view returned
                    // nothing; the new columns then stay DBNull.
                    if (extensData.Tables[0].Rows.Count == 0)
                    {
                        DataRow dr = extensData.Tables[0].NewRow();
                        extensData.Tables[0].Rows.Add(dr);
                    }

                    // Only the view's first row is copied.
                    if (extensions.Tables[0].Rows.Count > 0)
                    {
                        extensData.Tables[0].Rows[0][name] = extensions.Tables[0].Rows[0][dc.Caption];
                    }
                }
            }
        }

        /// <summary>
        /// The ID is written whether or not the employee is found. The three display fields are
        /// filled only when 经手人视图 has a matching row, and any write to a column the master table
        /// lacks is skipped.
        /// </summary>
        public void FillOfficer(string userID)
        {
            this["经手人编号"] = userID;
            DataSet ds = DataSetPrimitives.SelectDataSet("经手人视图", "SELECT * FROM 经手人视图 WHERE 员工编号=@p1", new string[] { "@p1" }, new object[] { userID });
            if (ds.Tables[0].Rows.Count > 0)
            {
                this["经手人"] = ds.Tables[0].Rows[0]["经手人"];
                this["经手部门"] = ds.Tables[0].Rows[0]["经手人部门名称"];
                this["经手部门编号"] = ds.Tables[0].Rows[0]["经手人部门编号"];
            }
        }

        /// <summary>
        /// Null or empty XML gives an empty collection, so loops over detailDataSets elsewhere
        /// simply do nothing.
        /// </summary>
        public void FillDetailDataSets(string detailDataSetsXml, IEMDataAccess dataAccess)
        {
            if (!string.IsNullOrEmpty(detailDataSetsXml))
                detailDataSets = DataSetCollectionSerializer.FromDetailTableXml(detailDataSetsXml, dataAccess);
            else
                detailDataSets = new DataSetCollection();
        }

        /// <summary>
        /// The DataSet name becomes the module's base table name when the module list entry is
        /// found; otherwise the parsed name stays.
        /// </summary>
        public void FillMainDataSet(string mainDataSetXml, string tableName, IEMDataAccess dataAccess)
        {
            mainDataSet = DataSetCollectionSerializer.FromMainTableXml(mainDataSetXml, tableName, dataAccess);
            if (MainTableSysModuleList != null)
            {
                mainDataSet.DataSetName = MainTableSysModuleList.DataTableName;
            }
        }

        /// <summary>
        /// Execute local or real-time calculate by dataset.
        /// Return true if there is no data to calculate.
        /// </summary>
        public bool ExecTableCalculate(string ModuleMode)
        {
            // The formulas for this module and mode are applied to the master DataSet when the
            // mode is "Main", and to every detail DataSet for any other value. The result only
            // reports whether all targets were empty, and the calculator runs on them either way.
            // For example, with two detail sets where only one has rows, the result is false.
            bool noCalculateData = true;

            EMTableCalculate tableCalculate = new EMTableCalculate();

            //Get TableCalculateData
            DataSet dataSet = tableCalculate.GetExpressionCalculateData(mainTableGNID, ModuleMode);

            if (ModuleMode == "Main")
            {
                if (!DataSetUtil.IsEmptyRows(MainDataSet))
                {
                    noCalculateData = false;
                }
                tableCalculate.TableCalculator(MainDataSet, dataSet);
            }
            else
            {
                for (int i = 0; i <= detailDataSets.Count - 1; i++)
                {
                    if (!DataSetUtil.IsEmptyRows(detailDataSets[i]))
                    {
                        noCalculateData = false;
                    }
                    tableCalculate.TableCalculator(detailDataSets[i], dataSet);
                }
            }
            return noCalculateData;
        }

        /// <summary>
        /// Recomputes master fields that sum a detail column. It returns early when there is no
        /// master row, when there are no detail sets, or when every detail set is empty once the
        /// detail formulas have run.
        /// </summary>
        public void TotalDetialByMaster()
        {
            if (!MainTableHasRows || detailDataSets.Count == 0)
            {
                return;
            }

            bool noCalculateData = true;
            noCalculateData = ExecTableCalculate("Detail");
            if (noCalculateData)
            {
                return;
            }

            // Every configured master sum field is first reset to 0, so the new sums replace the
            // old values instead of adding to them.
            object[] detailFiledNames = dataCache.EMDataCache.EMSysModuleDetailConfig.SelectPropertyArray("MasterTableGNID", mainTableGNID, "MasterSumDetailField", true);

            for (int i = 0; i <= detailFiledNames.Length - 1; i++)
            {
                if (detailFiledNames[i] != null && !detailFiledNames[i].Equals(string.Empty))
                {
                    mainDataSet.Tables[0].Rows[0][detailFiledNames[i].ToString()] = 0;
                }
            }

            //Statistics Sum
            for (int i = 0; i <= DetailTableConfigs.Length - 1; i++)
            {
                //根据配置的使用了SumDetail()的字段重新计算主表对应字段信息。
                if (!string.IsNullOrEmpty(DetailTableConfigs[i].MasterSumDetailField) && !string.IsNullOrEmpty(DetailTableConfigs[i].DetailUseToSumField))
                {
                    // Detail sets are matched by DataSet name equal to the configured table name;
                    // a config with no matching set is skipped.
                    DataSet ds = detailDataSets.FindByName(DetailTableConfigs[i].DetailTableName);
                    if (ds != null)
                    {
                        decimal sum = 0;
                        for (int j = 0; j <= ds.Tables[0].Rows.Count - 1; j++)
                        {
                            object o = ds.Tables[0].Rows[j][DetailTableConfigs[i].DetailUseToSumField];
                            // DBNull counts as zero; any other value must convert to decimal, or
                            // Convert.ToDecimal throws.
                            sum += o is DBNull ? 0 : Convert.ToDecimal(o);
                        }

                        // After the reset the field is normally 0, so the else branch adds. When
                        // two detail configs feed one master field, their sums accumulate: detail
                        // A rows 2, null and 5 give 7, detail B rows give 4, and the master field
                        // ends at 11.
                        if (this[DetailTableConfigs[i].MasterSumDetailField] is DBNull)
                        {
                            this[DetailTableConfigs[i].MasterSumDetailField] = sum;
                        }
                        else
                        {
                            this[DetailTableConfigs[i].MasterSumDetailField] = Convert.ToDecimal(this[DetailTableConfigs[i].MasterSumDetailField]) + sum;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when the master has a 货币汇率 column, and applies the one rate from the master
        /// row to the master DataSet and to every detail DataSet.
        /// </summary>
        public void CalculateLocalCurrency()
        {
            //计算人民币价格。
            if (!mainDataSet.Tables[0].Columns.Contains("货币汇率"))
            {
                return;
            }
            // A null rate is stored as 1, so converted amounts equal the originals.
            if (this["货币汇率"] is DBNull)
            {
                this["货币汇率"] = 1;
            }

            CalculateLocalCurrencyForTable(mainDataSet, Convert.ToDecimal(this["货币汇率"]));

            for (int i = 0; i <= detailDataSets.Count - 1; i++)
            {
                CalculateLocalCurrencyForTable(detailDataSets[i], Convert.ToDecimal(this["货币汇率"]));
            }
        }

        /// <summary>
        /// For every row and every column that has a matching 本币 column, a DBNull amount is first
        /// set to 0, and the 本币 column gets the amount times the rate. For example, 12.5 at a rate
        /// of 6.8 gives 85.
        /// </summary>
        private void CalculateLocalCurrencyForTable(DataSet ds, decimal currencyExchangeRate)
        {
            string[] currencyColList = GetCurrencyColumnList(ds);

            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
            {
                for (int j = 0; j <= currencyColList.Length - 1; j++)
                {
                    object o = ds.Tables[0].Rows[i][currencyColList[j]];
                    if (o is DBNull)
                    {
                        ds.Tables[0].Rows[i][currencyColList[j]] = 0;
                        o = 0;
                    }
                    ds.Tables[0].Rows[i][currencyColList[j] + "本币"] = Convert.ToDecimal(Convert.ToDecimal(o) * currencyExchangeRate);
                }
            }
        }

        /// <summary>
        /// Collects the captions for which a column named caption + 本币 exists; those captions are
        /// then used as column names when reading amounts.
        /// </summary>
        private string[] GetCurrencyColumnList(DataSet ds)
        {
            List<string> colList = new List<string>();
            for (int i = 0; i <= ds.Tables[0].Columns.Count - 1; i++)
            {
                if (ds.Tables[0].Columns.Contains(ds.Tables[0].Columns[i].Caption + "本币"))
                {
                    colList.Add(ds.Tables[0].Columns[i].Caption);
                }
            }
            return colList.ToArray();
        }

        /// <summary>
        /// Removes the 责任人, 录入人编号, 登记日期 and 修改日期 columns from mainDataSet itself before
        /// serializing. After this call the indexer returns DBNull for them, and RecorderID,
        /// FillRegisterDate and FillEditDate have no column to write to.
        /// </summary>
        public string GetMainDataSetXml()
        {
            if (mainDataSet.Tables[0].Columns.Contains("责任人"))
            {
                mainDataSet.Tables[0].Columns.Remove("责任人");
            }

            if (mainDataSet.Tables[0].Columns.Contains("录入人编号"))
            {
                mainDataSet.Tables[0].Columns.Remove("录入人编号");
            }

            if (mainDataSet.Tables[0].Columns.Contains("登记日期"))
            {
                mainDataSet.Tables[0].Columns.Remove("登记日期");
            }

            if (mainDataSet.Tables[0].Columns.Contains("修改日期"))
            {
                mainDataSet.Tables[0].Columns.Remove("修改日期");
            }

            return DataSetCollectionSerializer.ToMainTableXml(mainDataSet);
        }

        /// <summary>
        /// Appends one version row to EMRecordEdition, but only when the global config with ID 1
        /// has ForceSaveHistoryVer set. The stored content is built from the current master and
        /// detail DataSets.
        /// </summary>
        public void SaveHistoryVerData(string mainDataXml, string detailDataJson, string userID, string revisorType, DbConnection connection, DbTransaction transantion)
        {
            DataSet historyVerDataSet = new DataSet();

            SysEMGlobalConfig sysGlobalConfig = dataCache.EMDataCache.SysEMGlobalConfig.FindFirst("ID", 1);

            if (!sysGlobalConfig.ForceSaveHistoryVer)
            {
                return;
            }
            // The table is read with an empty key field and a null value; the new row is added to
            // that result and written back at the end.
            historyVerDataSet = DataSetPrimitives.SelectDataSet("EMRecordEdition", string.Empty, null, connection, transantion);
            string mainDataSetXml = mainDataSet.GetXml();

            // Each detail DataSet's XML is appended in collection order inside one root element,
            // so the detail content forms a single XML document.
            StringBuilder detailDataSetString = new StringBuilder();
            detailDataSetString.Append("<root>");

            for (int i = 0; i <= detailDataSets.Count - 1; i++)
            {
                detailDataSetString.Append(detailDataSets[i].GetXml());
            }
            detailDataSetString.Append("</root>");

            DataRow dr = historyVerDataSet.Tables[0].NewRow();
            dr["SourceGNID"] = MainTableGNID;
            // The key is read from the master row by the module's key field name, so a master
            // DataSet without rows throws here.
            dr["SourceKeyID"] = mainDataSet.Tables[0].Rows[0][MainTableSysModuleList.KeyFieldName];
            dr["MasterContent"] = mainDataSetXml;
            dr["DetailContent"] = detailDataSetString;
            // The revisor's name is looked up in 员工表 within the same transaction, and the ID is
            // stored beside it.
            dr["Revisor"] = DataSetPrimitives.ExecuteScalar(CommandType.Text, "SELECT 姓名 FROM 员工表 WHERE 员工编号=@p1", new string[] { "@p1" }, new object[] { userID }, connection, transantion);
            dr["RevisorID"] = userID;
            dr["RevisorType"] = revisorType;

            // ReviseTime is filled only if the table has that column.
            if (historyVerDataSet.Tables[0].Columns.Contains("ReviseTime"))
            {
                dr["ReviseTime"] = DateTime.Now;
            }

            historyVerDataSet.Tables[0].Rows.Add(dr);

            DataSetPrimitives.UpdateDataSetToDB(historyVerDataSet, connection, transantion);
        }

        /// <summary>
        /// The register date is stored as date-only text and the edit date as full date-time text;
        /// both use the current culture's format.
        /// </summary>
        public void FillRegisterDate()
        {
            this["登记日期"] = DateTime.Now.ToShortDateString();
        }

        public void FillEditDate()
        {
            this["修改日期"] = DateTime.Now.ToString();
        }

        /// <summary>
        /// Replaces all detail rows in the database. It first deletes by master key for every
        /// detail config. Then, for each local detail DataSet that sourceData also has by name, it
        /// empties the local set and inserts sourceData's rows. A local set that sourceData lacks
        /// is not inserted again, so its rows stay deleted.
        /// </summary>
        public void EditDetailTablesToDB(BusinessData sourceData, DbConnection connection, DbTransaction transaction)
        {
            // detail sub tables' database sql update.
            DeleteDetailTablesFromDB(connection, transaction);

            for (int i = 0; i <= detailDataSets.Count - 1; i++)
            {
                if (sourceData.detailDataSets.FindByName(detailDataSets[i].DataSetName) != null)
                {
                    detailDataSets[i].Tables[0].Rows.Clear();
                    // The local rows are cleared and their changes accepted before appending, so
                    // only sourceData's rows are in the set that gets inserted.
                    detailDataSets[i].Tables[0].AcceptChanges();
                    DataSetPrimitives.AppendDataSet(detailDataSets[i], sourceData.DetailDataSets[detailDataSets[i].DataSetName]);
                    DataSetPrimitives.InsertDataSetToDB(detailDataSets[i], connection, transaction);
                }
            }
        }

        /// <summary>
        /// Issues one delete per detail config, on the given transaction, removing rows whose
        /// detail key field equals the master row's value in that config's master key field.
        /// </summary>
        public void DeleteDetailTablesFromDB(DbConnection connection, DbTransaction transaction)
        {
            for (int i = 0; i <= DetailTableConfigs.Length - 1; i++)
            {
                DataSetPrimitives.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + DetailTableConfigs[i].DetailTableName + " WHERE " + DetailTableConfigs[i].DetailTableKeyFieldName + "=@p1", new string[]{"@p1"}, new object[]{this[DetailTableConfigs[i].MasterTableKeyFieldName]}, connection, transaction);
            }
        }

        /// <summary>
        /// Runs the four fixed extension procedures through ExecuteStoredProcedure, which skips any
        /// field that is missing, empty or listed in EMNoAssociateConfig.
        /// </summary>
        public void ExecuteExtensionInfoStoredProcedures(DbConnection connection, DbTransaction transaction)
        {
            ExecuteStoredProcedure("合同编号", "EMSetContractExtendInfo", "@ContractID", connection, transaction);
            ExecuteStoredProcedure("项目编号", "EMSetProjectExtendInfo", "@ProjectID", connection, transaction);
            ExecuteStoredProcedure("客户编号", "EMSetCustomerExtendInfo", "@CustomID", connection, transaction);
            ExecuteStoredProcedure("供应商编号", "EMSetSupplierExtendInfo", "@SupplyID", connection, transaction);
        }

        /// <summary>
        /// Runs the procedures configured in EMModuleExecProcedureConfig for this module and
        /// opportunity, limited to trigger type 0 or null, in the order the query returns them.
        /// Nothing runs if the module config is missing or AllowModuleExecStoredProcedure is off.
        /// </summary>
        public void ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum OperaotrModeEnum, DbConnection connection, DbTransaction transaction)
        {
            if (ModuleDVConfigManageCenter == null)
            {
                return;
            }
            if (!ModuleDVConfigManageCenter.AllowModuleExecStoredProcedure)
            {
                return;
            }
            //配置存储过程执行逻辑。
            int operatorOpportinity = (int)OperaotrModeEnum;

            //获取需要执行的存储过程名称及列表
            string sqlStoredProcedureAndParameter = SqlUtil.GetSelSql("*", "EMModuleExecProcedureConfig", "OperatorOpportunity=@OperatorOpportunity and EMGNID=@funId and (TriggerType=0 or TriggerType is null)");
            EMParameterList emp = new EMParameterList();
            emp.Add("@OperatorOpportunity", operatorOpportinity);
            emp.Add("@funId", mainTableGNID);

            DataSet dsStoredProcedureAndParameter = DataSetPrimitives.SelectDataSet(sqlStoredProcedureAndParameter, emp);

            if (!DataSetUtil.IsEmptyRows(dsStoredProcedureAndParameter))
            {
                //获取参数
                foreach (DataRow drSP in dsStoredProcedureAndParameter.Tables[0].Rows)
                {
                    // ParameterFieldList holds the XML described below, and its ParaName and
                    // ParaFieldName nodes are paired by position.
                    string xmlParameter = drSP["ParameterFieldList"].ToString();
                    string spName = drSP["ProcedureName"].ToString();

                    string parameterName = "";
                    List<object> parameterValues = new List<object>();

                    //xml格式为：<ParaList><Para><ParaName/><ParaFieldName/><ParaType/></Para></ParaList>               
                    if (!string.IsNullOrEmpty(xmlParameter))
                    {
                        XmlDocument xml = XmlOperator.Load(xmlParameter);
                        XmlNodeList xmlparaNameList = XmlOperator.GetNodeList(xml, "ParaName");
                        XmlNodeList xmlparaFieldList = XmlOperator.GetNodeList(xml, "ParaFieldName");

                        for (int i = 0; i < xmlparaNameList.Count; i++)
                        {
                            parameterName += xmlparaNameList[i].InnerText + ",";

                            if (mainDataSet.Tables[0].Columns.Contains(xmlparaFieldList[i].InnerText))
                            {
                                // Values always come from the first master row only. They are
                                // turned into text and kept whole, commas included.
                                parameterValues.Add(mainDataSet.Tables[0].Rows[0][xmlparaFieldList[i].InnerText].ToString());
                            }
                            else
                            {
                                // A configured field that the master table lacks stops the loop
                                // with an exception; procedures from earlier rows have already run
                                // on the transaction.
                                throw new Exception("存储过程配置错误！");
                            }
                        }
                    }

                    // The names are split back on commas, dropping the empty entry the trailing
                    // comma leaves; with no parameter list the procedure runs without parameters.
                    //执行存储过程
                    DataSetPrimitives.ExecuteNonQuery(CommandType.StoredProcedure, spName, parameterName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), parameterValues.ToArray(), connection, transaction);
                }
            }
        }

        /// <summary>
        /// Calls the procedure with the master field's value only when the column exists, no
        /// EMNoAssociateConfig row links this module to the field, and the value is neither DBNull
        /// nor an empty string.
        /// </summary>
        private void ExecuteStoredProcedure(string fieldName, string storedProcedureName, string parameterName, DbConnection connection, DbTransaction transaction)
        {
            if (mainDataSet.Tables[0].Columns.Contains(fieldName))
            {
                // The procedure runs only when the count of matching EMNoAssociateConfig rows
                // equals 0.
                if (DataSetPrimitives.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM EMNoAssociateConfig WHERE GNID=@p1 AND AssociateFieldName=@p2", new string[] { "@p1", "@p2" }, new object[] { mainTableGNID, fieldName }, connection, transaction).Equals(0))
                {
                    object fieldValue = mainDataSet.Tables[0].Rows[0][fieldName];
                    if (fieldValue is DBNull || fieldValue.Equals(string.Empty))
                    {
                        return;
                    }
                    DataSetPrimitives.ExecuteNonQuery(CommandType.StoredProcedure, storedProcedureName, new string[] { parameterName }, new object[] { fieldValue }, connection, transaction);
                }
            }
        }
        #endregion
    }
}
