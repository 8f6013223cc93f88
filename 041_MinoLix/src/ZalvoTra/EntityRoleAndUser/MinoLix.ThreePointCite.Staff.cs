/*
 * Defines plain data classes for a login token, role membership, per-function permission flags,
 * user records and a combined user, role, post and department record. Every property reads and
 * writes its own private backing field with no checks or conversion, so any value, including null,
 * is stored exactly as given. No class calls another; records relate only through the identifier
 * strings they share, such as UserID and RoleID. Each class has only an empty public constructor,
 * so instances start with default field values and are filled through the property setters.
 */
namespace MinoLix.ZalvoTra.EntityRoleAndUser {
    /// <summary>
    /// Carries only a user identifier, and a new Token keeps UserID null until it is assigned.
    /// </summary>
    public class Token {
        private string userID;
        public string UserID {
            get => userID; set => userID = value;
        }
        public Token() {
        }
    }
    /// <summary>
    /// Links one role identifier to one user, with the user's name copied alongside, so a list of
    /// these describes the members of a role without a separate user lookup.
    /// </summary>
    public class RoleUser {
        private string roleID;
        private string userID;
        private string userName;
        /// <summary>
        /// The DisplayAttribute names supply the labels that metadata readers such as grids or
        /// views show. RoleID's label is the same text as its property name, while the other two
        /// carry separate labels.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "RoleID")]
        public string RoleID {
            get => roleID; set => roleID = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "用户编码")]
        public string UserID {
            get => userID; set => userID = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "用户名称")]
        public string UserName {
            get => userName; set => userName = value;
        }
        public RoleUser() {
        }
    }
    /// <summary>
    /// Describes one function's rights for a role or user: identity and descriptive fields first,
    /// then a set of independent bool flags. The flags are separate fields, so any combination can
    /// be stored and none implies another.
    /// </summary>
    public class Permissions {
        private string roleID;
        private string functionName;
        private string chinese;
        private string userID;
        /// <summary>
        /// Backs 功能编号 and is 0 on a new instance until set, so 0 cannot be told apart from a number
        /// that was never assigned.
        /// </summary>
        private int functionNumber;
        private string functionCategory;
        private string manage;
        /// <summary>
        /// Each of these flags starts false, so a freshly built Permissions grants nothing until
        /// each flag is set one by one.
        /// </summary>
        private bool canAdd;
        private bool canDelete;
        private bool canEdit;
        private bool canBrowse;
        private bool canOutput;
        private bool canExecute;
        private bool canSummarize;
        private bool canDesign;
        private bool canSupplement;
        private bool canPrintApproval;
        private bool canOutputFile;
        private bool canPrintDocumentReport;
        private bool canDesignDocumentReport;
        private bool canOutputDocumentReport;
        private bool canShare;
        /// <summary>
        /// Backs 全选, which has no DisplayAttribute and is only a stored bool. Its setter leaves
        /// every other flag as it is, so setting it true does not turn on 增加, 删除 or any other flag.
        /// </summary>
        private bool selectAll;
        /// <summary>
        /// RoleID and UserID carry no DisplayAttribute, unlike the other members with Chinese
        /// names. Metadata readers therefore fall back to the property name for their labels.
        /// </summary>
        public string RoleID {
            get => roleID; set => roleID = value;
        }
        /// <summary>
        /// From here the property identifiers are Chinese and match their DisplayAttribute names.
        /// Renaming one changes the member name that anything binding by name relies on, while the
        /// shown label still comes from the attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "功能名称")]
        public string 功能名称 {
            get => functionName; set => functionName = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "Chinese")]
        public string Chinese {
            get => chinese; set => chinese = value;
        }
        public string UserID {
            get => userID; set => userID = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "功能编号")]
        public int 功能编号 {
            get => functionNumber; set => functionNumber = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "功能类别")]
        public string 功能类别 {
            get => functionCategory; set => functionCategory = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "管理")]
        public string 管理 {
            get => manage; set => manage = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "增加")]
        public bool 增加 {
            get => canAdd; set => canAdd = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "删除")]
        public bool 删除 {
            get => canDelete; set => canDelete = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "修改")]
        public bool 修改 {
            get => canEdit; set => canEdit = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "浏览")]
        public bool 浏览 {
            get => canBrowse; set => canBrowse = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "输出")]
        public bool 输出 {
            get => canOutput; set => canOutput = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "执行")]
        public bool 执行 {
            get => canExecute; set => canExecute = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "汇总")]
        public bool 汇总 {
            get => canSummarize; set => canSummarize = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "设计")]
        public bool 设计 {
            get => canDesign; set => canDesign = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "补充")]
        public bool 补充 {
            get => canSupplement; set => canSupplement = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "打印审批单")]
        public bool 打印审批单 {
            get => canPrintApproval; set => canPrintApproval = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "输出文件")]
        public bool 输出文件 {
            get => canOutputFile; set => canOutputFile = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "打印单据报表")]
        public bool 打印单据报表 {
            get => canPrintDocumentReport; set => canPrintDocumentReport = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "设计单据报表")]
        public bool 设计单据报表 {
            get => canDesignDocumentReport; set => canDesignDocumentReport = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "输出单据报表")]
        public bool 输出单据报表 {
            get => canOutputDocumentReport; set => canOutputDocumentReport = value;
        }
        [System.ComponentModel.DataAnnotations.DisplayAttribute(Name = "共享")]
        public bool 共享 {
            get => canShare; set => canShare = value;
        }
        /// <summary>
        /// Unlike the flags above, this property has no DisplayAttribute.
        /// </summary>
        public bool 全选 {
            get => selectAll; set => selectAll = value;
        }
        /// <summary>
        /// Sets nothing, so strings are null, 功能编号 is 0 and every bool is false after construction.
        /// </summary>
        public Permissions() {
        }
    }
    /// <summary>
    /// Holds a user with post and department identifiers and a PUserID string, plus four
    /// independent bool flags that all start false.
    /// </summary>
    public class User {
        private string userID;
        private string userName;
        private string postID;
        private string postName;
        private string pUserID;
        private string departmentID;
        private bool isChenk;
        private bool isStartProcess;
        private bool isExternalEvaluation;
        private bool isIndependent;
        public string UserID {
            get => userID; set => userID = value;
        }
        public string UserName {
            get => userName; set => userName = value;
        }
        public string PostID {
            get => postID; set => postID = value;
        }
        public string PostName {
            get => postName; set => postName = value;
        }
        public string PUserID {
            get => pUserID; set => pUserID = value;
        }
        public string DepartmentID {
            get => departmentID; set => departmentID = value;
        }
        public bool IsChenk {
            get => isChenk; set => isChenk = value;
        }
        public bool IsStartProcess {
            get => isStartProcess; set => isStartProcess = value;
        }
        public bool IsExternalEvaluation {
            get => isExternalEvaluation; set => isExternalEvaluation = value;
        }
        public bool IsIndependent {
            get => isIndependent; set => isIndependent = value;
        }
        public User() {
        }
    }
    /// <summary>
    /// Gathers user, role, login, post and department identifiers and their names into one flat
    /// record. Because the record repeats names beside identifiers, it can go stale if the source
    /// names change after it is filled.
    /// </summary>
    public class Popedom {
        private string userID;
        private string userName;
        private string roleID;
        private string roleName;
        private string loginName;
        private string postID;
        private string postName;
        private string departmentID;
        private string departmentName;
        /// <summary>
        /// Backs PassWord, which is stored and returned exactly as assigned, since neither accessor
        /// transforms the value.
        /// </summary>
        private string passWord;
        public string UserID {
            get => userID; set => userID = value;
        }
        public string UserName {
            get => userName; set => userName = value;
        }
        public string RoleID {
            get => roleID; set => roleID = value;
        }
        public string RoleName {
            get => roleName; set => roleName = value;
        }
        public string LoginName {
            get => loginName; set => loginName = value;
        }
        public string PostID {
            get => postID; set => postID = value;
        }
        public string PostName {
            get => postName; set => postName = value;
        }
        public string DepartmentID {
            get => departmentID; set => departmentID = value;
        }
        public string DepartmentName {
            get => departmentName; set => departmentName = value;
        }
        public string PassWord {
            get => passWord; set => passWord = value;
        }
        /// <summary>
        /// Sets nothing, so every string field stays null until its property is assigned.
        /// </summary>
        public Popedom() {
        }
    }
}
