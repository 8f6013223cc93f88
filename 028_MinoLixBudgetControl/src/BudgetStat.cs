/*
 * Computes budget usage per target row. For each target record it sums the goal field over the
 * controlled records tied to that record, then reports spent and available amounts in a copy of
 * the target table with two extra decimal columns. BudgetController calls the static methods with
 * a ready-made BudgetCtrlDataContext. An instance builds its own context through Init, either from
 * a schema id and master key or from controlled-module data, and returns the statistics together
 * with the configuration and master record as a DataSet. Init must run before GetStatSummaryInfo
 * or RemoveColumns, which read the master configuration from DataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MinoLix.Util;

namespace MinoLix.BudgetControl
{
    public class BudgetStat
    {
        /// <summary>
        /// Fixed names of the two statistic columns; configuration changes only their captions.
        /// </summary>
        public const string BudgetSpentColName = "BudgetSpent";
        public const string BudgetAvailableColName = "BudgetAvailable";

        /// <summary>
        /// Populated by Init in this order: master configuration, controlled configurations, master
        /// record, target rows.
        /// </summary>
        public BudgetCtrlDataContext DataContext;
        private BudgetControllerDAO dao;

        /// <summary>
        /// 计算影子统计表,不排除指定记录
        /// </summary>
        /// <param name="context"></param>
        /// <param name="mcSpecTargetRecord">当为null时，将计算所有的指标记录</param>
        /// <param name="filterGenerator"></param>
        /// <returns></returns>
        public static DataTable CalculateStat(BudgetCtrlDataContext context, DataRow mcSpecTargetRecord, FilterGenerator<DataTable> filterGenerator)
        {
            // Available is the target row's goal value minus what the controlled records already
            // use. For example, a goal of 1000 with sums of 300 and 200 from two controlled tables
            // gives spent 500 and available 500.
            string goalField = context.MasterControlCfg["goalfield"].EMToString();

            DataTable dt = BuildVirtualStatTable(context);

            foreach (DataRow dr_TargetRecord in context.MCTargetRecords.Rows)
            {
                // The specific record is matched by reference, so it must be a row object from
                // context.MCTargetRecords itself; an equal-valued row from another table matches
                // nothing.
                if (mcSpecTargetRecord != null)
                {
                    //只计算指标记录集中的指定记录
                    if (dr_TargetRecord != mcSpecTargetRecord)
                        continue;
                }
                // The two zeros fill the BudgetSpent and BudgetAvailable columns that
                // BuildVirtualStatTable appends after the cloned target columns, which keeps
                // ItemArray positions aligned.
                List<object> objects = new List<object>(dr_TargetRecord.ItemArray);
                objects.Add(0);
                objects.Add(0);
                DataRow dr_StatInfo = dt.LoadDataRow(objects.ToArray(), LoadOption.OverwriteChanges);

                DataSet dt_ControlledRecords = null;
                try
                {
                    // A DataException from the lookup is rethrown with the context's configuration
                    // details attached by GetDetailBCException.
                    dt_ControlledRecords = BudgetControlHelper.FindControlledRecord(context.MCMasterRecord, dr_TargetRecord, context.ControlledCfgs);
                }
                catch (DataException ex)
                {
                    //将配置原信息与异常信息串联
                    throw BudgetControlException.GetDetailBCException(ex.Message, context);
                }

                //计算指标记录中都指标字段的值
                decimal goalValue = dr_TargetRecord.EMGet<decimal>(goalField);
                //计算受控记录中已经控制了的预算资源
                decimal budgetSpent = CalcSchemaBudgetSpent(context, dt_ControlledRecords, filterGenerator);

                dr_StatInfo[BudgetSpentColName] = budgetSpent;
                dr_StatInfo[BudgetAvailableColName] = goalValue - budgetSpent;

            }
            return dt;
        }

        /// <summary>
        /// 创建影子统计计算表
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static DataTable BuildVirtualStatTable(BudgetCtrlDataContext context)
        {
            // Captions come from the master configuration, with the fixed column names passed as
            // the fallback argument. The table starts as an empty schema clone of the target rows.
            string budgetSpentFieldCaption = context.MasterControlCfg["budgetspentfieldcaption"].EMTo<string>(BudgetSpentColName);
            string budgetAvailableFieldCaption = context.MasterControlCfg["budgetavailablefieldcaption"].EMTo<string>(BudgetAvailableColName);

            //创建数据表
            DataTable dt = context.MCTargetRecords.Clone();

            //创建影子统计列
            dt.Columns.Add(new DataColumn()
            {
                ColumnName = BudgetSpentColName,
                Caption = budgetSpentFieldCaption,
                DataType = typeof(decimal)
            });
            dt.Columns.Add(new DataColumn()
            {
                ColumnName = BudgetAvailableColName,
                Caption = budgetAvailableFieldCaption,
             DataType=typeof(decimal)
            });
            return dt;
        }

        //计算某一受控配置记录的预算表中已经花费的预算
        //举例说明：一份人员离职申请单可能对应多份后续业务表单，这里将这些后续业务表单集合即schema
        //计算这个schema已经花费的预算资源
        public static decimal CalcSchemaBudgetSpent(BudgetCtrlDataContext context, DataSet allControlledRecords, FilterGenerator<DataTable> filterGenerator)
        {
            // Adds up the per-table sums across every controlled table in the set; an empty set
            // gives 0.
            decimal schemaBudgetSpent= 0;
            foreach (DataTable dt in allControlledRecords.Tables)
            {
                decimal partOfBudgetSpent= CalcPartOfBudgetSpent(context,dt, filterGenerator);
                schemaBudgetSpent += partOfBudgetSpent;
            }
            return schemaBudgetSpent;
        }

        public static decimal CalcPartOfBudgetSpent(BudgetCtrlDataContext context, DataTable controlledRecs, FilterGenerator<DataTable> filterGenerator)
        {
            // The controlled configuration is found by matching controlledgnid to the table name
            // set by FindControlledRecord; First throws InvalidOperationException if none matches.
            decimal budgetSpentOfthisTable = 0;

            //寻找对应这张表的受控配置记录
            DataRow dr_DetailCfg = context.ControlledCfgs.AsEnumerable().
                Where(cfg=>cfg.EMGet<string>("controlledgnid") == controlledRecs.TableName).First();

            //获取目标字段
            string goalfield = dr_DetailCfg.EMGet<string>("goalfield");
            string controlledModuleKeyField = dr_DetailCfg.EMGet<string>("controlledmodulekeyfield");

            // The caller's generator may return a DataTable filter expression, such as one
            // excluding the record being edited; a null generator or an empty filter sums every
            // row.
            string filter = string.Empty;
            if(filterGenerator!=null)
            {
                filter = filterGenerator(controlledRecs);
            }

            // Compute returns the Sum as an object. When its text does not parse as a decimal,
            // TryParse leaves the result at 0, so a non-numeric result contributes nothing instead
            // of failing.
            decimal.TryParse(controlledRecs.Compute(StringExtension.EMFormat("Sum({0})", goalfield),  filter).EMToString(), out budgetSpentOfthisTable);
            return budgetSpentOfthisTable;
        }

        /// <summary>
        /// Creates an empty context. Init fills it, so the instance must go through
        /// CalcStatFromMaster or CalcStatFromControlled before other members can be used.
        /// </summary>
        public BudgetStat()
        {
            DataContext = new BudgetCtrlDataContext();
            dao = new BudgetControllerDAO();
           
        }

        #region Public Method
        /// <summary>
        /// Lists the three column names to total: the configured goal field and the two statistic
        /// columns. DataContext.MasterControlCfg must already be loaded.
        /// </summary>
        public DataTable GetStatSummaryInfo()
        {
            DataTable dt = new DataTable("TotalSummaryFields")
            {
                Columns = 
                {
                    "TotalSummaryFieldName"
                },
                Rows = 
                {
                    new object[]{DataContext.MasterControlCfg["goalfield"].EMToString()},
                    new object[]{BudgetSpentColName},
                    new object[]{BudgetAvailableColName}
                }
            };
            return dt;
        }

        /// <summary>
        /// 根据主控表中的数据计算预算统计数据
        /// </summary>
        /// <param name="schemaId"></param>
        /// <param name="keyFieldValue"></param>
        public DataSet CalcStatFromMaster(int schemaId, string keyFieldValue)
        {
            // Passing null for both the target record and the filter computes every target row
            // with no exclusion. The configuration and master tables are added as copies, so the
            // returned DataSet holds its own instances and cannot clash with any DataSet the
            // originals belong to.
            DataSet dataSet = new DataSet();

            // Init must run first, because CalculateStat and the copies below read all four parts
            // of DataContext.
            Init(schemaId, keyFieldValue);

            //计算统计数据
            DataTable statInfo = CalculateStat(DataContext, null, null);
            statInfo.TableName = "BudgetStatInfo";
            // Columns are trimmed and reordered only after calculation, so trimming never affects
            // the computed values.
            RemoveColumns(statInfo);

            dataSet.Tables.Add(statInfo);
            dataSet.Tables.Add(GetStatSummaryInfo());

            //主控配置记录
            DataTable mstConfigTemp = DataContext.MasterControlCfg.Table.Copy();
            mstConfigTemp.TableName = "MasterControlCfg";
            dataSet.Tables.Add(mstConfigTemp);

            //受控配置表集合
            DataTable cldConfigTemp = DataContext.ControlledCfgs.Copy();
            cldConfigTemp.TableName = "ControlledCfgs";
            dataSet.Tables.Add(cldConfigTemp);

            //主控记录
            DataTable mstMasterRecordTemp = DataContext.MCMasterRecord.Table.Copy();
            mstMasterRecordTemp.TableName = "MCMasterRecord";
            dataSet.Tables.Add(mstMasterRecordTemp);

            return dataSet;
        }

        //初始化主控配置
        private void initMasterCfg(int schemaId)
        {
            DataTable dt_MasterCfgs = dao.GetMasterCfg(schemaId);

            // Exactly one master configuration per schema is required; zero or several rows throw.
            if (dt_MasterCfgs.Rows.Count != 1)
            {
                throw new Exception("");
            }

            DataRow dr_MasterCfg = dt_MasterCfgs.Rows[0];
            DataContext.MasterControlCfg = dr_MasterCfg;
        }

        //初始化受控配置表
        private void initControlledCfg(int schemaId)
        {
            // The controlled configuration table is stored whole. An empty table is not rejected
            // here; FindControlledRecord rejects it once a target row is processed.
            DataTable dt_ControlledCfgs = dao.GetControlledCfg(schemaId);
            DataContext.ControlledCfgs = dt_ControlledCfgs;
        }

        private void initMasterRecord(int schemaId, string keyFieldValue)
        {
            // The master record is fetched by key, then the configured mcmasterfilter is applied
            // in memory. The key must identify exactly one record that also passes that filter.
            string mcMasterViewName = DataContext.MasterControlCfg["mcmasterviewname"].EMToString();
            string mcMasterKeyFieldName = DataContext.MasterControlCfg["mcmasterkeyfieldname"].EMToString();

            string filter = EMCustomQueryCondition.GetConditionByEMConditionXml(DataContext.MasterControlCfg["mcmasterfilter"].EMToString()).WhereConditionWithValues;

            EMCustomQueryCondition condition = new EMCustomQueryCondition();
            condition.WhereCondition = StringExtension.EMFormat("{0}=@{0}", mcMasterKeyFieldName);
            condition.ConditionParams.Add("@" + mcMasterKeyFieldName, keyFieldValue);
            DataTable dt_MasterRecords = dao.GetRecord(mcMasterViewName, condition);

            dt_MasterRecords.RemoveRecordsNotInFilter(filter);

            //未能定位到主记录，抛出异常
            if (dt_MasterRecords.Rows.Count != 1)
            {
                throw new Exception(StringExtension.EMFormat("主键为{0}的记录不是主控记录！", keyFieldValue));
            }

            DataContext.MCMasterRecord = dt_MasterRecords.Rows[0];
        }

        private void initTargetRecords()
        {
            // Depends on MasterControlCfg and MCMasterRecord being set, which is why it runs last
            // in Init.
            DataTable dt_MCTargetRecords = BudgetControlHelper.FindMCTargetRecord(DataContext.MasterControlCfg, DataContext.MCMasterRecord);
            DataContext.MCTargetRecords = dt_MCTargetRecords;
        }

        private void Init(int schemaId, string keyValue)
        {
            // Order matters: the master configuration supplies the view, key field and filter for
            // the master record, and the master record drives the target lookup.
            initMasterCfg(schemaId);
            initControlledCfg(schemaId);
            initMasterRecord(schemaId, keyValue);
            initTargetRecords();
        }

        #region 提取数据类型
        /// <summary>
        /// 根据受控表的信息统计预算
        /// </summary>
        /// <param name="schemaId"></param>
        /// <param name="controlledGNID"></param>
        /// <param name="extraData">用于生成过滤字符串</param>
        /// <returns></returns>
        public DataSet CalcStatFromControlled(int schemaId, int controlledGNID, Dictionary<string, object> extraData)
        {
            // Among this gnid's controlled configurations, exactly one must belong to the
            // requested schema; -1 is passed as the fallback when reading schemaid.
            DataTable dt_ControlledCfgs = dao.GetControlledCfgByControlledgnid(controlledGNID);

            List<DataRow> drs_ControlledCfg = dt_ControlledCfgs.AsEnumerable().Where(dr => dr["schemaid"].EMTo<int>(-1) == schemaId).ToList();
            if (drs_ControlledCfg.Count != 1)
            {
                throw new BudgetControlException(StringExtension.EMFormat("通过{0}受控配置找不到schemaid为{1}的主控配置\n", controlledGNID, schemaId));
            }

            //找到主控表中的相对应的关键字段，传入汇总方法求汇总过滤字符串
            DataRow dr_ControlledCfg = drs_ControlledCfg[0];
            string mcMasterKeyFieldName = dr_ControlledCfg.EMGet<string>("mcmasterkeyfieldname");
            // The master key field name must be configured, because CalcStatFromMaster fetches the
            // master record again by this field's value.
            if (mcMasterKeyFieldName.EMIsNullOrEmpty())
            {
                throw new BudgetControlException(StringExtension.EMFormat("功能{0}存在非法的关键字段{1}！\n", controlledGNID, mcMasterKeyFieldName.EMToString()));

            }

            //当前模块的数据
            DataRow dr_ControlledData = ConvertDictToDataRow(extraData);
            //找到关键键字段的值
            DataRow dr_MasterData = BudgetControlHelper.FindMCMasterRecord(dr_ControlledCfg, dr_ControlledData);
            // The key value is turned into text and handed to CalcStatFromMaster, which reruns the
            // full Init from scratch.
            string keyFieldValue = dr_MasterData[mcMasterKeyFieldName].EMToString();

            //获取统计信息
            return CalcStatFromMaster(schemaId, keyFieldValue);
        }


       /// <summary>
       /// 根据受控表的信息统计预算
       /// </summary>
       /// <param name="schemaId"></param>
       /// <param name="controlledGNID"></param>
       /// <param name="dictStr">用于生成过滤字符串</param>
       /// <returns></returns>
        public DataSet CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr)
        {
            // The string is parsed as a JSON object into a dictionary and then handled like the
            // dictionary overload; for example, {"code":"A1","qty":5} gives the keys code and qty.
            var jss = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> dict = jss.Deserialize<Dictionary<string, object>>(dictStr);
            return CalcStatFromControlled(schemaId, controlledGNID, dict);
        }

        private static DataRow ConvertDictToDataRow(Dictionary<string, object> dict)
        {
            // Builds a one-row table from the dictionary, with one column per key. Columns are
            // created without a type, so each defaults to string. The row comes from NewRow and is
            // never added, but it still reaches its table's columns, as FindMCMasterRecord
            // requires.
            DataTable dt = new DataTable();
            foreach (string keyStr in dict.Keys)
            {
                DataColumn dc = new DataColumn(keyStr);
                //这里数据类型可以不需要，让计算机自己匹配
                dt.Columns.Add(dc);
            }
            DataRow dr = dt.NewRow();
            foreach (var item in dict)
            {
                dr[item.Key] = item.Value;
            }
            return dr;
        }


        #endregion

        //移除不需要的显示字段
        private void RemoveColumns(DataTable sourceDT)
        {
            // Keeps only the statdisplayfields columns plus the two statistic columns, reordered
            // to the list's order; an empty setting leaves the table untouched. For example,
            // columns id, code, name, amount, BudgetSpent and BudgetAvailable with the setting
            // name,code become name, code, BudgetSpent, BudgetAvailable.
            DataRow dr_masterControlCfg = this.DataContext.MasterControlCfg;
            string statDisplayFields = dr_masterControlCfg.EMGet<string>("statdisplayfields");

            if (!string.IsNullOrEmpty(statDisplayFields))
            {
                List<string> selectedCols = statDisplayFields.Split(',').ToList();
                //追加预算统计信息字段
                if (!selectedCols.Contains(BudgetSpentColName))
                {
                    selectedCols.Add(BudgetSpentColName);
                }
                if (!selectedCols.Contains(BudgetAvailableColName))
                {
                    selectedCols.Add(BudgetAvailableColName);
                }

                //选中的字段集，列顺序用到
                List<string> selectedColsToOrder = new List<string>(selectedCols.ToArray());
                //需要移除的列
                List<string> removeCols = new List<string>();

                foreach (DataColumn dc in sourceDT.Columns)
                {
                    // Columns cannot be removed while the collection is being enumerated, so their
                    // names are gathered here and removed in the next loop.
                    if (!selectedCols.Contains(dc.ColumnName))
                    {
                        //原本打算这里直接移除的，但是存在dc in dataTable，所以只能先保存这些列名，然后转到下一个循

                        //指明此列此时不按顺序移动
                        selectedColsToOrder.Remove(dc.ColumnName);

                        //将这些此时不按顺序移动的列放入待删除组
                        removeCols.Add(dc.ColumnName);
                    }
                }

                //移除不需要的列
                foreach (string removeCol in removeCols)
                {
                    sourceDT.Columns.Remove(removeCol);
                }

                //重新排序字段名
                foreach (string orderCol in selectedColsToOrder)
                {
                    // Each kept column moves to its index in the list, so the final order is
                    // statdisplayfields followed by any appended statistic columns.
                    DataColumn dc = sourceDT.Columns[orderCol];
                    //列顺序
                    dc.SetOrdinal(selectedColsToOrder.IndexOf(dc.ColumnName));
                }
            }
        }
        #endregion
    }

}
