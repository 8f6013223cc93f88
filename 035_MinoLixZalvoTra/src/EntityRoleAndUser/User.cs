/*
 * Holds one user's identity, post, department and a PUserID string together with four independent
 * boolean flags, all plain get/set properties with no validation. Strings start null and every
 * flag starts false, so a newly created User has none of the flags on.
 */
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    //1级资源权限对应的用户体
    public class User
    {
        private string _UserID;
        private string _UserName;
        private string _PostID;
        private string _PostName;
        private string _PUserID;
        private string _DepartmentID;
        /// <summary>
        /// The explicit false initialisers match the bool default, so removing them changes
        /// nothing, but giving any of them another value would change every newly created User.
        /// </summary>
        private bool _IsChenk=false;
        private bool _IsStartProcess = false;
        private bool _IsExternalEvaluation = false;
        private bool _IsIndependent = false;

        /// <summary>
        /// UserID, PostID and DepartmentID are independent strings; nothing here checks that
        /// PostName matches PostID.
        /// </summary>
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
        public string PUserID
        {
            get { return _PUserID; }
            set { _PUserID = value; }
        }
        public string DepartmentID
        {
            get { return _DepartmentID; }
            set { _DepartmentID = value; }
        }
        public bool IsChenk
        {
            get { return _IsChenk; }
            set { _IsChenk = value; }
        }
        public bool IsStartProcess
        {
            get { return _IsStartProcess; }
            set { _IsStartProcess = value; }
        }

        public bool IsExternalEvaluation
        {
            get { return _IsExternalEvaluation; }
            set { _IsExternalEvaluation = value; }
        }
        /// <summary>
        /// 是否独立审批资料
        /// </summary>
        public bool IsIndependent
        {
            get { return _IsIndependent; }
            set { _IsIndependent = value; }
        }
    }
}
