/*
 * Maps each row of SysModuleList, keyed by 功能编号, to one function module. The row holds its names
 * and menu place, the table, views and fields it works on, its execute, input and workflow modes,
 * and a set of yes/no switches. Every member is a private field behind a plain get/set property,
 * so nothing is checked or derived here. Ints start at 0, bools at false and strings at null until
 * they are set or loaded.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// One function module of the system (表 SysModuleList): its tables, view, key, modes and switches. Columns that the code elsewhere reads under Chinese names carry them; the others carry the property name.
    /// </summary>
    [Table(Name = "SysModuleList")]
    public class SysModuleList : Entity<SysModuleList>
    {
        static SysModuleList()
        {
            // The static constructor runs once before any other use of the class, so
            // Entity<SysModuleList>.RegisterType always runs first.
            Entity<SysModuleList>.RegisterType();
        }

        private int functionID;
        /// <summary>
        /// Primary key, one row per function number; EMModuleDVConfigManageCenter uses the same
        /// 功能编号 column name as its key.
        /// </summary>
        [Field(Name = "功能编号"), PrimaryKey]
        public int FunctionID
        {
            get { return functionID; }
            set { functionID = value; }
        }

        private string functionName;
        [Field(Name = "功能名称")]
        public string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }

        private string functionPinyinName;
        /// <summary>
        /// FunctionPinyinName is a separate column from 功能名称; setting FunctionName does not fill
        /// it.
        /// </summary>
        [Field(Name = "FunctionPinyinName")]
        public string FunctionPinyinName
        {
            get { return functionPinyinName; }
            set { functionPinyinName = value; }
        }

        private string functionClass;
        /// <summary>
        /// 功能类别 and 菜单名称 are free strings; nothing here limits their values.
        /// </summary>
        [Field(Name = "功能类别")]
        public string FunctionClass
        {
            get { return functionClass; }
            set { functionClass = value; }
        }

        private string menuName;
        [Field(Name = "菜单名称")]
        public string MenuName
        {
            get { return menuName; }
            set { menuName = value; }
        }

        private int menuItemPosition;
        /// <summary>
        /// 菜单项位置 is stored as an int and is 0 when unset.
        /// </summary>
        [Field(Name = "菜单项位置")]
        public int MenuItemPosition
        {
            get { return menuItemPosition; }
            set { menuItemPosition = value; }
        }

        private string dataTableName;
        /// <summary>
        /// 数据表名称 holds the data table name and 数据视图名称 the data view name; CiteViewName is a
        /// separate view column.
        /// </summary>
        [Field(Name = "数据表名称")]
        public string DataTableName
        {
            get { return dataTableName; }
            set { dataTableName = value; }
        }

        private string dataViewName;
        [Field(Name = "数据视图名称")]
        public string DataViewName
        {
            get { return dataViewName; }
            set { dataViewName = value; }
        }

        private string citeViewName;
        [Field(Name = "CiteViewName")]
        public string CiteViewName
        {
            get { return citeViewName; }
            set { citeViewName = value; }
        }

        private string keyFieldName;
        /// <summary>
        /// 关键字段名称 holds the key field's name. MainFieldName, SortFieldName, SuperiorCodeName and
        /// RemindFieldName are further field names, each stored in a column of the same name.
        /// </summary>
        [Field(Name = "关键字段名称")]
        public string KeyFieldName
        {
            get { return keyFieldName; }
            set { keyFieldName = value; }
        }

        private string mainFieldName;
        [Field(Name = "MainFieldName")]
        public string MainFieldName
        {
            get { return mainFieldName; }
            set { mainFieldName = value; }
        }

        private string sortFieldName;
        [Field(Name = "SortFieldName")]
        public string SortFieldName
        {
            get { return sortFieldName; }
            set { sortFieldName = value; }
        }

        private string orderByMode;
        /// <summary>
        /// OrderByMode is a string, not a flag; its value is not checked here.
        /// </summary>
        [Field(Name = "OrderByMode")]
        public string OrderByMode
        {
            get { return orderByMode; }
            set { orderByMode = value; }
        }

        private string superiorCodeName;
        [Field(Name = "SuperiorCodeName")]
        public string SuperiorCodeName
        {
            get { return superiorCodeName; }
            set { superiorCodeName = value; }
        }

        private string remindFieldName;
        [Field(Name = "RemindFieldName")]
        public string RemindFieldName
        {
            get { return remindFieldName; }
            set { remindFieldName = value; }
        }

        private string executeMode;
        /// <summary>
        /// 执行模式, 录入模式 and 工作流模式 are string modes. InputFunctionID, which sits between them, is an
        /// int column that is 0 when unset.
        /// </summary>
        [Field(Name = "执行模式")]
        public string ExecuteMode
        {
            get { return executeMode; }
            set { executeMode = value; }
        }

        private string inputMode;
        [Field(Name = "录入模式")]
        public string InputMode
        {
            get { return inputMode; }
            set { inputMode = value; }
        }

        private int inputFunctionID;
        [Field(Name = "InputFunctionID")]
        public int InputFunctionID
        {
            get { return inputFunctionID; }
            set { inputFunctionID = value; }
        }

        private string workflowMode;
        [Field(Name = "工作流模式")]
        public string WorkflowMode
        {
            get { return workflowMode; }
            set { workflowMode = value; }
        }

        private string signory;
        /// <summary>
        /// Signory, DocSaveMode and RevertControlField are strings stored as given; IconID is an
        /// int.
        /// </summary>
        [Field(Name = "Signory")]
        public string Signory
        {
            get { return signory; }
            set { signory = value; }
        }

        private string docSaveMode;
        [Field(Name = "DocSaveMode")]
        public string DocSaveMode
        {
            get { return docSaveMode; }
            set { docSaveMode = value; }
        }

        private string revertControlField;
        [Field(Name = "RevertControlField")]
        public string RevertControlField
        {
            get { return revertControlField; }
            set { revertControlField = value; }
        }

        private int iconID;
        [Field(Name = "IconID")]
        public int IconID
        {
            get { return iconID; }
            set { iconID = value; }
        }

        private bool enabled;
        /// <summary>
        /// 启用 is the module's enabled switch. Its default is false, so a newly made instance is
        /// disabled until it is set.
        /// </summary>
        [Field(Name = "启用")]
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private bool showInNav;
        [Field(Name = "ShowInNav")]
        public bool ShowInNav
        {
            get { return showInNav; }
            set { showInNav = value; }
        }

        private bool noAttach;
        /// <summary>
        /// 不用附件 is a negative switch: true means the module uses no attachments, so the default
        /// false keeps attachments on.
        /// </summary>
        [Field(Name = "不用附件")]
        public bool NoAttach
        {
            get { return noAttach; }
            set { noAttach = value; }
        }

        private bool noCoordination;
        /// <summary>
        /// NoCoordination is also negative in name; it maps to a column of the same name.
        /// </summary>
        [Field(Name = "NoCoordination")]
        public bool NoCoordination
        {
            get { return noCoordination; }
            set { noCoordination = value; }
        }

        private bool allowAcceleration;
        /// <summary>
        /// AllowAcceleration and AllowAppMainEditData map to columns with their own names, unlike
        /// the Chinese-named switches around them.
        /// </summary>
        [Field(Name = "AllowAcceleration")]
        public bool AllowAcceleration
        {
            get { return allowAcceleration; }
            set { allowAcceleration = value; }
        }

        private bool allowAlterAutoID;
        /// <summary>
        /// 允许修改自动编号: whether the automatically assigned number may be changed.
        /// </summary>
        [Field(Name = "允许修改自动编号")]
        public bool AllowAlterAutoID
        {
            get { return allowAlterAutoID; }
            set { allowAlterAutoID = value; }
        }

        private bool allowAppMainEditData;
        [Field(Name = "AllowAppMainEditData")]
        public bool AllowAppMainEditData
        {
            get { return allowAppMainEditData; }
            set { allowAppMainEditData = value; }
        }

        private bool allowAttachRelationRecords;
        /// <summary>
        /// 允许附加关联记录: whether related records may be attached.
        /// </summary>
        [Field(Name = "允许附加关联记录")]
        public bool AllowAttachRelationRecords
        {
            get { return allowAttachRelationRecords; }
            set { allowAttachRelationRecords = value; }
        }

        private bool allowAutoCompleteComposer;
        /// <summary>
        /// 允许自动填写经手人: whether the handler is filled in automatically.
        /// </summary>
        [Field(Name = "允许自动填写经手人")]
        public bool AllowAutoCompleteComposer
        {
            get { return allowAutoCompleteComposer; }
            set { allowAutoCompleteComposer = value; }
        }

        private bool allowCheck;
        /// <summary>
        /// 允许自行审核 (may review by oneself) and 允许审核人修改 (reviewer may modify) are separate columns,
        /// so either can be on without the other.
        /// </summary>
        [Field(Name = "允许自行审核")]
        public bool AllowCheck
        {
            get { return allowCheck; }
            set { allowCheck = value; }
        }

        private bool allowCheckedMainEditData;
        [Field(Name = "允许审核人修改")]
        public bool AllowCheckedMainEditData
        {
            get { return allowCheckedMainEditData; }
            set { allowCheckedMainEditData = value; }
        }

        private bool allowDecisionUse;
        /// <summary>
        /// AllowDecisionUse, AllowExecUse, AllowFugleUse, AllowHelp, AllowImportExcel,
        /// AllowImportHistoryRecords and AllowView each map to a column of the same name.
        /// </summary>
        [Field(Name = "AllowDecisionUse")]
        public bool AllowDecisionUse
        {
            get { return allowDecisionUse; }
            set { allowDecisionUse = value; }
        }

        private bool allowExecUse;
        [Field(Name = "AllowExecUse")]
        public bool AllowExecUse
        {
            get { return allowExecUse; }
            set { allowExecUse = value; }
        }

        private bool allowFugleUse;
        [Field(Name = "AllowFugleUse")]
        public bool AllowFugleUse
        {
            get { return allowFugleUse; }
            set { allowFugleUse = value; }
        }

        private bool allowHelp;
        [Field(Name = "AllowHelp")]
        public bool AllowHelp
        {
            get { return allowHelp; }
            set { allowHelp = value; }
        }

        private bool allowImportExcel;
        [Field(Name = "AllowImportExcel")]
        public bool AllowImportExcel
        {
            get { return allowImportExcel; }
            set { allowImportExcel = value; }
        }

        private bool allowImportHistoryRecords;
        [Field(Name = "AllowImportHistoryRecords")]
        public bool AllowImportHistoryRecords
        {
            get { return allowImportHistoryRecords; }
            set { allowImportHistoryRecords = value; }
        }

        private bool allowRevert;
        /// <summary>
        /// AllowRevert reads 保留记录版本 (keep record versions), so the property name differs from the
        /// column.
        /// </summary>
        [Field(Name = "保留记录版本")]
        public bool AllowRevert
        {
            get { return allowRevert; }
            set { allowRevert = value; }
        }

        private bool allowView;
        [Field(Name = "AllowView")]
        public bool AllowView
        {
            get { return allowView; }
            set { allowView = value; }
        }

        private string chinese;
        /// <summary>
        /// Chinese, English and FanTi hold the module's caption for each display language; they are
        /// stored apart from 功能名称 and 菜单名称.
        /// </summary>
        [Field(Name = "Chinese")]
        public string Chinese
        {
            get { return chinese; }
            set { chinese = value; }
        }

        private string english;
        [Field(Name = "English")]
        public string English
        {
            get { return english; }
            set { english = value; }
        }

        private string fanTi;
        [Field(Name = "FanTi")]
        public string FanTi
        {
            get { return fanTi; }
            set { fanTi = value; }
        }
    }
}
