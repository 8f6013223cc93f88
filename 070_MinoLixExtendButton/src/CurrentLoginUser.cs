namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 当前登录用户
    /// </summary>
    public class CurrentLoginUser
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        public string DepartmentID { get; set; }
        /// <summary>
        /// 岗位编号
        /// </summary>
        public string PostID { get; set; }
        /// <summary>
        /// 当前系统的登录公司编号
        /// </summary>
        public string CurrentCompanyId { get; set; }
    }
}
