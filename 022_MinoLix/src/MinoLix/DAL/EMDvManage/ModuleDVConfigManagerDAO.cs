/*
 * Holds the per-module switches in ModuleDVConfigManager and the data access for module
 * configuration. DVConfigInitializerDAO reads module and field configuration and writes rows of
 * EMModuleDVConfigManageCenter. ClearData issues a delete against that table, and InsertData
 * writes one row for each ModuleDVConfigManager object. Each method that builds parameters clears
 * the inherited ParamList first, so values from an earlier call never reach the next query.
 */
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.DAL.EMDvManage
{
    /// <summary>
    /// 模块数据管理实体信息类
    /// </summary>
    public class ModuleDVConfigManager
    {
        /// <summary>
        /// Written to the 功能编号 column by InsertData.
        /// </summary>
        public int GNID { get; set; }
        /// <summary>
        /// Written to 是否检查上下级关系.
        /// </summary>
        public bool IsCheckLevel { get; set; }
        /// <summary>
        /// Written to 是否模块自计算.
        /// </summary>
        public bool IsExpressionCalculate { get; set; }
        /// <summary>
        /// Written to 是否模块日期自比较.
        /// </summary>
        public bool IsDateValidate { get; set; }
        /// <summary>
        /// Written to 是否单表模块间复杂表计算.
        /// </summary>
        public bool IsComplexCalc { get; set; }
        /// <summary>
        /// Written to 是否模块扩展存储过程.
        /// </summary>
        public bool IsExecProc { get; set; }
        /// <summary>
        /// Written to 是否主从表模块间表间计算.
        /// </summary>
        public bool IsTableCalc { get; set; }
        /// <summary>
        /// Written to 是否自动拷贝数据.
        /// </summary>
        public bool IsAutoFill { get; set; }
        /// <summary>
        /// Written to 是否单表模块间表间计算.
        /// </summary>
        public bool IsModuleCalculate { get; set; }
        /// <summary>
        /// Written to 是否计算库存.
        /// </summary>
        public bool IsCalculateStorage { get; set; }
        /// <summary>
        /// Written to 是否注册Js脚本验证.
        /// </summary>
        public bool RegisterJscript { get; set; }
        /// <summary>
        /// Written to 是否计算本币字段.
        /// </summary>
        public bool AllowCalExchangeRate{ get; set; }
        /// <summary>
        /// 表示是否生成 WORD 书签模板按钮
        /// </summary>
        public bool AllowCreatorWordBookMarkTemplateBtn { get; set; }
        /// <summary>
        /// 表示是否生成 HTML 模板按钮
        /// </summary>
        public bool AllowCreatorTHMLTemplateBtn { get; set; }
        /// <summary>
        /// 表示是否生成 历史数据导入按钮
        /// </summary>
        public bool AllowCreatorImportHostoryBtn { get; set; }
        /// <summary>
        /// 加载有固定默认值
        /// </summary>
        public bool AllowLoadFixDefaultValue { get; set; }
        /// <summary>
        /// 生成导入 Word 模板
        /// </summary>
        public bool AllowCreatorImportWordTemplateBtn { get; set; }
        /// <summary>
        /// 表示是否生成 所有者签章按钮
        /// </summary>
        public bool AllowCreatorSignBtn { get; set; }
        /// <summary>
        /// 是否检查组织资源使用状态
        /// </summary>
        public bool AllowCheckedResourceUse { get; set; }
        /// <summary>
        /// 是否生成确定变更按钮
        /// </summary>
        public bool AllowCreateDetailAlterationBtn { get; set; }
        /// <summary>
        /// 是否存在预算控制方案
        /// </summary>
        public bool IsExistBudgetScheme { get; set; }
        /// <summary>
        /// 是否存在预算控制方案甘特图配置
        /// </summary>
        public bool IsExistGanttConfig { get; set; }
        /// <summary>
        /// 是否存在数据的自动移交配置
        /// </summary>
        public bool IsExistAutoAssociateConfig { get; set; }
    }

    /// <summary>
    /// 数据访问类
    /// </summary>
    public class DVConfigInitializerDAO : DAOBase
    {
        /// <summary>
        /// 模块信息总数据表
        /// </summary>
        /// <returns></returns>
        public DataSet GetSysModuleList()
        {
            // Returns only the modules whose 执行模式 column equals "录入数据".
            string strSelSql = SqlUtil.GetSelSql("*", "SysModuleList", "执行模式=@ExecMode");
            this.ParamList.Clear();
            this.ParamList.Add("@ExecMode", "录入数据");
            return this.DaoService.GetDBDataSet(strSelSql, this.ParamList);
        }
        /// <summary>
        /// 字段配置函数表
        /// </summary>
        /// <returns></returns>
        public DataSet GetEMSysModuleDetailList()
        {
            // Takes no condition and passes a null parameter list, so the whole table is read.
            string strSelSql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig");
            return this.DaoService.GetDBDataSet(strSelSql, null);
        }

        /// <summary>
        /// 插入前清除之前的数据
        /// </summary>
        public void ClearData()
        {
            // The delete is built with an empty condition and runs with an empty parameter list.
            string strSql = SqlUtil.GetDelsql("EMModuleDVConfigManageCenter", "");

            this.ParamList.Clear();
            this.DaoService.ExecuteNonQuery(CommandType.Text, strSql, this.ParamList);
        }

        /// <summary>
        /// 获取指定表的指定的字段值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataSet GetTableData(string tableName, string field, string value)
        {
            // The one field name serves as the selected column, the compared column and the
            // parameter name. For example, GetTableData("T", "编号", "5") selects 编号 from T where
            // 编号=@编号, with @编号 = "5". The name is placed in the SQL text, so it must be a plain
            // identifier.
            string strSql = SqlUtil.GetSelSql(field, tableName, field + "=@" + field);
            this.ParamList.Clear();
            this.ParamList.Add("@" + field, value);
            return this.DaoService.GetDBDataSet(strSql, this.ParamList);
        }

        public int InsertData(ModuleDVConfigManager manager)
        {
            // Columns and values pair up by position, not by name. For example, the 5th column,
            // 是否模块扩展存储过程, takes @IsExecProc, and the 6th, 是否单表模块间表间计算, takes @IsModuleCalculate. A
            // new flag therefore needs a column, a placeholder at the same position, and an Add
            // below.
            string strSql = SqlUtil.GetInsertsql("EMModuleDVConfigManageCenter", "功能编号,是否检查上下级关系,是否模块自计算,是否模块日期自比较,是否模块扩展存储过程,是否单表模块间表间计算,是否单表模块间复杂表计算,是否主从表模块间表间计算,是否自动拷贝数据,是否计算库存,是否注册Js脚本验证,是否计算本币字段,是否创建Word书签模板按钮,是否创建Html模块按钮,是否创建导入历史数据按钮,是否创建导入Word模板按钮,是否加载固定默认值,是否创建电子签章按钮,是否验证模块资源占用,是否创建明细变更按钮,是否存在预算控制,是否存在甘特图配置,是否存在数据自动移交", "@GNID,@IsCheckLevel,@IsExpressionCalculate,@IsDateValidate,@IsExecProc,@IsModuleCalculate,@IsComplexCalc,@IsTableCalc,@IsAutoFill,@IsCalculateStorage,@RegisterJscript,@AllowCalExchangeRate,@AllowCreatorWordBookMarkTemplateBtn,@AllowCreatorTHMLTemplateBtn,@AllowCreatorImportHostoryBtn,@AllowCreatorImportWordTemplateBtn,@AllowLoadFixDefaultValue,@AllowCreatorSignBtn,@AllowCheckedResourceUse,@AllowCreateDetailAlterationBtn,@IsExistBudgetScheme,@IsExistGanttConfig,@IsExistAutoAssociateConfig");

            this.ParamList.Clear();
            this.ParamList.Add("@GNID", manager.GNID);
            this.ParamList.Add("@IsCheckLevel", manager.IsCheckLevel);
            this.ParamList.Add("@IsExpressionCalculate", manager.IsExpressionCalculate);
            this.ParamList.Add("@IsDateValidate", manager.IsDateValidate);
            this.ParamList.Add("@IsExecProc", manager.IsExecProc);
            this.ParamList.Add("@IsModuleCalculate", manager.IsModuleCalculate);
            this.ParamList.Add("@IsComplexCalc", manager.IsComplexCalc);
            this.ParamList.Add("@IsTableCalc", manager.IsTableCalc);
            this.ParamList.Add("@IsAutoFill", manager.IsAutoFill);
            this.ParamList.Add("@IsCalculateStorage", manager.IsCalculateStorage);
            this.ParamList.Add("@RegisterJscript", manager.RegisterJscript);
            this.ParamList.Add("@AllowCalExchangeRate", manager.AllowCalExchangeRate);
            this.ParamList.Add("@AllowCreatorWordBookMarkTemplateBtn", manager.AllowCreatorWordBookMarkTemplateBtn);
            this.ParamList.Add("@AllowCreatorTHMLTemplateBtn", manager.AllowCreatorTHMLTemplateBtn);
            this.ParamList.Add("@AllowCreatorImportHostoryBtn", manager.AllowCreatorImportHostoryBtn);
            this.ParamList.Add("@AllowCreatorImportWordTemplateBtn", manager.AllowCreatorImportWordTemplateBtn);
            this.ParamList.Add("@AllowLoadFixDefaultValue", manager.AllowLoadFixDefaultValue);
            this.ParamList.Add("@AllowCreatorSignBtn", manager.AllowCreatorSignBtn);
            this.ParamList.Add("@AllowCheckedResourceUse", manager.AllowCheckedResourceUse);
            this.ParamList.Add("@AllowCreateDetailAlterationBtn", manager.AllowCreateDetailAlterationBtn);
            this.ParamList.Add("@IsExistBudgetScheme", manager.IsExistBudgetScheme);
            this.ParamList.Add("@IsExistGanttConfig", manager.IsExistGanttConfig);
            this.ParamList.Add("@IsExistAutoAssociateConfig", manager.IsExistAutoAssociateConfig);

            // Returns the row count that ExecuteNonQuery reports for the insert.
            return this.DaoService.ExecuteNonQuery(CommandType.Text, strSql, this.ParamList); 
        }



    }
}
