/*
 * Checks a record about to be saved against rules read for its GNID. Each rule row applies either
 * to the first master row or to every detail row. A row passes when at least one row remains after
 * filtering by the rule's condition. Execute loads the rules through the DAO, checks that master
 * data exists, then walks the rules in order and stops at the first failure, leaving its text in
 * ErrorMessage. FindDataByMap, from the other part of this partial class, supplies lookup tables
 * for rules that set SearchMap or ConstraintMap.
 */
using System;
using System.Data;
using MinoLix.Util;
    
namespace ContractMgrService.ModSavingValidation
{
    /// <summary>
    /// 保存验证器
    /// </summary>
    public partial class ModSavingValidator
    {
        /// <summary>
        /// Master data; master-mode rules check only the first row of its first table, and an empty
        /// MasterDS fails validation.
        /// </summary>
        DataSet MasterDS;
        /// <summary>
        /// Detail rows, checked one by one by detail-mode rules; the two-argument constructor gives
        /// it one empty table.
        /// </summary>
        DataSet DetailDS;
        /// <summary>
        /// Rule rows for GNID, filled by GetConfigData at the start of each Execute and null before
        /// that.
        /// </summary>
        DataSet ConfigDS;
        /// <summary>
        /// Created in each constructor; its GetConfig supplies the rule DataSet.
        /// </summary>
        ModSavingValidationDAO dao;

