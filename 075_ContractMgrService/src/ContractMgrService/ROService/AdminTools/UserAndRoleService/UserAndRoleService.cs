/*
 * Exposes user, role and permission administration as a RemObjects SDK service. Each public method
 * forwards its arguments unchanged to one UserAndRoleManager and hands back that call's bool
 * result and out values. The ServiceAttribute links the class to two helpers:
 * UserAndRoleService_Invoker, which unpacks request messages and calls these methods, and
 * UserAndRoleService_Activator, which constructs instances. The only working state is the manager
 * created in the constructor, so each service object works through its own manager. None of the
 * methods read or change data themselves.
 */
using System.Web;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.AdminTools.UserAndRoleService;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService {
  #pragma warning disable 1591

    /// <summary>
    /// StandardClassFactory lets the SDK obtain instances through the activator named in
    /// ServiceAttribute. The Name given there is the same service name the invoker writes into
    /// every response it builds.
    /// </summary>
    [StandardClassFactory()]
    [ServiceAttribute(Name="UserAndRoleService", InvokerClass=typeof(UserAndRoleService_Invoker), ActivatorClass=typeof(UserAndRoleService_Activator))]
    public class UserAndRoleService : RemObjects.SDK.Server.Service, IUserAndRoleService {

        /// <summary>
        /// Designer-style container, released in Dispose only when one has been set.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// The single backing object that every service method delegates to. It is created once per
        /// service instance in the constructor and is not replaced afterwards.
        /// </summary>
        private UserAndRoleManager userAndRoleManager;

        /// <summary>
        /// InitializeComponent runs before the manager is created, and the manager is always
        /// assigned here, so every method below can assume userAndRoleManager is set.
        /// </summary>
        public UserAndRoleService() {
            InitializeComponent();
            userAndRoleManager = new UserAndRoleManager();
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// Releases the container only on explicit disposal (aDisposing true). The base Service
        /// cleanup runs in both cases, so it must stay outside the if.
        /// </summary>
        protected override void Dispose( bool aDisposing ) {
            if( aDisposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// Every method below is a pass-through: the manager's bool return and out values are
        /// returned as they are. Success, failure and the text of errMsg are therefore decided
        /// entirely by UserAndRoleManager.
        /// </summary>
        public virtual bool AddRoleName(string roleName, out string errMsg) {
            return userAndRoleManager.AddRoleName(roleName, out errMsg);
        }

        public virtual bool AddNewUser(string userID, string userName, string password, string loginName, out string errMsg) {
            return userAndRoleManager.AddNewUser(userID, userName, password, loginName, out errMsg);
        }

        public virtual bool DeleteRole(string roleName, out string errMsg) {
            return userAndRoleManager.DeleteRole(roleName, out errMsg);
        }

        public virtual bool DeleteUser(string userID, out string errMsg) {
            return userAndRoleManager.DeleteUser(userID, out errMsg);
        }

        public virtual bool GetEmployeeByRoleName(string roleName, out string userList, out string errMsg) {
            return userAndRoleManager.GetEmployeeByRoleName(roleName, out userList, out errMsg);
        }

        public virtual bool GetFunType(string operateType, string keyValue, out string funType, out string errMsg) {
            return userAndRoleManager.GetFunType(operateType, keyValue, out funType, out errMsg);
        }

        public virtual bool GetPopedomList(string operateType, string keyValue, out string outXml, out string errMsg) {
            return userAndRoleManager.GetPopedomList(operateType, keyValue, out outXml, out errMsg);
        }

        public virtual bool GetRoleList(out string roleList, out string errMsg) {
            return userAndRoleManager.GetRoleList(out roleList, out errMsg);
        }

        public virtual bool GetUserList(out string userList, out string errMsg) {
            return userAndRoleManager.GetUserList(out userList, out errMsg);
        }

        public virtual bool GetUserListCaption(out string userListCaption, out string errMsg) {
            return userAndRoleManager.GetUserListCaption(out userListCaption, out errMsg);
        }

        public virtual bool SavePopedom(string operateType, string keyValue, string dataXml, out string errMsg) {
            return userAndRoleManager.SavePopedom(operateType, keyValue, dataXml, out errMsg);
        }

        public virtual bool UpdateLoginName(string loginName, string userID, out string errMsg) {
            return userAndRoleManager.UpdateLoginName(loginName, userID, out errMsg);
        }

        /// <summary>
        /// The argument order password, loginName, userID is the same order the invoker reads the
        /// fields in and the manager receives them in. All three are strings, so a swap would
        /// compile and still pass the wrong values.
        /// </summary>
        public virtual bool UpdatePassword(string password, string loginName, string userID, out string errMsg) {
            return userAndRoleManager.UpdatePassword(password, loginName, userID, out errMsg);
        }

        public virtual bool UpdateUserOfRole(string roleName, string userList, out string errMsg) {
            return userAndRoleManager.UpdateUserOfRole(roleName, userList, out errMsg);
        }

        public virtual bool UpdateUserPopedomByRole(string roleName, string userList, out string errMsg) {
            return userAndRoleManager.UpdateUserPopedomByRole(roleName, userList, out errMsg);
        }

        /// <summary>
        /// Exposed under the interface name UpgratePopedom and forwarded to the manager's
        /// UpgradePopedom. The invoker calls it by the interface name, so renaming this member
        /// means changing the interface and invoker with it.
        /// </summary>
        public virtual bool UpgratePopedom(out string errMsg) {
            return userAndRoleManager.UpgradePopedom(out errMsg);
        }

        /// <summary>
        /// The interface name ValidateNewLogName maps to the manager's ValidateNewLoginName. The
        /// bool result and isExist are separate outputs, and both pass back unchanged.
        /// </summary>
        public virtual bool ValidateNewLogName(string userID, string newLogName, out bool isExist, out string errMsg) {
            return userAndRoleManager.ValidateNewLoginName(userID, newLogName, out isExist, out errMsg);
        }

        public virtual bool ValidateRoleNameExist(string roleName, out bool isExist, out string errMsg) {
            return userAndRoleManager.ValidateRoleNameExist(roleName, out isExist, out errMsg);
        }

        /// <summary>
        /// Forwards to the manager's ValidateUserExist; the name that clients and the invoker use
        /// is ValidateuserExist as written here.
        /// </summary>
        public virtual bool ValidateuserExist(string userID, out bool isExist, out string errMsg) {
            return userAndRoleManager.ValidateUserExist(userID, out isExist, out errMsg);
        }

        public virtual bool ModifyRoleName(string oldRoleName, string newRoleName, out string errMsg) {
            return userAndRoleManager.ModifyRoleName(oldRoleName, newRoleName, out errMsg);
        }

        public virtual bool GetPopedomUserByDeptCode(string deptCode, out string dataXml, out string errMsg) {
            return userAndRoleManager.GetPopedomUserByDeptCode(deptCode, out dataXml, out errMsg);
        }

        public virtual bool GetPopedomUserByRoleName(string roleName, out string dataXml, out string errMsg) {
            return userAndRoleManager.GetPopedomUserByRoleName(roleName, out dataXml, out errMsg);
        }

        /// <summary>
        /// One manager call keyed by postId and funId fills two XML strings, main and detail, which
        /// are returned side by side.
        /// </summary>
        public virtual bool GetFieldPopedomData(string postId, int funId, out string mainDataXml, out string detailDataXml, out string errMsg) {
            return userAndRoleManager.GetFieldPopedomData(postId,funId, out mainDataXml, out detailDataXml, out errMsg);
        }

        /// <summary>
        /// DetailTableGNID and SaveFieldName are passed straight through in position between funId
        /// and fieldList; what they mean is decided by the manager.
        /// </summary>
        public virtual bool SaveFieldPopedom(string postId, int funId, int DetailTableGNID, string SaveFieldName ,string fieldList, string openType, out string errMsg) {
            return userAndRoleManager.SaveFieldPopedom(postId, funId, DetailTableGNID, SaveFieldName, fieldList, openType, out errMsg);
        }
        
        /// <summary>
        /// Published as GetFiledPopedomSchemaXml but backed by the manager's GetSchemaXml, keyed
        /// only by funId.
        /// </summary>
        public virtual bool GetFiledPopedomSchemaXml(int funId, out string dataXml, out string errMsg)
        {
            return userAndRoleManager.GetSchemaXml(funId, out dataXml, out errMsg);
        }

        //复制角色
        public virtual bool CopyRole(string NewRoleName, string CopyRoleName, out string errMsg)
        {
            // The new role name comes first and the source role second, and that order is kept all
            // the way to the manager.
            return userAndRoleManager.CopyRole(NewRoleName, CopyRoleName, out errMsg);
        }
    }
}
