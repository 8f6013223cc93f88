/*
 * Recomputes fields of destination module records when a sponsor record changes, using
 * configuration loaded for the sponsor GNID. Notify first loads the master and detail
 * configuration and the sponsor's current record. For each master config row whose schema table
 * has a matching trigger, it then locates exactly one destination record and runs every detail
 * config row of that schema against it. Each detail row fetches sponsor data through PathParser,
 * filters it, evaluates an expression with DataTable.Compute or a first-row lookup, and writes the
 * converted value back through the DAO. When processing ends, each subscriber of the static
 * completion event is started on its own task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.Util;
using MinoLix.Util.Xml;
using System.Xml;

namespace MinoLix.TablesCalculation
{
    public class TablesCalculator
    {
        /// <summary>
        /// Static, so handlers are shared by every instance; it is raised at the end of each
        /// ProcessCalc, even when validation fails and nothing is calculated.
        /// </summary>
        public static event EventHandler TablesCalculateComplete;

        public readonly int sponsorGNID;
        public readonly string keyValue;
        /// <summary>
        /// When set, the sponsor's own record (keyValue) is excluded from sponsor data of this
        /// sponsor GNID, so results are computed as if that record no longer existed.
        /// </summary>
        private bool deleteMode;
        public DataSet masterConfig { get; protected set; }
        public DataSet detailConfig { get; protected set; }
        /// <summary>
        /// The sponsor record loaded by key; trigger conditions are evaluated against it, and
        /// FetchDestRecord builds its connection filter from its first row.
        /// </summary>
        public DataTable curInputData { get; protected set; }
        public TablesCalculationDAO dao { get; protected set; }
        /// <param name="sponsorGNID">发起方GNID</param>
        /// <param name="keyValue">发起方的实体ID</param>
        public TablesCalculator(int sponsorGNID, string keyValue, bool isDeleteMode)
        {
          
            this.sponsorGNID = sponsorGNID;
            this.keyValue = keyValue;
            this.dao = new TablesCalculationDAO();
            this.deleteMode = isDeleteMode;
        }

        public string Message { get; set; }
        /// <summary>
        /// Init must run before ProcessCalc because the calculation reads the config and input data
        /// that Init fills in.
        /// </summary>
        public void Notify()
        {
            Init();
            ProcessCalc();
        }

        private void ProcessCalc()
        {
            if (ValidateData())
            {

                // Each master config row names a SchemaID whose detail table is found by name,
                // e.g. SchemaID 7 reads the table "Schema7".
                for (int i = 0; i < masterConfig.Tables[0].Rows.Count; i++)
                {
                    DataRow curMasterConfig = masterConfig.Tables[0].Rows[i];
                    int curSchemaID = curMasterConfig.EMGet<int>("SchemaID");
                    int curDestGNID = curMasterConfig.EMGet<int>("DestGNID");
                    DataTable curDetailConfig = detailConfig.Tables["Schema" + curSchemaID.ToString()];
                    // Skips the schema when it has no detail row for this sponsor or its trigger
                    // condition matches no input row.
                    if (ValidateTrigger(curDetailConfig))
                    {
                        DataRow curDestRecord = FetchDestRecord(curDestGNID, curDetailConfig, curMasterConfig);
                        // Null when the connection filter leaves zero destination rows, or more
                        // than one after the ambiguity policy, so nothing is written for that
                        // schema.
                        if (curDestRecord != null)
                        {
                            for (int j = 0; j < curDetailConfig.Rows.Count; j++)
                            {
                                DataRow curConfigRow = curDetailConfig.Rows[j];
                                CalcSingleModule(curDestRecord, curConfigRow, curMasterConfig);
                            }
                        }
                    }
                }
            }
            // Copied to a local before the null check so the list cannot change between the check
            // and the loop; each handler gets its own task with null event args.
            EventHandler completeHandlers = TablesCalculateComplete;
            if (completeHandlers != null)
                foreach (EventHandler h in completeHandlers.GetInvocationList())
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() => h(this, null));
                }
        }
        /// <summary>
        /// 根据单据类型进行相关计算
        /// </summary>
        private void CalcSingleModule(DataRow destRecord, DataRow configRow, DataRow destConfig)
        {
            // Mode 1 is detail to detail, 2 detail to master, 3 master to master; any other value
            // fetches and filters data but writes nothing.
            int mode = configRow.EMGet<int>("Mode");
            string modePath = configRow.EMGet<string>("Path");
            string ambiguityPolicy = configRow.EMGet<string>("AmbiguityPolicy");

            //获取匹配连接字段
            string queryValue = GetQueryValue(destRecord, configRow);
            //获取数据
            PathParser pathParser = new PathParser(modePath, queryValue, ambiguityPolicy);
            //获取筛选后的数据
            DataTable tempSponsorData = pathParser.FetchData();
            string dataFilter = configRow.EMGet<string>("DataFilter");
            // DataFilter holds condition XML that becomes a where clause with values, used below
            // with DataTable.Select.
            string filter = EMCustomQueryCondition.GetConditionByEMConditionXml(dataFilter).WhereConditionWithValues;
            // Example: keyField "ID", keyValue "A'1" and filter "Amount>0" give "Amount>0 and
            // ID<>'A''1'"; single quotes are doubled to keep the string literal valid.
            if (deleteMode && configRow.EMGet<int>("SponsorGNID")==sponsorGNID)
            {
                string keyField = dao.GetModuleKeyField(configRow.EMGet<int>("SponsorGNID"));
                string escapedKeyValue = (keyValue ?? "").Replace("'", "''");
                if(string.IsNullOrEmpty(filter))
                {
                    filter = filter + keyField + "<>'" + escapedKeyValue + "'" ;
                }
                else
                {
                    filter = filter + " and " + keyField + "<>'" + escapedKeyValue + "'";
                }
                
            }
            // An empty filter makes Select return all rows.
            DataRow[] filterdSponsorData = tempSponsorData.Select(filter);
            
            //计算结果
            switch (mode)
            {
                //明细到明细
                case 1:
                    DetailToDetail(destRecord, destConfig, configRow, filterdSponsorData);
                    break;
                //明细到主表
                case 2:
                    DetailToMaster(destRecord, destConfig, configRow, filterdSponsorData);
                    break;
                //主表到主表
                case 3:
                    MasterToMaster(destRecord, destConfig, configRow, filterdSponsorData);
                    break;
            }
        }

        /// <summary>
        /// The filtered sponsor rows themselves are the data. With no rows the field is cleared to
        /// DBNull; otherwise the rows are copied into a clone of their table so the expression runs
        /// over them alone.
        /// </summary>
        private void MasterToMaster(DataRow destRecord, DataRow destConfig, DataRow configRow, DataRow[] filterdSponsorData)
        {

            int destGNID = destConfig.EMGet<int>("DestGNID");
            int sponsorGNID = configRow.EMGet<int>("SponsorGNID");
            string expression = configRow.EMGet<string>("Expression");
            string keyField = dao.GetModuleKeyField(destGNID);
            string keyValue = destRecord.EMGet<string>(keyField);
            string field = configRow.EMGet<string>("ReturnField");
            Type t = destRecord.Table.Columns[field].DataType;
            object calcResult = new object();

            if (filterdSponsorData.Count() == 0)
            {
                calcResult = DBNull.Value;
            }
            else
            {
                DataTable tempSponsorData = filterdSponsorData.First<DataRow>().Table.Clone();

                foreach (DataRow dr in filterdSponsorData)
                {
                    tempSponsorData.ImportRow(dr);
                }
                calcResult = CalcResult(tempSponsorData, expression, "");
                // The "continue" marker (an @@FC lookup found no row) clears the field. Any real
                // result is converted to the destination column type, e.g. a decimal sum into an
                // int column.
                calcResult = calcResult.ToString() == "continue" ? DBNull.Value : calcResult;
                if (calcResult != DBNull.Value)
                {
                    calcResult = Convert.ChangeType(calcResult, t);
                }
            }
            var temp = new Dictionary<string, object>();
            temp.Add(configRow.EMGet<string>("ReturnField"), calcResult);
            dao.UpdateModuleRecord(destGNID, keyValue, temp);
        }
        /// <summary>
        /// For each filtered sponsor row, its detail rows are loaded and merged into one table, and
        /// the expression is evaluated over all of them. With no sponsor rows the merged table
        /// stays empty, CalcResult returns DBNull and the field is cleared.
        /// </summary>
        private void DetailToMaster(DataRow destRecord, DataRow destConfig, DataRow configRow, DataRow[] filterdSponsorData)
        {
            int destGNID = destConfig.EMGet<int>("DestGNID");
            int sponsorGNID = configRow.EMGet<int>("SponsorGNID");
            int sponsorDetailGNID = configRow.EMGet<int>("SponsorDetailGNID");
            string expression = configRow.EMGet<string>("Expression");
            string field = configRow.EMGet<string>("ReturnField");
            Type t = destRecord.Table.Columns[field].DataType;
            DataTable tempSponsorData = new DataTable();
            foreach (DataRow dr in filterdSponsorData)
            {
                tempSponsorData.Merge(dao.GetDetailData(sponsorGNID, sponsorDetailGNID, dr));
            }
            object calcResult = CalcResult(tempSponsorData, expression, "");

            calcResult = calcResult.ToString() == "continue" ? DBNull.Value : calcResult;
            
            if (calcResult != DBNull.Value)
            {
                calcResult = Convert.ChangeType(calcResult, t);
            }

            string keyField = dao.GetModuleKeyField(destGNID);
            string recordID = destRecord.EMGet<string>(keyField);
            var temp = new Dictionary<string, object>();
            temp.Add(field, calcResult);
            dao.UpdateModuleRecord(destGNID, recordID, temp);
        }
        /// <summary>
        /// Each destination detail row is computed separately. D2DMap pairs SponsorDetailField with
        /// DestDetailField, and the values of that destination row become a filter, so the
        /// expression only sees the sponsor detail rows that match.
        /// </summary>
        private void DetailToDetail(DataRow destRecord, DataRow destConfig, DataRow configRow, DataRow[] sponsorData)
        {
            int destGNID = destConfig.EMGet<int>("DestGNID");
            int destDetailGNID = destConfig.EMGet<int>("DestDetailGNID");
            string field = configRow.EMGet<string>("ReturnField");
            DataTable curdestData = dao.GetDetailData(destGNID, destDetailGNID, destRecord);
            
            int sponsorGNID = configRow.EMGet<int>("SponsorGNID");
            int sponsorDetailGNID = configRow.EMGet<int>("SponsorDetailGNID");
            string expression = configRow.EMGet<string>("Expression");
            DataTable tempSponsorData = new DataTable();
            foreach (DataRow dr in sponsorData)
            {
                tempSponsorData.Merge(dao.GetDetailData(sponsorGNID, sponsorDetailGNID, dr));
            }

            string curDetailMap = configRow.EMGet<string>("D2DMap");


            string keyField = dao.GetModuleKeyField(destDetailGNID);
            foreach (DataRow dr in curdestData.Rows)
            {

                Type t = dr.Table.Columns[field].DataType;
                string connection=EMCustomQueryCondition.GetQueryConditionByFieldMap(dr, curDetailMap, "SponsorDetailField", "DestDetailField", 0).WhereConditionWithValues;

                object calcResult = CalcResult(tempSponsorData, expression, connection);

                // The row is written when the result is DBNull (no sponsor detail data) or a real
                // value. A "continue" result leaves that destination row unchanged, whereas the
                // master modes clear the field.
                if (calcResult==DBNull.Value || calcResult.ToString() != "continue")
                {
                    if (calcResult != DBNull.Value)
                    {
                        calcResult = Convert.ChangeType(calcResult, t);
                    }

                    string recordID = dr.EMGet<string>(keyField);

                    var temp = new Dictionary<string, object>();
                    temp.Add(configRow.EMGet<string>("ReturnField"), calcResult);
                    dao.UpdateModuleRecord(destDetailGNID, recordID, temp);
                }
                
            }
            
            
        }
        /// <summary>
        /// 根据连接字段获取数据
        /// </summary>
        private string GetQueryValue(DataRow destRecord, DataRow configRow)
        {
            // ConnectionMap is XML; only the inner text of DestField is read here, and the value
            // of that field in the destination record is returned as a string.
            string xml = configRow.EMGet<string>("ConnectionMap");
            XmlDocument x = new XmlDocument();
            x.LoadXml(xml);

            string curDestField = XmlOperator.GetInnerText(x, "DestField");
            return destRecord.EMGet<string>(curDestField);
        }
        /// <summary>
        /// Uses the first detail config row for this sponsor; its ConnectionMap maps DestField to
        /// SponsorField, with values from the first input row. Destination rows matching that
        /// filter are reduced by ProcessAP with the master AmbiguityPolicy, and a row is returned
        /// only when exactly one remains.
        /// </summary>
        private DataRow FetchDestRecord(int destGNID, DataTable curDetailConfig, DataRow curMasterConfig)
        {
            string ap = curMasterConfig.EMGet<string>("AmbiguityPolicy");
        
            DataRow[] rows=curDetailConfig.Select("SponsorGNID='" + sponsorGNID.ToString() + "'");
      
            if(rows.Count()>0)
            {
                string connectionMap=rows[0].EMGet<string>("ConnectionMap");
                string filter = EMCustomQueryCondition.GetQueryConditionByFieldMap(curInputData.Rows[0], connectionMap, "DestField", "SponsorField", 0).WhereConditionWithValues;
            
                DataTable tempDestData=dao.GetModuleData(destGNID, filter);
                DataTable apData=TableCalcUtils.ProcessAP(tempDestData, ap);
                if(apData!=null && apData.Rows.Count==1)
                {
                    return apData.Rows[0];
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
        private bool ValidateTrigger(DataTable curConfigTable)
        {
            // Only the first matching config row's TriggerCondition is used; the method returns
            // true when that condition selects at least one input row.
            DataRow[] rows=curConfigTable.Select("SponsorGNID='" + sponsorGNID.ToString() + "'");
            if (rows.Count() == 0)
            {
                return false;
            }
            else
            {
                string triggerCondition=rows[0].EMGet<string>("TriggerCondition");
                string condition= EMCustomQueryCondition.GetConditionByEMConditionXml(triggerCondition).WhereConditionWithValues;

                

                DataRow[] curInputRows = curInputData.Select(condition);
                if(curInputRows.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            
        }
        /// <summary>
        /// Checks every piece instead of stopping at the first gap, so Message can list several
        /// missing items. The first check assigns Message and the later ones append to it.
        /// </summary>
        private bool ValidateData()
        {
            bool flag 
                = true;
            if (masterConfig == null || masterConfig.Tables.Count == 0 || masterConfig.Tables[0].Rows.Count == 0)
            {
                Message = "未找到主配置数据。";
                flag = false;
            }
            if (detailConfig == null || detailConfig.Tables.Count == 0)
            {
                Message += "未找到明细配置数据。";
                flag = false;
            }
            else
            {
                foreach (DataTable dt in detailConfig.Tables)
                {
                    if (dt.Rows.Count == 0)
                    {
                        Message = Message + "未找到" + dt.TableName + "的明细配置数据。";
                        flag = false;
                    }
                }
            }
            if (curInputData.Rows.Count == 0)
            {
                Message += "未找到当前记录数据。";
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 根据表达式计算结果
        /// </summary>
        /// <param name="expression">表达式，可以为普通计算表达式，或者是返回某一行数据的表达式</param>
        private object CalcResult(DataTable dt,string expression,string filter)
        {
            // An empty table yields DBNull. An expression containing "@@FC" is split on '|', and
            // its second part names a field: "@@FC|Price" returns Price from the first row
            // matching the filter, or "continue" when none match. Any other expression goes to
            // Compute, e.g. "Sum(Amount)" with filter "ItemID='X'".
            if (dt.Rows.Count > 0)
            {
                
                
                
                if (expression.Contains("@@FC"))
                {
                    string field = expression.Split('|').ElementAt<string>(1);
                    DataRow[] rows = dt.Select(filter);
                    if (rows.Count() > 0)
                    {
                        return rows[0][field];
                    }
                    else
                    {
                        return "continue";
                    }
                }
                else
                {
                    return dt.Compute(expression, filter);
                }
            }
            else
            {
                return DBNull.Value;
            }
      
        }
        /// <summary>
        /// Configuration is loaded first, then the sponsor's current record; ValidateData later
        /// checks both.
        /// </summary>
        private void Init()
        {
            InitConfigData();
            InitOtherData();
        }
        private void InitConfigData()
        {
            masterConfig = dao.GetMasterConfigBySponsor(sponsorGNID);
            // Master and detail configuration are both selected by the sponsor GNID given to the
            // constructor.
            detailConfig = dao.GetAllDetailConfigBySopnsor(sponsorGNID);
        }
        /// <summary>
        /// 初始化当前记录数据
        /// </summary>
        private void InitOtherData()
        {
            
            // Loads the sponsor's record by keyValue; in delete mode this still runs, while the
            // record itself is filtered out of the sponsor data in CalcSingleModule.
            curInputData = dao.GetModuleDataByKeyValue(sponsorGNID, keyValue);

        }
    }
}
