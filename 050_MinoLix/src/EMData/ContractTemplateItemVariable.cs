/*
 * Holds one variable row of a template item as an entity object whose properties are tied, through
 * attributes, to named columns of one table. Three properties are marked as key parts, so a row is
 * identified by variable, item and template numbers together. A static constructor registers the
 * type with the entity base before any use. Instances sort by variable number alone.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// The Field attribute on each property below carries its column name, written in the same
    /// language as this table name.
    /// </summary>
    [Table(Name = "格式化模板条款变量表")]
    public class ContractTemplateItemVariable : Entity<ContractTemplateItemVariable>
    {
        #region 构造方法
        /// <summary>
        /// 默认构造方法
        /// </summary>
        public ContractTemplateItemVariable() { }

        /// <summary>
        /// 注册类型方法
        /// </summary>
        static ContractTemplateItemVariable()
        {
            // A static constructor runs once, before the first instance is made or any static
            // member is used, so this registration always comes before any work with the type;
            // RegisterType is inherited from the Entity base.
            RegisterType();
        }
        #endregion
        #region 属性定义
        /// <summary>
        /// VariableID is one of three key parts and the only one also marked Indexed; it alone
        /// decides the sort order in CompareTo.
        /// </summary>
        private int variableID;
        /// <summary>
        /// 变量编号
        /// </summary>
        [Field(Name = "变量编号")]
        [PrimaryKey()]
        [Indexed()]
        public int VariableID
        {
            get { return variableID; }
            set { variableID = value; }
        }

        private string variableName;
        /// <summary>
        /// 变量名称
        /// </summary>
        [Field(Name = "变量名称")]
        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }

        /// <summary>
        /// ItemID and ContractTemplateID complete the key, so the same VariableID may appear again
        /// under another item or template.
        /// </summary>
        private int itemID;
        /// <summary>
        /// 条款编号
        /// </summary>
        [Field(Name = "条款编号")]
        [PrimaryKey()]
        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        private string contractTemplateID;
        /// <summary>
        /// 合同模板编号
        /// </summary>
        [Field(Name = "合同模板编号")]
        [PrimaryKey()]
        public string ContractTemplateID
        {
            get { return contractTemplateID; }
            set { contractTemplateID = value; }
        }

        private string variableType;
        /// <summary>
        /// 变量类型
        /// </summary>
        [Field(Name = "变量类型")]
        public string VariableType
        {
            get { return variableType; }
            set { variableType = value; }
        }

        /// <summary>
        /// An unset int field such as this one stays 0, which cannot be told apart here from an
        /// explicit zero.
        /// </summary>
        private int length;
        /// <summary>
        /// 长度
        /// </summary>
        [Field(Name = "长度")]
        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        private string inputPrompt;
        /// <summary>
        /// 输入提示
        /// </summary>
        [Field(Name = "输入提示")]
        public string InputPrompt
        {
            get { return inputPrompt; }
            set { inputPrompt = value; }
        }

        private string variableCharistics;
        /// <summary>
        /// 变量性质
        /// </summary>
        [Field(Name = "变量性质")]
        public string VariableCharistics
        {
            get { return variableCharistics; }
            set { variableCharistics = value; }
        }


        private string reservedItem;
        /// <summary>
        /// 备选项
        /// </summary>
        [Field(Name = "备选项")]
        public string ReservedItem
        {
            get { return reservedItem; }
            set { reservedItem = value; }
        }

        private string defaultValue;
        /// <summary>
        /// 默认值
        /// </summary>
        [Field(Name = "默认值")]
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        private string description;
        /// <summary>
        /// 说明
        /// </summary>
        [Field(Name = "说明")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string tableColumnCaption;
        /// <summary>
        /// 表格列标题
        /// </summary>
        [Field(Name = "表格列标题")]
        public string TableColumnCaption
        {
            get { return tableColumnCaption; }
            set { tableColumnCaption = value; }
        }
        
        private string referTableName;
        /// <summary>
        /// 引用表格名称
        /// </summary>
        [Field(Name = "引用表格名称")]
        public string ReferTableName
        {
            get { return referTableName; }
            set { referTableName = value; }
        }
        
        private string referTableColumnName;
        /// <summary>
        /// 引用表格列名称
        /// </summary>
        [Field(Name = "引用表格列名称")]
        public string ReferTableColumnName
        {
            get { return referTableColumnName; }
            set { referTableColumnName = value; }
        }
        #endregion 属性定义结束

        /// <summary>
        /// Casts obj directly to this type, so a null or differently typed argument throws instead
        /// of comparing.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // The sign of the difference gives the order: variableID 3 against 5 yields -2, which
            // places this one first. The other key parts are ignored, so two variables numbered 7
            // under different items compare as 0.
            return this.variableID - ((ContractTemplateItemVariable)obj).variableID;
        }
    }
}
