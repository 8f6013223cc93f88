/*
 * Runs a budget check for input data coming from a controlled module. The constructor loads the
 * controlled configurations for the given gnid and keeps those whose control mode matches and
 * whose trigger condition matches the input. For each kept configuration it resolves the master
 * record and target rows into a BudgetCtrlDataContext. Validate then computes, per context, the
 * budget remaining for the input's target row and compares it with the input's goal field,
 * collecting a readable report in Message. Lookups and comparisons use only the first input row,
 * although any row can satisfy a trigger condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using MinoLix.Util;
using MinoLix.EMData;

namespace MinoLix.BudgetControl
{
    public class BudgetController
    {
        /// <summary>
        /// Set when no configuration exists, and appended to by Validate for every context that
        /// exceeds its budget; nothing resets it between calls.
        /// </summary>
        public string Message;
        /// <summary>
        /// Compared in lower case with "edit" to decide whether the input record is already stored
        /// and must be left out of the spent sum.
        /// </summary>
        public string OpenType;

        private DataTable inputData;
        private int inputControlledGNID;

        #region Property

        private BudgetControllerDAO dao = new BudgetControllerDAO();

        public ISysModuleDetailMeta SysMetaConfigManager = new SysMetaConfigManager();

        //是否存在配置
        public bool ExistConfigs = true;

        /// <summary>
        /// Filled once by the constructor; Validate walks it in configuration order.
        /// </summary>
        private List<BudgetCtrlDataContext> bcDataContextList = new List<BudgetCtrlDataContext>();
        #endregion

        #region Function
        public BudgetController(int controlledGNID, DataTable piInputData,string openType, EnumControlMode piControlMode)
        {
            //源数据表
            inputData = piInputData;
            //调用预算控制的模块的GNID
            inputControlledGNID = controlledGNID;
            OpenType = openType;

            //所有调用本GNID的配置
            DataTable dt_DetailCfgs = dao.GetControlledCfgByControlledgnid(controlledGNID);

            // With no configuration at all, the controller passes everything: ExistConfigs is
            // false and Validate returns true without querying.
            if (dt_DetailCfgs.Rows.Count <= 0)
            {
                ExistConfigs = false;
                Message = "没有配置预算控制！";
                return;
            }

            //根据受控配置拼写预算控制配置环境类
            bcDataContextList.AddRange(getBCDataContextList(dt_DetailCfgs, piControlMode));
        }

        /// <summary>
        /// 执行预算控制
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // Starts as true and turns false only when some context's input value exceeds its
            // available budget. Every context is still checked, so Message lists all overruns.
            bool retVal = true;

            //不存在预算配置
            if (!ExistConfigs)
            {
                return retVal;
            }


            

            //对每一份预算配置执行验证
            foreach (BudgetCtrlDataContext context in bcDataContextList)
            {
                if (context.IsInControl == false)
                {
                    continue;
                }

                // Each context is evaluated with the controlled configuration row for this gnid,
                // whose goalfield names the input column being charged.
                DataRow dr_DetailCfg = context.GetSpecControlledCfg(inputControlledGNID);

                DataRow dr_InputData = inputData.Rows[0];
                string goalField = dr_DetailCfg.EMGet<string>("goalfield");

                //计算统计数据
                DataRow dr_Stat = calculateStat(context);

                decimal liquidationValue = dr_Stat.EMGet<decimal>("BudgetAvailable");
                decimal budgetSpent = dr_InputData.EMGet<decimal>(goalField);
                // For example, a target value of 1000 with 700 already spent leaves 300 available.
                // An input of 400 fails, while exactly 300 passes because the comparison is
                // strict.
                if (budgetSpent > liquidationValue)
                {
                    //将配置原信息与异常信息串联
                    BudgetControlException ex = BudgetControlException.GetDetailBCException(
                        StringExtension.EMFormat("{0}值超出预算.可用余量为{1}.\n", goalField, liquidationValue),
                        context);

                    Message += ex.Message;

                    Message += "指标记录\n";
                    // The report then lists the target row's value for each MCTargetModuleField in
                    // the target field map, so the user can see which budget line was exceeded.
                    DataRow dr_SpecTargetRecord = context.GetSpecTargetRecord(inputControlledGNID, dr_InputData);
                    string targetFieldMapXmlStr = dr_DetailCfg.EMGet<string>("targetfieldmap");
                    string fieldsStr = BudgetControlHelper.ExtractElementValues(targetFieldMapXmlStr, "MCTargetModuleField");

                    string[] cols = fieldsStr.Split(',');
                    foreach (string col in cols)
                    {
                        Message += StringExtension.EMFormat("  {0}:{1}\n", col, dr_SpecTargetRecord.EMGet<string>(col));
                    }
                    Message += "\n";

                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 统计预算资源
        /// </summary>
        /// <param name="context"></param>
        private DataRow calculateStat(BudgetCtrlDataContext context)
        {
            // Restricts the statistic to the single target row that matches the input, so the
            // result has at most one row. If that row is not among the context's target records,
            // the table is empty and the method throws.
            DataRow dr_SpecTargetRecord = context.GetSpecTargetRecord(inputControlledGNID, inputData.Rows[0]);

            DataTable dt_BudgetStat = BudgetStat.CalculateStat(context, dr_SpecTargetRecord,
                delegate(DataTable controlledRecs)
                {
                    //排除此时正在修改的记录的预算影子
                    string filter = string.Empty;
                    // In edit mode the input record is already stored in its own controlled table,
                    // so it is excluded from that table's sum; otherwise its stored value would be
                    // counted alongside the new one being validated. Other controlled tables get
                    // an empty filter and are summed whole.
                    if (OpenType.ToLower() == "edit" && inputControlledGNID.ToString() == controlledRecs.TableName)
                    {
                        DataRow dr_DetailCfg = context.ControlledCfgs.AsEnumerable()
                        .Where(cfg => cfg.EMGet<string>("controlledgnid") == controlledRecs.TableName).First();
                        string controlledModuleKeyField = dr_DetailCfg.EMGet<string>("controlledModuleKeyField");

                        DataRow dr_InputData = inputData.Rows[0];
                        // Single quotes in the key are doubled for the DataTable expression, so a
                        // key A'B becomes the comparison <>'A''B'.
                        filter = StringExtension.EMFormat("{0}<>'{1}'", controlledModuleKeyField, dr_InputData[controlledModuleKeyField].EMToString().Replace("'", "''"));
                    }
                    return filter;
                });

            if (dt_BudgetStat.Rows.Count <= 0)
            {
                throw BudgetControlException.GetDetailBCException("无效的计算结果！\n", context);
            }
            //过滤统计数据
            DataRow drStat = dt_BudgetStat.Rows[0];
            return drStat;
        }

        /// <summary>
        /// 根据配置现场拼写数据环境类的集合
        /// </summary>
        /// <param name="dt_DetailCfgs"></param>
        /// <returns></returns>
        private List<BudgetCtrlDataContext> getBCDataContextList(DataTable dt_DetailCfgs, EnumControlMode piControlMode)
        {
            // A context is produced only for a configuration whose controlmode equals the
            // requested mode and whose triggercondition selects at least one input row.
            List<BudgetCtrlDataContext> retList = new List<BudgetCtrlDataContext>();

            foreach (DataRow dr_DetailCfg in dt_DetailCfgs.Rows)
            {
                //只对控制模式与指定模式一致的配置生效
                if ((EnumControlMode)dr_DetailCfg.EMGet<int>("controlmode") != piControlMode)
                {
                    continue;
                }

                string whereCondition = dr_DetailCfg.EMGet<string>("triggercondition");
                EMCustomQueryCondition cond = EMCustomQueryCondition.GetConditionByEMConditionXml(whereCondition);

                if (inputData.Select(cond.WhereConditionWithValues).Length > 0)
                {                   
                    // The target field map is checked before any lookup, so a misconfigured map
                    // aborts construction with a BudgetControlException.
                    BudgetCtrlDataContext bcDataContext = new BudgetCtrlDataContext();

                    //验证目标字段
                    validateTargetFieldMap(dr_DetailCfg);

                    //使用paraID统计受控数据
                    int schemaID = dr_DetailCfg.EMGet<int>("schemaid");

                    //获取主控配置表
                    DataTable dt_MasterCfgs = dao.GetMasterCfg(schemaID);

                    //获取受控配置
                    DataTable dt_ControlledCfgs = dao.GetControlledCfg(schemaID);

                    //找到当前数据关联的主控记录
                    DataRow dr_MasterData = null;
                    DataTable dt_MCTargetRecords = null;//主控记录对应的目标记录
                    // Both the master lookup and the target lookup run against the first input
                    // row.
                    try
                    {
                        //单据数据行
                        DataRow dr_ControlledData = inputData.Rows[0];
                        //定位到数据行对应的主控记录
                        dr_MasterData = BudgetControlHelper.FindMCMasterRecord(dr_DetailCfg, dr_ControlledData);

                        dt_MCTargetRecords = BudgetControlHelper.FindMCTargetRecord(dr_DetailCfg, dr_MasterData);
                    }
                    catch (Exception e)
                    {
                        // An input with no master record is logged, and its configuration is
                        // skipped without adding a context; any other exception propagates and
                        // fails construction.
                        if (e is BCNotInControlException)
                        {
                            
                            ErrLogger.Fatal(e);
                            bcDataContext.IsInControl = false;
                            continue;
                        }
                        throw e;
                    }

                    //构造控制上下文数据
                    bcDataContext.MCMasterRecord = dr_MasterData;
                    // The schema's first master configuration row becomes this context's master
                    // control configuration.
                    bcDataContext.MasterControlCfg = dt_MasterCfgs.Rows[0];
                    //受控配置信息
                    bcDataContext.ControlledCfgs = dt_ControlledCfgs;
                    bcDataContext.MCTargetRecords = dt_MCTargetRecords;

                    retList.Add(bcDataContext);
                }
            }
            return retList;
        }

        /// <summary>
        /// 验证目标字段是否是受控模块指标字段列表中的成员
        /// </summary>
        /// <param name="dr_DetailCfg"></param>
        private void validateTargetFieldMap(DataRow dr_DetailCfg)
        {
            // Every MCTargetModuleField in targetfieldmap must appear exactly, and
            // case-sensitively, in the comma-separated targetfieldlist. For example, with the list
            // dept,year a map entry dept passes and project throws; entries are not trimmed, so
            // the list "dept, year" does not contain year.
            string fieldMapXmlStr = dr_DetailCfg.EMGet<string>("targetfieldmap");

            string[] targetfields = dr_DetailCfg.EMGet<string>("targetfieldlist").Split(',');

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(fieldMapXmlStr);

            XmlNodeList targets = MinoLix.Util.Xml.XmlOperator.GetNodeList(doc, "FieldMap");
            foreach (XmlNode t in targets)
            {
                string targetfield = t["MCTargetModuleField"].InnerText;
                if (!targetfields.Contains(targetfield))
                    throw new BudgetControlException(
                        StringExtension.EMFormat("MCTargetModuleField:{0}不存在于主控配置targetfieldlist：{1}中。",
                            targetfield, dr_DetailCfg.EMGet<string>("targetfieldlist")));
            }
        }
        #endregion
    }

    /// <summary>
    /// Thrown by FindMCMasterRecord when the input has no master record; its own type lets callers
    /// treat the input as uncontrolled instead of failing.
    /// </summary>
    public class BCNotInControlException : BudgetControlException
    {
        public BCNotInControlException()
            : base()
        {
        }

        public BCNotInControlException(string message)
            : base(message)
        {
        }
    }
}
