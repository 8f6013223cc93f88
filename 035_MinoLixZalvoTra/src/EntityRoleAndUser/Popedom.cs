/*
 * Plain holder for one logged-in user's identity, role, login name, post, department and password,
 * each a private string behind a get/set property with no validation, defaulting or other logic.
 */
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// 权限用户对象，用于向工作平台或者其他客户端提供权限登录实体
    /// </summary>
    public class Popedom
    {
        /// <summary>
        /// Every field starts as null, and setters store whatever is assigned, including null or
        /// empty strings, so code that reads these values must handle missing ones itself.
        /// </summary>
        private string _UserID;
        private string _UserName;
        /// <summary>
        /// Each ID and its matching name are set separately; nothing here keeps RoleName, PostName
        /// or DepartmentName consistent with their IDs.
        /// </summary>
        private string _RoleID;
        private string _RoleName;
        private string _LoginName;
        private string _PostID;
        private string _PostName;
        private string _DepartmentID;
        private string _DepartmentName;
        private string _PassWord;


        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        public string PostID
        {
            get { return _PostID; }
            set { _PostID = value; }
        }
        public string PostName
        {
            get { return _PostName; }
            set { _PostName = value; }
        }
        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }
        public string DepartmentName
        {
            get { return _DepartmentName; }
            set { _DepartmentName = value; }
        }
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }
    }
}
