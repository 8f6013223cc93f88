/*
 * WCF service contract for role and permission administration. It queries users, roles,
 * departments, posts and Popedom records, saves role and user permissions, copies roles and
 * assigns users to roles. The entity types come from MinoLix.ZalvoTra.EntityRoleAndUser. Most
 * operations take a List<Token> as their first argument, but InsertRole takes it second and
 * IsContainLoginName takes none. Queries return lists of entities, while write operations return
 * an int or a string rather than a bool.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MinoLix.ZalvoTra.EntityRoleAndUser;

namespace MinoLix.PermissionsManager.Web
{
    /// <summary>
    /// ServiceContract marks the interface for WCF. Each member carries OperationContract, and a
    /// method added without that attribute would not be callable by clients.
    /// </summary>
    [ServiceContract]
    public interface IEMUserRoleManagerServer
    {
        [OperationContract]
        List<Popedom> UserQueryByUserID(List<Token> piToken, string Userid);

        [OperationContract]
        List<RoleAndPermissions> QueryAllRoleAndPermissions(List<Token> piToken);

        /// <summary>
        /// The token list is the second parameter here, so positional callers must pass the role
        /// list first and CallType, a plain int, last.
        /// </summary>
        [OperationContract]
        int InsertRole(List<Role> piRole, List<Token> piToken, int CallType);

        [OperationContract]
        List<Role> QueryAllRole(List<Token> piToken, string RoleID);

        [OperationContract]
        string DeleteRole(List<Token> piToken, string RoleID);

        [OperationContract]
        List<RoleUser> QueryRoleUser(List<Token> piToken, string RoleID);

        [OperationContract]
        List<Permissions> QueryRolePermissions(List<Token> piToken, string RoleID, string pitype);

        [OperationContract]
        int SaveRolePermissions(List<Token> piToken, List<Permissions> piper);

        /// <summary>
        /// The target role is described by a new id and name passed as strings, not by a Role
        /// object, alongside the id of the role being copied.
        /// </summary>
        [OperationContract]
        int CopyRolePermissions(List<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName);

        [OperationContract]
        List<Department> QueryDepartment(List<Token> piToken, string DepartmentID);

        [OperationContract]
        List<User> QueryUserForDepartment(List<Token> piToken, string DepartmentID);

        [OperationContract]
        int AddUserToRole(List<Token> piToken, List<RoleUser> piRoleUser);

        [OperationContract]
        int SynchronousUserFromRole(List<Token> piToken, string RoleID);

        [OperationContract]
        List<PostEntity> AllPostQuery(List<Token> piToken, string DepartmentAll);

        [OperationContract]
        List<Popedom> QueryAllUserPopeDom(List<Token> piToken, string DepartmentName);

        [OperationContract]
        List<Popedom> AllPopedomQuery(List<Token> piToken);

        [OperationContract]
        List<Popedom> DepartmentPopedomQuery(List<Token> piToken, string pistrDepartmentID);

        [OperationContract]
        List<Popedom> RolePopedomQuery(List<Token> piToken, string pistrRoleID);

        /// <summary>
        /// Needs both a post id and a department id. The other Popedom queries take a single filter
        /// value or none.
        /// </summary>
        [OperationContract]
        List<Popedom> PostPopedomQuery(List<Token> piToken, string pistrPostID, string departMentID);

        [OperationContract]
        List<Permissions> UserPermissionsQuery(List<Token> piToken, string pistrUserID, string piType);

        [OperationContract]
        string InsertOrUpdateUserPopeDom(List<Token> piToken, List<Popedom> PopedomList, string Type);

        [OperationContract]
        int deleteUserPopeDom(List<Token> piToken, string UserID);

        [OperationContract]
        int UserPermissionsSave(List<Token> piToken, List<Permissions> piper);

        [OperationContract]
        int UpdatePopedom(List<Token> piToken);

        [OperationContract]
        string GetDepartmentID(List<Token> piToken, string UserID);

        [OperationContract]
        int UserAddPL(List<Token> piToken, List<Popedom> Popedom);

        /// <summary>
        /// The only operation without a token list: it takes one Popedom and a Type string and
        /// answers with a bool.
        /// </summary>
        [OperationContract]
        bool IsContainLoginName(Popedom Popedom, string Type);
    }
}
