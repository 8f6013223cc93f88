using System;
using System.Xml.Serialization;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Untyped;

namespace MinoLix.EMData
{
    #region Functionalities

    /// <summary>
    /// Entity Type 功能操作权限
    /// </summary>
    [Table(Name = "PopedomOperate")]
    public class PopedomOperate : Entity<PopedomOperate>
    {
                        #region Fields

            /// <summary>
            /// Each row grants the user in UserID a set of rights on one function. UserID and
            /// FunctionID together carry PrimaryKey, so the key comes from both, while the sort order
            /// comes from the function number alone.
            /// </summary>
            private String userID;
            private int functionID;
            /// <summary>
            /// Unlike the other rights, Manage is held as text rather than as a true/false flag.
            /// </summary>
            private String manage; //管理
            /// <summary>
            /// The Name given to each Field is the column it maps to, so the property and its
            /// column must be renamed together.
            /// </summary>
            private bool add; //增加
            private bool delete; //删除
            private bool modify; //修改
            private bool browse; //浏览
            private bool output; //输出
            private bool execute; //执行
            private bool sum; //汇总
            private bool design; //设计
            private bool complement; //补充
            private bool printApplicationForm; //打印审批单
            private bool outputFile; //输出文件
            private bool designForm; //设计单据报表
            private bool printForm; //打印单据报表
            private bool outputForm; //输出单据报表

        #endregion


        #region Constructors

        /// <summary>
        /// Runs once per type, before any instance is created or any static member is used, so the
        /// data layer has this mapping before the first row is read or written.
        /// </summary>
        static PopedomOperate()
        {
            Entity<PopedomOperate>.RegisterType();
        }

        /// <summary>
        /// 功能操作权限构造函数。
        /// </summary>
        public PopedomOperate()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 用户ID
        /// </summary>
        [Field(Name = "UserID"), PrimaryKey]
        public String UserID
        {
             set { userID = value; }
             get { return userID; }
        }

        /// <summary>
        /// 功能编号
        /// </summary>
        [Field(Name = "功能编号"), PrimaryKey, Indexed]
        public int FunctionID
        {
             set { functionID = value; }
             get { return functionID; }
        }

        /// <summary>
        /// 管理
        /// </summary>
        [Field(Name = "管理")]
        public String Manage
        {
             set { manage = value; }
             get { return manage; }
        }

        /// <summary>
        /// 增加
        /// </summary>
        [Field(Name = "增加")]
        public bool Add
        {
             set { add = value; }
             get { return add; }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [Field(Name = "删除")]
        public bool Delete
        {
             set { delete = value; }
             get { return delete; }
        }

        /// <summary>
        /// 修改
        /// </summary>
        [Field(Name = "修改")]
        public bool Modify
        {
             set { modify = value; }
             get { return modify; }
        }

        /// <summary>
        /// 浏览
        /// </summary>
        [Field(Name = "浏览")]
        public bool Browse
        {
             set { browse = value; }
             get { return browse; }
        }

        /// <summary>
        /// 输出
        /// </summary>
        [Field(Name = "输出")]
        public bool Output
        {
             set { output = value; }
             get { return output; }
        }

        /// <summary>
        /// 执行
        /// </summary>
        [Field(Name = "执行")]
        public bool Execute
        {
             set { execute = value; }
             get { return execute; }
        }

        /// <summary>
        /// 汇总
        /// </summary>
        [Field(Name = "汇总")]
        public bool Sum
        {
             set { sum = value; }
             get { return sum; }
        }

        /// <summary>
        /// 设计
        /// </summary>
        [Field(Name = "设计")]
        public bool Design
        {
             set { design = value; }
             get { return design; }
        }

        /// <summary>
        /// 补充
        /// </summary>
        [Field(Name = "补充")]
        public bool Complement
        {
             set { complement = value; }
             get { return complement; }
        }

        /// <summary>
        /// 打印审批单
        /// </summary>
        [Field(Name = "打印审批单")]
        public bool PrintApplicationForm
        {
             set { printApplicationForm = value; }
             get { return printApplicationForm; }
        }

        /// <summary>
        /// 输出文件
        /// </summary>
        [Field(Name = "输出文件")]
        public bool OutputFile
        {
             set { outputFile = value; }
             get { return outputFile; }
        }

        /// <summary>
        /// 设计单据报表
        /// </summary>
        [Field(Name = "设计单据报表")]
        public bool DesignForm
        {
             set { designForm = value; }
             get { return designForm; }
        }

        /// <summary>
        /// 打印单据报表
        /// </summary>
        [Field(Name = "打印单据报表")]
        public bool PrintForm
        {
             set { printForm = value; }
             get { return printForm; }
        }

        /// <summary>
        /// 输出单据报表
        /// </summary>
        [Field(Name = "输出单据报表")]
        public bool OutputForm
        {
             set { outputForm = value; }
             get { return outputForm; }
        }

        #endregion

        #region IComparable 成员

        /// <summary>
        /// Orders by function number, and the sign of the difference decides. For example, 3
        /// against 7 gives -4, so 3 sorts first. obj must be a PopedomOperate: any other type fails
        /// the cast, and null throws.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return functionID - ((PopedomOperate)obj).functionID;
        }

        #endregion
    }

    #endregion

}
