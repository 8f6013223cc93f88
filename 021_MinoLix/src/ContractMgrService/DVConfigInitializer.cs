/*
 * Rebuilds a table of per-module feature flags. ClearData runs first, so each run starts from an
 * empty table; then every row of the system module list yields one ModuleDVConfigManager record.
 * Most flags come from CheckResult, which asks whether the module id appears in a given column of
 * a given configuration table. The stock flag is the exception: DetailCheckJXC goes through the
 * module's detail tables, using a detail list loaded once before the loop. All lookups share the
 * single DAO held by the instance.
 */
using System.Linq;
using System.Data;
using MinoLix.DAL.EMDvManage;

namespace ContractMgrService
{
    public class DVConfigInitializer
    {
        /// <summary>
        /// Shared by the clear, the list reads, every CheckResult query and every insert.
        /// </summary>
        private DVConfigInitializerDAO dao = new DVConfigInitializerDAO();

        /// <summary>
        /// If the module list comes back empty, the table is left empty, because ClearData has
        /// already run.
        /// </summary>
        public void LoadModuleConfigManage()
        {
            //先清空EMModuleDVConfigManager表中的数据
            ClearData();

            //查询系统的功能列表
            DataSet dsModuleList = dao.GetSysModuleList();
            //查询功能所关联的功能的列表
            DataSet emSysmoduleListDetailDs = dao.GetEMSysModuleDetailList();
            //查询系统设置所有的功能列表中的数据是否在其他的配置表中配置，以确定一些参数的true or false
            if (!dsModuleList.IsEmptyRows())
            {
                //遍历sysModuleList 
                foreach (DataRow dr in dsModuleList.Tables[0].Rows)
                {
                    // Each flag below asks whether this id occurs in the named column of the named
                    // table, so one module costs roughly two dozen queries.
                    int gnid = dr.EMGet<int>("功能编号");
                    bool isCheckLevel = CheckResult(gnid, "EMCheckLevel", "MainGNID");

                    bool isExpressionCalculate = CheckResult(gnid, "EMExpressionCalculate", "EMGNID");

                    bool isDateValidate = CheckResult(gnid, "EMModuleDateValidateConfig", "GNID");

                    bool isComplexCalc = CheckResult(gnid, "EMModuleRelationTableComplexCalculateConfig", "EMGNID");

                    bool isExecProc = CheckResult(gnid, "EMModuleExecProcedureConfig", "EMGNID");

                    bool isTableCalc = CheckResult(gnid, "EMTablesCalcDetailView", "SponsorGNID");

                    bool isAutoFill = CheckResult(gnid, "EMAutoFillDataTableMap", "GNID");
                   
                    bool isModuleCalculate = CheckResult(gnid, "EMRelationModuleCalculateFieldConfig", "EMGNID");

                    bool registerJscript = CheckResult(gnid, "EMCheckRelationFieldIsNullAndValConfig", "EMGNID");

                    bool allowCalExchangeRate = CheckResult(gnid, "EMAgiotage", "GNID");

                    bool allowCreatorWordBookMarkTemplateBtn = CheckResult(gnid, "EMModuleWordTemplateBtnConfig", "GNID");

                    bool allowCreatorTHMLTemplateBtn = CheckResult(gnid, "EMModuleHTMLTemplateBtnConfig", "GNID");

                    bool allowCreatorImportHostoryBtn = CheckResult(gnid, "SysCiteBillConfig", "主功能编号");
                    
                    bool allowLoadFixDefaultValue = CheckResult(gnid, "EMDefaultDataConfig", "GNID");
                     
                    bool allowCreatorImportWordTemplateBtn = CheckResult(gnid, "EMTemplateImportConfig", "DestFunID");

                    bool allowCreatorSignBtn = CheckResult(gnid, "EMWebModuleBadgeBtnConfig", "GNID");

                    bool allowCheckedResourceUse = CheckResult(gnid, "EMResourceCheckedConfig", "GNID");

                    // The stock flag is the only one that uses the detail list read before the
                    // loop instead of querying its own table.
                    bool isCalculateStorage = DetailCheckJXC(gnid, emSysmoduleListDetailDs);

                    bool allowCreateDetailAlterationBtn = CheckResult(gnid, "EMDetailAlterationConfig", "SourceGNID");

                    // True if the id appears in either column; because of ||, the second query
                    // runs only when the first finds nothing.
                    bool existBudgetConfig = CheckResult(gnid, "EMBudgetcfgdetailView", "controlledgnid") ||
                        CheckResult(gnid, "EMBudgetcfgdetailView", "mcmastergnid");

                    // Same either-column rule as the budget flag, here over the plan and
                    // alteration columns.
                    bool isExistGanttConfig = CheckResult(gnid, "EMPlanTaskTurnOnConfigView", "PlanGNID") ||
                        CheckResult(gnid, "EMPlanTaskTurnOnConfigView", "AlterGNID");

                    bool isExistAutoAssociateConfig = CheckResult(gnid, "EMAutoHandOverDataConfig", "GNID");

                    ModuleDVConfigManager moduleDs = new ModuleDVConfigManager()
                    {
                        GNID = gnid,
                        IsAutoFill = isAutoFill,
                        IsCheckLevel = isCheckLevel,
                        IsComplexCalc = isComplexCalc,
                        IsDateValidate = isDateValidate,
                        IsExecProc = isExecProc,
                        IsExpressionCalculate = isExpressionCalculate,
                        IsModuleCalculate = isModuleCalculate,
                        IsTableCalc = isTableCalc,
                        IsCalculateStorage = isCalculateStorage,
                        RegisterJscript = registerJscript,
                        AllowCalExchangeRate = allowCalExchangeRate,
                        AllowCreatorWordBookMarkTemplateBtn = allowCreatorWordBookMarkTemplateBtn,
                        AllowCreatorTHMLTemplateBtn = allowCreatorTHMLTemplateBtn,
                        AllowCreatorImportHostoryBtn = allowCreatorImportHostoryBtn,
                        AllowLoadFixDefaultValue = allowLoadFixDefaultValue,
                        AllowCreatorImportWordTemplateBtn = allowCreatorImportWordTemplateBtn,
                        AllowCreatorSignBtn = allowCreatorSignBtn,
                        AllowCheckedResourceUse = allowCheckedResourceUse,
                        AllowCreateDetailAlterationBtn = allowCreateDetailAlterationBtn,
                        IsExistBudgetScheme = existBudgetConfig,
                        IsExistGanttConfig = isExistGanttConfig,
                        IsExistAutoAssociateConfig = isExistAutoAssociateConfig
                    };

                    // One insert per module row, so a module id listed twice in the module list is
                    // inserted twice.
                    dao.InsertData(moduleDs);
                }
            }
        }