        /// <summary>
        /// GNID
        /// </summary>
        public int GNID { get; private set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// 保存验证器
        /// </summary>
        /// <param name="gnid">gnid</param>
        /// <param name="masterDS">主数据</param>
        /// <param name="detailDS">从数据</param>
        public ModSavingValidator(int gnid, DataSet masterDS, DataSet detailDS)
        {
            GNID = gnid;
            MasterDS = masterDS;
            DetailDS = detailDS;
            dao = new ModSavingValidationDAO();
        }

        /// <summary>
        /// 保存验证器
        /// </summary>
        /// <param name="gnid">gnid</param>
        /// <param name="masterDS">主数据</param>
        public ModSavingValidator(int gnid, DataSet masterDS)
        {
            GNID = gnid;
            MasterDS = masterDS;
            // The empty table keeps DetailDS.Tables[0] valid, so detail-mode rules iterate zero
            // rows and pass.
            DetailDS = new DataSet("Table");
            DetailDS.Tables.Add(new DataTable());
            dao = new ModSavingValidationDAO();
        }

        /// <summary>
        /// 验证保存规则
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            // Must come first: ConfigDS is only set here, and every later step reads it.
            GetConfigData();

            // With no rules there is nothing to check, so the save is allowed even before the
            // master data is looked at.
            if (ConfigDS.IsEmptyRows())
                return true;

            // An empty master DataSet returns false with the message from ValidateData, without
            // running any rule.
            if (ValidateData())
            {
            
                // Rules run in table order; a rule whose Mode is neither MasterModel nor
                // DetailModel is skipped.
                foreach (DataRow configDR in ConfigDS.Tables[0].Rows)
                {
                    if (configDR.EMGet<int>("Mode") == (int)ModelType.MasterModel)
                    {
                        try
                        {
                            // A false result has already set ErrorMessage inside ValidateOneRow,
                            // so it is returned as is.
                            if(ValidateOneRow(MasterDS.Tables[0].Rows[0], configDR) == false)
                                return false;
                        }
                        catch (CustomValueNotFoundException ex)
                        {
                            // A CustomValueNotFoundException is logged and its message becomes
                            // ErrorMessage; other exceptions pass out of Execute.
                            ErrLogger.Error(ex.Message);
                            ErrorMessage = ex.Message;
                            return false;
                        }
                    }
                    else if (configDR.EMGet<int>("Mode") == (int)ModelType.DetailModel)
                    {
                        // Every detail row must pass. With rows A, B and C where B fails, the
                        // method returns false with B's message and C is never checked.
                        foreach (DataRow toValidateData in DetailDS.Tables[0].Rows)
                        {
                            try
                            {
                                if (ValidateOneRow(toValidateData, configDR) == false)
                                    return false;
                            }
                            catch (CustomValueNotFoundException ex)
                            {
                                ErrLogger.Error(ex.Message);
                                ErrorMessage = ex.Message;
                                return false;
                            }
                        }
                    }
                }

                // Reached only when every applicable rule passed for every row it covers.
                return true;
            
            }
            return false;
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            if (MasterDS.IsEmptyRows())
            {
                ErrorMessage = "主数据为空！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取规则数据
        /// </summary>
        private void GetConfigData()
        {
            ConfigDS = dao.GetConfig(GNID);
        }

        /// <summary>
        /// 验证一行数据
        /// </summary>
        /// <param name="toValidateData">待验证数据</param>
        /// <param name="configDR">验证规则</param>
        /// <returns></returns>
        private bool ValidateOneRow(DataRow toValidateData, DataRow configDR)
        {
            // Used only as a prefix of the error text in the two lookup branches.
            string constraintFunName = configDR.EMGet<string>("ConstraintFunName");

            # region 没有查询表 则 直接验证本地条件即可
            // Three cases follow. With no maps, the row itself is filtered. With only
            // ConstraintMap, the constraint table is looked up from this row. With a SearchMap, a
            // search table is looked up first and the constraint table is then found from its
            // result.
            if (string.IsNullOrEmpty(configDR.EMGet<string>("SearchMap")) && string.IsNullOrEmpty(configDR.EMGet<string>("ConstraintMap")))
            {
                DataTable tempValidateDataTable = new DataTable();
                // Clone copies only the schema, so the table holds just this one imported row and
                // filtering cannot touch the source data.
                tempValidateDataTable = toValidateData.Table.Clone();
                tempValidateDataTable.ImportRow(toValidateData);
                // ConstraintCondition holds an XML condition; WhereConditionWithValues gives the
                // filter text that is also shown in the error message.
                string localConstraintCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(configDR.EMGet<string>("ConstraintCondition")).WhereConditionWithValues;
            
                tempValidateDataTable.RemoveRecordsNotInFilter(localConstraintCondition);
                // The row passes when it survives the filter.
                if (tempValidateDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    ErrorMessage ="不能满足以下条件："+localConstraintCondition;
                    return false;
                }
            }
            # endregion

            if (string.IsNullOrEmpty(configDR.EMGet<string>("SearchMap")))
            {
                // The constraint lookup is keyed on values from the row under validation.
                DataSet allConstraintDataSet = FindDataByMap(toValidateData, configDR.EMGet<string>("ConstraintMap"), configDR.EMGet<string>("ConstraintTableName"));
                string constraintCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(configDR.EMGet<string>("ConstraintCondition")).WhereConditionWithValues;
                allConstraintDataSet.Tables[0].RemoveRecordsNotInFilter(constraintCondition);

                // Any constraint row left after filtering is enough to pass.
                if (allConstraintDataSet.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    ErrorMessage = constraintFunName + "不能满足以下条件：" + constraintCondition;
                    return false;
                }
            }
            else
            {
                DataSet searchResultDataSet = FindDataByMap(toValidateData, configDR.EMGet<string>("SearchMap"), configDR.EMGet<string>("SearchTableName"));

                // Only the first search row keys the constraint lookup, so the search must return
                // at least one row.
                DataRow searchResultDataRow = searchResultDataSet.Tables[0].Rows[0];
                // Here ConstraintMap takes its values from the search row, not from the row under
                // validation.
                DataSet allConstraintDataSet = FindDataByMap(searchResultDataRow, configDR.EMGet<string>("ConstraintMap"), configDR.EMGet<string>("ConstraintTableName"));
                string constraintCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(configDR.EMGet<string>("ConstraintCondition")).WhereConditionWithValues;
                allConstraintDataSet.Tables[0].RemoveRecordsNotInFilter(constraintCondition);

                if (allConstraintDataSet.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    ErrorMessage = constraintFunName + "不能满足以下条件：" + constraintCondition;
                    return false;
                }
            }
        }

    }

    /// <summary>
    /// 自定义值未找到异常
    /// </summary>
    public class CustomValueNotFoundException : Exception
    {
        /// <summary>
        /// The three constructors mirror those of Exception; Execute turns this exception into a
        /// false result carrying its message.
        /// </summary>
        public CustomValueNotFoundException()
        {
        }

        public CustomValueNotFoundException(string errMsg)
            : base(errMsg)
        {
        }

        public CustomValueNotFoundException(string errMsg, Exception innerException)
            : base(errMsg, innerException)
        {
        }
    }
}
