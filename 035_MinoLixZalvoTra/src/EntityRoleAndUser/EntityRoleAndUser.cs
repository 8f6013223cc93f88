/*
 * Defines three plain data holders for an access-control scheme: Permissions and
 * RoleAndPermissions each pair identifiers with boolean action flags, and Department holds a
 * department record with an enabled flag and a parent reference. None of the types has behavior,
 * validation or shared state. Every member is an auto-property that accepts any value, so keeping
 * the classes consistent is left to the code that fills and reads them. The Display attributes
 * from System.ComponentModel.DataAnnotations supply the labels that annotation-aware UI and
 * binding code shows for the Permissions properties.
 */
using System.ComponentModel.DataAnnotations;

namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// Pairs role, user and feature identifiers with action flags. Because bool properties default
    /// to false, a newly constructed instance grants no action until a flag is set explicitly. Its
    /// string members start as null and 功能编号 starts at 0.
    /// </summary>
    public class Permissions
    {
        /// <summary>
        ///     角色编号
        /// </summary>
        public string RoleID
        {
            // RoleID has no Display attribute, so annotation-aware UI uses the property name
            // itself as its label.
            get;
            set;
        }

        /// <summary>
        ///     功能名称
        /// </summary>
        [Display(Name = "功能名称")]
        public string 功能名称
        {
            get;
            set;
        }

        [Display(Name = "Chinese")]
        public string Chinese
        {
            get;
            set;
        }

        /// <summary>
        ///     用户编号
        /// </summary>
        public string UserID
        {
            // UserID is a string here but an int in RoleAndPermissions. Copying between the two
            // types needs an explicit conversion, and a non-numeric string cannot carry over.
            get;
            set;
        }

        /// <summary>
        ///     功能编号
        /// </summary>
        [Display(Name = "功能名称")]
        public int 功能编号
        {
            // 功能编号 is an int, while FeatureID in RoleAndPermissions, which has the same summary,
            // is a string. A default instance holds 0 here.
            get;
            set;
        }

        /// <summary>
        ///     功能类别
        /// </summary>
        [Display(Name = "功能类别")]
        public string 功能类别
        {
            get;
            set;
        }

        /// <summary>
        ///     管理
        /// </summary>
        [Display(Name = "管理")]
        public string 管理
        {
            // 管理 is a string, unlike the other action entries, which are bool. Its counterpart
            // IsManager in RoleAndPermissions is a bool, so the two values cannot be assigned
            // directly.
            get;
            set;
        }

        /// <summary>
        ///     增加
        /// </summary>
        [Display(Name = "增加")]
        public bool 增加
        {
            // Each bool flag from here down to 共享 is an independent switch, and nothing links
            // them. For example, 增加 can be true while 浏览 is false.
            get;
            set;
        }

        /// <summary>
        ///     删除
        /// </summary>
        [Display(Name = "删除")]
        public bool 删除
        {
            get;
            set;
        }

        /// <summary>
        ///     修改
        /// </summary>
        [Display(Name = "修改")]
        public bool 修改
        {
            get;
            set;
        }

        /// <summary>
        ///     浏览
        /// </summary>
        [Display(Name = "浏览")]
        public bool 浏览
        {
            get;
            set;
        }

        /// <summary>
        ///     输出
        /// </summary>
        [Display(Name = "输出")]
        public bool 输出
        {
            get;
            set;
        }

        /// <summary>
        ///     执行
        /// </summary>
        [Display(Name = "执行")]
        public bool 执行
        {
            get;
            set;
        }

        /// <summary>
        ///     汇总
        /// </summary>
        [Display(Name = "汇总")]
        public bool 汇总
        {
            get;
            set;
        }

        /// <summary>
        ///     设计
        /// </summary>
        [Display(Name = "设计")]
        public bool 设计
        {
            get;
            set;
        }

        /// <summary>
        ///     补充
        /// </summary>
        [Display(Name = "补充")]
        public bool 补充
        {
            get;
            set;
        }

        /// <summary>
        ///     打印审批单
        /// </summary>
        [Display(Name = "打印审批单")]
        public bool 打印审批单
        {
            get;
            set;
        }

        /// <summary>
        ///     输出文件
        /// </summary>
        [Display(Name = "输出文件")]
        public bool 输出文件
        {
            get;
            set;
        }

        /// <summary>
        ///     打印单据报表
        /// </summary>
        [Display(Name = "打印单据报表")]
        public bool 打印单据报表
        {
            get;
            set;
        }

        /// <summary>
        ///     设计单据报表
        /// </summary>
        [Display(Name = "设计单据报表")]
        public bool 设计单据报表
        {
            get;
            set;
        }

        /// <summary>
        ///     输出单据报表
        /// </summary>
        [Display(Name = "输出单据报表")]
        public bool 输出单据报表
        {
            get;
            set;
        }

        /// <summary>
        ///     共享
        /// </summary>
        [Display(Name = "共享")]
        public bool 共享
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries the same action set as Permissions under English property names, and adds role and
    /// department names. It has no Display attributes, so UI labels fall back to the property
    /// names. Every Is flag is a bool that defaults to false.
    /// </summary>
    public class RoleAndPermissions
    {
        /// <summary>
        ///     角色ID
        /// </summary>
        public string RoleID
        {
            get;
            set;
        }

        /// <summary>
        ///     角色名称
        /// </summary>
        public string RoleNAME
        {
            get;
            set;
        }

        /// <summary>
        ///     部门名称
        /// </summary>
        public string DepartmentNAME
        {
            // Stores a department name, not a DepartmentID. Relating a row to a Department record
            // therefore has to compare against Department.DepartmentName.
            get;
            set;
        }

        /// <summary>
        ///     功能编号
        /// </summary>
        public string FeatureID
        {
            get;
            set;
        }

        /// <summary>
        ///     用户编号
        /// </summary>
        public int UserID
        {
            // Defaults to 0 until assigned. As an int, it has no null state to mark a missing
            // user, unlike the string UserID in Permissions.
            get;
            set;
        }

        /// <summary>
        ///     管理
        /// </summary>
        public bool IsManager
        {
            get;
            set;
        }

        /// <summary>
        ///     增加
        /// </summary>
        public bool IsAdd
        {
            get;
            set;
        }

        /// <summary>
        ///     删除
        /// </summary>
        public bool IsDelete
        {
            get;
            set;
        }

        /// <summary>
        ///     修改
        /// </summary>
        public bool IsUpdate
        {
            get;
            set;
        }

        /// <summary>
        ///     浏览
        /// </summary>
        public bool IsBrowes
        {
            get;
            set;
        }

        /// <summary>
        ///     输出
        /// </summary>
        public bool IsOutPut
        {
            get;
            set;
        }

        /// <summary>
        ///     执行
        /// </summary>
        public bool IsExecution
        {
            get;
            set;
        }

        /// <summary>
        ///     汇总
        /// </summary>
        public bool IsSummary
        {
            get;
            set;
        }

        /// <summary>
        ///     设计
        /// </summary>
        public bool IsDesign
        {
            get;
            set;
        }

        /// <summary>
        ///     补充
        /// </summary>
        public bool IsSupplement
        {
            get;
            set;
        }

        /// <summary>
        ///     打印审批单
        /// </summary>
        public bool IsPrintApproval
        {
            get;
            set;
        }

        /// <summary>
        ///     输出文件
        /// </summary>
        public bool IsOutPutFile
        {
            get;
            set;
        }

        /// <summary>
        ///     打印单据报表
        /// </summary>
        public bool IsPrintReport
        {
            get;
            set;
        }

        /// <summary>
        ///     设计单据报表
        /// </summary>
        public bool IsDesignReport
        {
            get;
            set;
        }

        /// <summary>
        ///     输出单据报表
        /// </summary>
        public bool IsOutReport
        {
            get;
            set;
        }

        /// <summary>
        ///     共享
        /// </summary>
        public bool IsShare
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A Department row keeps no list of child departments. Any hierarchy exists only through the
    /// PDepartmentID stored on each row.
    /// </summary>
    public class Department
    {
        /// <summary>
        ///     部门编号
        /// </summary>
        public string DepartmentID
        {
            get;
            set;
        }

        /// <summary>
        ///     部门名称
        /// </summary>
        public string DepartmentName
        {
            get;
            set;
        }

        /// <summary>
        ///     是否启用
        /// </summary>
        public bool IsUse
        {
            // Defaults to false, so a newly constructed Department has IsUse off until it is set
            // explicitly.
            get;
            set;
        }

        /// <summary>
        ///     上级部门编号
        /// </summary>
        public string PDepartmentID
        {
            // Nothing here checks that PDepartmentID matches an existing DepartmentID or differs
            // from this row's own DepartmentID. Nothing checks that a chain of parents ends, and
            // null is accepted.
            get;
            set;
        }

        /// <summary>
        ///     分开管理
        /// </summary>
        public bool IsIndependent
        {
            // Also defaults to false. It is stored separately from PDepartmentID and IsUse, and no
            // rule here ties them together.
            get;
            set;
        }
    }
}