        /// <summary>
        /// 如果功能设置有明细，且明细在库存销售管理配置表中配置，则设置为true，否则为false
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="sysmoduleDetailDs"></param>
        private bool DetailCheckJXC(int gnid, DataSet sysmoduleDetailDs)
        {
            // Stays false when the detail list is empty, when the module has no detail rows, or
            // when none of its details is in StockAndSellManageConfig.
            bool result = false;
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(sysmoduleDetailDs))
            {
                //取主表关联的明细表记录
                DataRow[] drs = sysmoduleDetailDs.Tables[0].Select("MasterTableGNID='" + gnid + "'");
                if (drs.Length > 0)
                {
                    bool tmpASFlag = false;
                    foreach (DataRow dr in drs)
                    {
                        // int.Parse throws if DetailTableGNID is not numeric. The loop stops at
                        // the first configured detail, so with details 31 and 32, a match on 31
                        // means 32 is never queried.
                        tmpASFlag = CheckResult(int.Parse(dr["DetailTableGNID"].ToString()), "StockAndSellManageConfig", "GNID");
                        if (tmpASFlag) break;
                    }
                    result = tmpASFlag;
                    
                }
            }
            
            return result;
        }


        /// <summary>
        /// 检查指定表中是否存在该功能的配置
        /// </summary>
        /// <returns>存在返回true</returns>
        private bool CheckResult(int gnid, string tableName, string field)
        {
            // One database query per call; any returned row makes the result true, and the row
            // contents are not read.
            DataSet resultDS = dao.GetTableData(tableName, field, gnid.ToString());
            if (resultDS.IsEmptyRows())
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// shanchu表中的数据
        /// </summary>
        private void ClearData()
        {
            dao.ClearData();
        }
    }
}
