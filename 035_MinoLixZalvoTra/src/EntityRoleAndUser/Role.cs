/*
 * Defines two plain data holders: one pairs a role number with a user's code and name, and the
 * other describes a role with its name, open flag and department. Unlike the ModelBase models,
 * they use private backing fields and raise no change notifications.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// 选择了角色用户的结构
    /// </summary>
    public class RoleUser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RoleUser()
        {
        }

        /// <summary>
        /// The Display attributes on RoleUser supply the caption for each property, and RoleID's
        /// caption is simply its own name.
        /// </summary>
        private string _roleID;

        /// <summary>
        /// 角色编号
        /// </summary>
        [Display(Name = "RoleID")]
        public string RoleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        private string _userID;

        [Display(Name = "用户编码")]
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        private string _userName;

        [Display(Name = "用户名称")]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
    }


    /// <summary>
    /// 单位的角色结构
    /// </summary>
    public class Role
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Role()
        {
        }

        private string _roleID;

        /// <summary>
        /// 角色编号
        /// </summary>
        public string RoleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        private string _roleNAME;

        public string RoleNAME
        {
            get { return _roleNAME; }
            set { _roleNAME = value; }
        }

        /// <summary>
        /// IsOpen reads and writes this field, which is false until set.
        /// </summary>
        private bool _isOpened;

        public bool IsOpen
        {
            get { return _isOpened; }
            set { _isOpened = value; }
        }

        /// <summary>
        /// The department name and number are set independently, and nothing keeps them consistent.
        /// </summary>
        private string _departmentNAME;

        public string DepartmentNAME
        {
            get { return _departmentNAME; }
            set { _departmentNAME = value; }
        }

        private string _departmentID;

        public string DepartmentID
        {
            get { return _departmentID; }
            set { _departmentID = value; }
        }

    }
}
