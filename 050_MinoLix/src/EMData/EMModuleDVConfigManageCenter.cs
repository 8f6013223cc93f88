/*
 * Maps each row of EMModuleDVConfigManageCenter, keyed by 功能编号, to typed properties. Each field
 * holds one column, named in its Field attribute, and every column except the key is a yes/no
 * switch. Property names do not always match the column: AllowAutoFill reads 是否自动拷贝数据 (copy data
 * automatically) and AllowCalExchangeRate reads 是否计算本币字段 (compute local-currency fields). A new
 * instance starts with every switch false and FunctionId 0.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// Per-function switches of the data form (buttons, checks and calculations), as ModuleDVConfigManagerDAO writes them.
    /// </summary>
    [Table(Name = "EMModuleDVConfigManageCenter")]
    public class EMModuleDVConfigManageCenter : Entity<EMModuleDVConfigManageCenter>
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is made or any static member
        /// is used, so RegisterType is called before any other use of the type.
        /// </summary>
        static EMModuleDVConfigManageCenter()
        {
            Entity<EMModuleDVConfigManageCenter>.RegisterType();
        }

        private int functionId;
        /// <summary>
        /// Primary key, so each function has at most one row of switches.
        /// </summary>
        [Field(Name = "功能编号"), PrimaryKey]
        public int FunctionId
        {
            get { return functionId; }
            set { functionId = value; }
        }

        private bool allowModuleExecStoredProcedure;
        /// <summary>
        /// 是否模块扩展存储过程: whether the function runs its extension stored procedure.
        /// </summary>
        [Field(Name = "是否模块扩展存储过程")]
        public bool AllowModuleExecStoredProcedure
        {
            get { return allowModuleExecStoredProcedure; }
            set { allowModuleExecStoredProcedure = value; }
        }

        private bool allowModuleSingleTableCal;
        /// <summary>
        /// The calculation switches here and further down are separate columns: single-table
        /// calculation between modules, complex single-table calculation, master-detail calculation
        /// and calculation within the module. Setting one does not set the others.
        /// </summary>
        [Field(Name = "是否单表模块间表间计算")]
        public bool AllowModuleSingleTableCal
        {
            get { return allowModuleSingleTableCal; }
            set { allowModuleSingleTableCal = value; }
        }

        private bool allowCalStorage;
        [Field(Name = "是否计算库存")]
        public bool AllowCalStorage
        {
            get { return allowCalStorage; }
            set { allowCalStorage = value; }
        }

        private bool registerJscript;
        /// <summary>
        /// 是否注册Js脚本验证: whether script validation is registered for the form.
        /// </summary>
        [Field(Name = "是否注册Js脚本验证")]
        public bool RegisterJscript
        {
            get { return registerJscript; }
            set { registerJscript = value; }
        }

        private bool allowCalExchangeRate;
        [Field(Name = "是否计算本币字段")]
        public bool AllowCalExchangeRate
        {
            get { return allowCalExchangeRate; }
            set { allowCalExchangeRate = value; }
        }

        private bool allowCreatorWordBookMarkTemplateBtn;
        /// <summary>
        /// Each button column (Word bookmark template, import history data, import Word template,
        /// electronic signature, detail alteration) holds whether that button is to be created.
        /// </summary>
        [Field(Name = "是否创建Word书签模板按钮")]
        public bool AllowCreatorWordBookMarkTemplateBtn
        {
            get { return allowCreatorWordBookMarkTemplateBtn; }
            set { allowCreatorWordBookMarkTemplateBtn = value; }
        }

        private bool allowCreatorImportHostoryBtn;
        [Field(Name = "是否创建导入历史数据按钮")]
        public bool AllowCreatorImportHostoryBtn
        {
            get { return allowCreatorImportHostoryBtn; }
            set { allowCreatorImportHostoryBtn = value; }
        }

        private bool allowCreatorImportWordTemplateBtn;
        [Field(Name = "是否创建导入Word模板按钮")]
        public bool AllowCreatorImportWordTemplateBtn
        {
            get { return allowCreatorImportWordTemplateBtn; }
            set { allowCreatorImportWordTemplateBtn = value; }
        }

        private bool allowLoadFixDefaultValue;
        /// <summary>
        /// 是否加载固定默认值: whether fixed default values are loaded.
        /// </summary>
        [Field(Name = "是否加载固定默认值")]
        public bool AllowLoadFixDefaultValue
        {
            get { return allowLoadFixDefaultValue; }
            set { allowLoadFixDefaultValue = value; }
        }

        private bool allowCreatorSignBtn;
        [Field(Name = "是否创建电子签章按钮")]
        public bool AllowCreatorSignBtn
        {
            get { return allowCreatorSignBtn; }
            set { allowCreatorSignBtn = value; }
        }

        private bool allowCheckedResource;
        /// <summary>
        /// 是否验证模块资源占用: whether the module's resource use is checked.
        /// </summary>
        [Field(Name = "是否验证模块资源占用")]
        public bool AllowCheckedResource
        {
            get { return allowCheckedResource; }
            set { allowCheckedResource = value; }
        }

        private bool allowDetailAlterationBtn;
        [Field(Name = "是否创建明细变更按钮")]
        public bool AllowDetailAlterationBtn
        {
            get { return allowDetailAlterationBtn; }
            set { allowDetailAlterationBtn = value; }
        }

        private bool isExistBudgetScheme;
        /// <summary>
        /// The three IsExist flags record whether the function has a budget control scheme, a Gantt
        /// chart configuration or an automatic data hand-over configuration; they do not grant a
        /// permission.
        /// </summary>
        [Field(Name = "是否存在预算控制")]
        public bool IsExistBudgetScheme
        {
            get { return isExistBudgetScheme; }
            set { isExistBudgetScheme = value; }
        }

        private bool isExistGanttConfig;
        [Field(Name = "是否存在甘特图配置")]
        public bool IsExistGanttConfig
        {
            get { return isExistGanttConfig; }
            set { isExistGanttConfig = value; }
        }

        private bool isExistAutoAssociateConfig;
        [Field(Name = "是否存在数据自动移交")]
        public bool IsExistAutoAssociateConfig
        {
            get { return isExistAutoAssociateConfig; }
            set { isExistAutoAssociateConfig = value; }
        }

        private bool allowCheckLevel;
        /// <summary>
        /// 是否检查上下级关系: whether the superior-subordinate relation is checked.
        /// </summary>
        [Field(Name = "是否检查上下级关系")]
        public bool AllowCheckLevel
        {
            get { return allowCheckLevel; }
            set { allowCheckLevel = value; }
        }

        private bool allowModuleSelfCal;
        [Field(Name = "是否模块自计算")]
        public bool AllowModuleSelfCal
        {
            get { return allowModuleSelfCal; }
            set { allowModuleSelfCal = value; }
        }

        private bool allowModuleDateSelfChecked;
        /// <summary>
        /// 是否模块日期自比较: whether dates within the module are compared with each other.
        /// </summary>
        [Field(Name = "是否模块日期自比较")]
        public bool AllowModuleDateSelfChecked
        {
            get { return allowModuleDateSelfChecked; }
            set { allowModuleDateSelfChecked = value; }
        }

        private bool allowModuleComplexSingleTableCal;
        [Field(Name = "是否单表模块间复杂表计算")]
        public bool AllowModuleComplexSingleTableCal
        {
            get { return allowModuleComplexSingleTableCal; }
            set { allowModuleComplexSingleTableCal = value; }
        }

        private bool allowModuleMasterAndDetailTablesCal;
        [Field(Name = "是否主从表模块间表间计算")]
        public bool AllowModuleMasterAndDetailTablesCal
        {
            get { return allowModuleMasterAndDetailTablesCal; }
            set { allowModuleMasterAndDetailTablesCal = value; }
        }

        private bool allowAutoFill;
        [Field(Name = "是否自动拷贝数据")]
        public bool AllowAutoFill
        {
            get { return allowAutoFill; }
            set { allowAutoFill = value; }
        }
    }
}
