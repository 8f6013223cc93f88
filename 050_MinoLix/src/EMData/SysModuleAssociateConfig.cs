using System;
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// Link from a main module to an associated module. The columns have Chinese names that differ
    /// from the property names; the Field names must keep that exact text.
    /// </summary>
    [Table(Name = "SysModuleAssociateConfig")]
    public class SysModuleAssociateConfig : Entity<SysModuleAssociateConfig>
    {

        static SysModuleAssociateConfig()
        {
            RegisterType();
        }


        /// <summary>
        /// Compared by CompareTo through this Guid rather than an int. Unlike the other tables
        /// here, it carries no PrimaryKey or Indexed attribute.
        /// </summary>
        private Guid iD;

        /// <summary>
        /// Column: "编号"
        /// </summary>
        [Field(Name = "编号")]
        public Guid ID
        {
            get { return iD; }
            set { iD = value; }
        }

        private int sN;

        /// <summary>
        /// Column: "序号"
        /// </summary>
        [Field(Name = "序号")]
        public int SN
        {
            get { return sN; }
            set { sN = value; }
        }

        private int mainFunctionID;

        /// <summary>
        /// Column: "主功能编号"
        /// </summary>
        [Field(Name = "主功能编号")]
        public int MainFunctionID
        {
            get { return mainFunctionID; }
            set { mainFunctionID = value; }
        }

        private int associateFunctionID;

        /// <summary>
        /// Column: "关联功能编号"
        /// </summary>
        [Field(Name = "关联功能编号")]
        public int AssociateFunctionID
        {
            get { return associateFunctionID; }
            set { associateFunctionID = value; }
        }

        /// <summary>
        /// AssociateMode is stored as a string, while MainPageMode and AssociateOper are int codes.
        /// </summary>
        private string associateMode;

        /// <summary>
        /// Column: "关联模式"
        /// </summary>
        [Field(Name = "关联模式")]
        public string AssociateMode
        {
            get { return associateMode; }
            set { associateMode = value; }
        }

        private string asscoiateFieldName;

        /// <summary>
        /// Column: "关联字段名称"
        /// </summary>
        [Field(Name = "关联字段名称")]
        public string AsscoiateFieldName
        {
            get { return asscoiateFieldName; }
            set { asscoiateFieldName = value; }
        }

        private string mainAsscoiateFieldName;

        /// <summary>
        /// Column: "主功能关联字段名称"
        /// </summary>
        [Field(Name = "主功能关联字段名称")]
        public string MainAsscoiateFieldName
        {
            get { return mainAsscoiateFieldName; }
            set { mainAsscoiateFieldName = value; }
        }

        private int mainPageMode;

        /// <summary>
        /// Column: "主页面模式"
        /// </summary>
        [Field(Name = "主页面模式")]
        public int MainPageMode
        {
            get { return mainPageMode; }
            set { mainPageMode = value; }
        }

        private int associateOper;

        /// <summary>
        /// Column: "关联操作"
        /// </summary>
        [Field(Name = "关联操作")]
        public int AssociateOper
        {
            get { return associateOper; }
            set { associateOper = value; }
        }

        private int childFunctionID;

        /// <summary>
        /// Column: "子功能编号"
        /// </summary>
        [Field(Name = "子功能编号")]
        public int ChildFunctionID
        {
            get { return childFunctionID; }
            set { childFunctionID = value; }
        }


        /// <summary>
        /// 相等成立时返回0。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Returns 0 only when both IDs are equal and otherwise orders by ID. A null
            // argument throws NullReferenceException and another type throws InvalidCastException.
            return
                this.iD.CompareTo(((SysModuleAssociateConfig)obj).iD);

        }


    }

}
