using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
namespace MinoLix.PermissionsManager.EMUserRoleManagerServer
{
    #region IEMUserRoleManagerServer
    /// <summary>
    /// IEMUserRoleManagerServer
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "EMUserRoleManagerServer.IEMUserRoleManagerServer")]
    public interface IEMUserRoleManagerServer
    {
        /// <summary>
        /// 通过用户编号查询角色
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/UserQueryByUserID", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/UserQueryByUserIDResponse")]
        System.IAsyncResult BeginUserQueryByUserID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string Userid, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndUserQueryByUserID(System.IAsyncResult result);

        /// <summary>
        /// 查询所有角色的权限ID和权限名,这儿提供客户端调用的也返回第三方对象
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllRoleAndPermissions", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllRoleAndPermissionsResponse")]
        System.IAsyncResult BeginQueryAllRoleAndPermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions> EndQueryAllRoleAndPermissions(System.IAsyncResult result);

        #region 角色管理

        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="piRole">角色类</param>
        /// <param name="piToken">访问凭据类</param>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/InsertRole", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/InsertRoleResponse")]
        System.IAsyncResult BeginInsertRole(System.Collections.ObjectModel.ObservableCollection<Role> piRole, System.Collections.ObjectModel.ObservableCollection<Token> piToken, int CallType, System.AsyncCallback callback, object asyncState);

        int EndInsertRole(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllRole", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllRoleResponse")]
        System.IAsyncResult BeginQueryAllRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Role> EndQueryAllRole(System.IAsyncResult result);

        /// <summary>
        /// 删除角色
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/DeleteRole", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/DeleteRoleResponse")]
        System.IAsyncResult BeginDeleteRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState);

        string EndDeleteRole(System.IAsyncResult result);

        /// <summary>
        /// 检查角色下是否有用户，把他们查出
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryRoleUser", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryRoleUserResponse")]
        System.IAsyncResult BeginQueryRoleUser(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<RoleUser> EndQueryRoleUser(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryRolePermissions", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryRolePermissionsResponse")]
        System.IAsyncResult BeginQueryRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, string pitype, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Permissions> EndQueryRolePermissions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/SaveRolePermissions", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/SaveRolePermissionsResponse")]
        System.IAsyncResult BeginSaveRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState);

        int EndSaveRolePermissions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/CopyRolePermissions", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/CopyRolePermissionsResponse")]
        System.IAsyncResult BeginCopyRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName, System.AsyncCallback callback, object asyncState);

        int EndCopyRolePermissions(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryDepartment", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryDepartmentResponse")]
        System.IAsyncResult BeginQueryDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Department> EndQueryDepartment(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryUserForDepartment", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryUserForDepartmentResponse")]
        System.IAsyncResult BeginQueryUserForDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<User> EndQueryUserForDepartment(System.IAsyncResult result);

        #endregion

        #region 角色用户新增同步

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/AddUserToRole", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/AddUserToRoleResponse")]
        System.IAsyncResult BeginAddUserToRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser, System.AsyncCallback callback, object asyncState);

        int EndAddUserToRole(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/SynchronousUserFromRole", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/SynchronousUserFromRoleResponse")]
        System.IAsyncResult BeginSynchronousUserFromRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState);

        int EndSynchronousUserFromRole(System.IAsyncResult result);

        #endregion

        #region 权限管理

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/AllPostQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/AllPostQueryResponse")]
        System.IAsyncResult BeginAllPostQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentAll, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<PostEntity> EndAllPostQuery(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllUserPopeDom", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/QueryAllUserPopeDomResponse")]
        System.IAsyncResult BeginQueryAllUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentName, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndQueryAllUserPopeDom(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/AllPopedomQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/AllPopedomQueryResponse")]
        System.IAsyncResult BeginAllPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndAllPopedomQuery(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/DepartmentPopedomQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/DepartmentPopedomQueryResponse")]
        System.IAsyncResult BeginDepartmentPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrDepartmentID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndDepartmentPopedomQuery(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/RolePopedomQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/RolePopedomQueryResponse")]
        System.IAsyncResult BeginRolePopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrRoleID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndRolePopedomQuery(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/PostPopedomQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/PostPopedomQueryResponse")]
        System.IAsyncResult BeginPostPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrPostID, string departMentID, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Popedom> EndPostPopedomQuery(System.IAsyncResult result);



        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/UserPermissionsQuery", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/UserPermissionsQueryResponse")]
        System.IAsyncResult BeginUserPermissionsQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrUserID, string piType, System.AsyncCallback callback, object asyncState);

        System.Collections.ObjectModel.ObservableCollection<Permissions> EndUserPermissionsQuery(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/InsertOrUpdateUserPopeDom", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/InsertOrUpdateUserPopeDomResponse")]
        System.IAsyncResult BeginInsertOrUpdateUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList, string Type, System.AsyncCallback callback, object asyncState);

        string EndInsertOrUpdateUserPopeDom(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/deleteUserPopeDom", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/deleteUserPopeDomResponse")]
        System.IAsyncResult BegindeleteUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState);

        int EnddeleteUserPopeDom(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/UserPermissionsSave", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/UserPermissionsSaveResponse")]
        System.IAsyncResult BeginUserPermissionsSave(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState);

        int EndUserPermissionsSave(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/UpdatePopedom", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/UpdatePopedomResponse")]
        System.IAsyncResult BeginUpdatePopedom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState);

        int EndUpdatePopedom(System.IAsyncResult result);



        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/GetDepartmentID", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/GetDepartmentIDResponse")]
        System.IAsyncResult BeginGetDepartmentID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState);

        string EndGetDepartmentID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/UserAddPL", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/UserAddPLResponse")]
        System.IAsyncResult BeginUserAddPL(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> Popedom, System.AsyncCallback callback, object asyncState);

        int EndUserAddPL(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMUserRoleManagerServer/IsContainLoginName", ReplyAction = "http://tempuri.org/IEMUserRoleManagerServer/IsContainLoginNameResponse")]
        System.IAsyncResult BeginIsContainLoginName(Popedom Popedom, string Type, System.AsyncCallback callback, object asyncState);

        bool EndIsContainLoginName(System.IAsyncResult result);

        #endregion
    }
    #endregion
}
