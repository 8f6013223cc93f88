using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// 角色
    /// </summary>
    public class Role
    {
        /// <summary>
        /// 角色标识
        /// </summary> 	
        public string RoleID { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary> 		
        public string RoleNAME { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary> 		
        public bool IsOpen { get; set; }

        /// <summary>
        /// 部门名字
        /// </summary>
        public string DepartmentNAME { get; set; }

        /// <summary>
        /// No summary is given here; the value is expected to match a Department's DepartmentID, as
        /// DepartmentNAME carries the matching name.
        /// </summary>
        public string DepartmentID { get; set; }
    }

    /// <summary>
    /// 角色所有操作
    /// </summary>
    public class RoleAndPermissions
    {
        /// <summary>
        /// 角色标识
        /// </summary>
        /// <value>The role ID.</value>
        public string RoleID { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        /// <value>The name of the role.</value>
        string roleNAME;
        /// <summary>
        /// Each flag below is independent; nothing in this class makes one permission imply
        /// another, so callers must check every flag they rely on.
        /// </summary>
        public string RoleNAME
        {
            // The backing field starts null, so a freshly built instance returns null until the
            // service or caller assigns a name.
            get { return roleNAME; }
            set
            {
                // The equality check only skips a redundant assignment; no change notification is
                // raised here, so binding a view to this property will not refresh on later sets.
                if (roleNAME != value)
                {
                    roleNAME = value;

                }
            }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        string departmentNAME;
        public string DepartmentNAME
        {
            get { return departmentNAME; }
            set
            {
                // As with RoleNAME, the guard only avoids rewriting an equal value and raises no
                // event.
                if (departmentNAME != value)
                {
                    departmentNAME = value;

                }
            }
        }

        /// <summary>
        /// 功能标识
        /// </summary>
        public string FeatureID { get; set; }

        /// <summary>
        /// 用户标识
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 是否管理员
        /// </summary>
        /// <value><c>true</c> if this instance is manager; otherwise, <c>false</c>.</value>
        public bool IsManager { get; set; }

        /// <summary>
        /// 权限可添加
        /// </summary>
        /// <value><c>true</c> if this instance is add; otherwise, <c>false</c>.</value>
        public bool IsAdd { get; set; }

        /// <summary>
        /// 权限可删除
        /// </summary>
        /// <value><c>true</c> if this instance is delete; otherwise, <c>false</c>.</value>
        public bool IsDelete { get; set; }

        /// <summary>
        /// 权限可修改
        /// </summary>
        /// <value><c>true</c> if this instance is update; otherwise, <c>false</c>.</value>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// 权限可浏览
        /// </summary>
        public bool IsBrowes { get; set; }

        /// <summary>
        /// 权限可输出
        /// </summary>
        public bool IsOutPut { get; set; }

        /// <summary>
        /// 权限可继续执行
        /// </summary>
        public bool IsExecution { get; set; }

        /// <summary>
        /// 权限可总发
        /// </summary>
        public bool IsSummary { get; set; }

        /// <summary>
        /// 权限可设计
        /// </summary>
        public bool IsDesign { get; set; }

        /// <summary>
        /// 权限可读取补充材料
        /// </summary>
        public bool IsSupplement { get; set; }

        /// <summary>
        /// 权限可打印审批单
        /// </summary>
        public bool IsPrintApproval { get; set; }

        /// <summary>
        /// 权限可导出附件
        /// </summary>
        public bool IsOutPutFile { get; set; }

        /// <summary>
        /// 权限可打印报表
        /// </summary>
        public bool IsPrintReport { get; set; }

        /// <summary>
        /// 权限可查看报表设计
        /// </summary>
        public bool IsDesignReport { get; set; }

        /// <summary>
        /// 权限可导出报表
        /// </summary>
        public bool IsOutReport { get; set; }

        /// <summary>
        /// 权限可共享
        /// </summary>
        /// <value><c>true</c> if this instance is share; otherwise, <c>false</c>.</value>
        public bool IsShare { get; set; }

    }

    /// <summary>
    /// 部门
    /// </summary>
    public class Department
    {
        /// <summary>
        /// 部门标识
        /// </summary>
        public string DepartmentID { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName
        {
            // Auto-implemented like the other members; the expanded layout has no behavioural
            // effect.
            get;
            set;
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsUse { get; set; }

        /// <summary>
        /// 父部门标识（此ID为部门下拉菜单ComboBox的SelectedItem.Tag值，如果为null即为顶层部门，如果foreach循环Department类记得检查是否Null）
        /// </summary>
        public string PDepartmentID { get; set; }

        /// <summary>
        /// 是否独立（判断此部门拥有独立的文件资料、行政流程、工作流程等）
        /// </summary>
        public bool IsIndependent { get; set; }

    }

    /// <summary>
    /// 岗位
    /// </summary>
    public class PostEntity
    {
        /// <summary>
        /// 岗位标识
        /// </summary>
        public string PostID { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string PostName { get; set; }
    }

    /// <summary>
    /// 岗位
    /// </summary>
    public class PostCN
    {
        /// <summary>
        /// 岗位编号-岗位标识
        /// </summary>
        public string 岗位编号 { get; set; }

        /// <summary>
        /// 岗位名称
        /// </summary>
        public string 岗位名称 { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string 说明 { get; set; }

        /// <summary>
        /// 岗位职责
        /// </summary>
        public string 岗位职责 { get; set; }

        /// <summary>
        /// 启用标志
        /// </summary>
        public bool 启用标志 { get; set; }

        /// <summary>
        /// 审批时限
        /// </summary>
        public int 审批时限 { get; set; }
    }
}
