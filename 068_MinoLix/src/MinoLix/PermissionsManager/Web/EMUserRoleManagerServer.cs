/*
 * Exposes role, user, department and management-scope (Popedom) operations as a WCF service
 * implementing IEMUserRoleManagerServer, handing each call to one of two business-layer objects
 * held in fields. Query methods pass their arguments straight to the role or user BLL and return
 * its result unchanged. Some methods first call IsValidToken, which asks the JudgeToken object
 * whether the first token's user matches the caller's IP. When that check fails they return a
 * sentinel (-1, "-1" or an empty string) without reaching the BLL. The other methods take piToken
 * but never inspect it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using MinoLix.PermissionsManager.RoleBusinessServer;
using MinoLix.PermissionsManager.Web;
using MinoLix.PermissionsManager.UserBusinessServer;

namespace MinoLix.PermissionsManager.Web
{
    /// <summary>
    /// Allowed lets this WCF service run whether or not the hosting application turns on ASP.NET
    /// compatibility mode.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class EMUserRoleManagerServer : IEMUserRoleManagerServer
    {
        /// <summary>
        /// Business object for role, department and role-permission calls, created when the service
        /// instance is constructed.
        /// </summary>
        RoleBusinessServerBLL role=new RoleBusinessServerBLL();
        /// <summary>
        /// Business object for user, post and management-scope calls, also created with each
        /// service instance.
        /// </summary>
        UserBusinessServerBLL user=new UserBusinessServerBLL();

        /// <summary>
        /// Token checker used only by IsValidToken to match a user ID against the caller's IP.
        /// </summary>
        private MinoLix.PermissionsManager.JudgeToKey.JudgeTokenBLL  JudgeToken= new MinoLix.PermissionsManager.JudgeToKey.JudgeTokenBLL();
        #region IEMUserRoleManagerServer Members
        /// <summary>
        /// 根据用户ID查询具有的权限
        /// </summary>
        /// <param name="piToken">令牌</param>
        /// <param name="Userid">要查询的用户ID</param>
        /// <returns>返回权限集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> UserQueryByUserID(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken,  string Userid)
        {
            // piToken is accepted for the contract but not checked here; the user ID goes straight
            // to the user BLL and its list is returned as is.
            return user.UserQueryByUserID(Userid);
        }

        /// <summary>
        /// 查询所有角色和权限以及功能树
        /// </summary>
        /// <param name="piToken"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.RoleAndPermissions> QueryAllRoleAndPermissions(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken)
        {
            // No filter argument is passed, so the role BLL decides the full set of roles,
            // permissions and function tree returned.
            return role.QueryAllRoleAndPermissions();
        }

        /// <summary>
        /// 根据角色编号查询角色详细信息
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="RoleID">要查询的角色ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Role> QueryAllRole(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string RoleID)
        {
            // Although a list is returned, the lookup is keyed by RoleID; how an empty or null
            // RoleID is treated is left to the role BLL.
            return role.QueryAllRole(RoleID);
        }

        /// <summary>
        /// Looks up roles by department ID and role name together; both strings are passed
        /// unchanged and the token is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Role> QueryRoleByDepartAndRoleN(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string piDepartmentID, string piRoleName)
        {
            return role.QueryRoleByDepartAndRoleN(piDepartmentID, piRoleName);
        }

        /// <summary>
        /// 增加新角色
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="piRole"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int InsertRole(List<MinoLix.ZalvoTra.EntityRoleAndUser.Role> piRole, List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, int CallType)
        {
            // The token check runs before AddRole, so an invalid, null or empty token list never
            // reaches the role BLL.
            if (!IsValidToken(piToken))
            {
                // -1 signals a rejected token; CallType is not looked at on this path.
                return -1;
            }
            // CallType is forwarded untouched to AddRole along with the role list.
            return role.AddRole(piRole, CallType);
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DeleteRole(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string RoleID)
        {
            if (!IsValidToken(piToken))
            {
                // This method returns a string, so a rejected token yields an empty string rather
                // than -1.
                return "";
            }
            // Returns whatever string the role BLL's DeleteRole produces for RoleID.
            return role.DeleteRole(RoleID);
        }

        /// <summary>
        /// 判断角色是否有账户
        /// </summary>
        /// <param name="piToken">令牌</param>
        /// <param name="RoleID">角色ID</param>
        /// <returns>角色下的账户集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.RoleUser> QueryRoleUser(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string RoleID)
        {
            // The role BLL's IsUserRole supplies the RoleUser list for RoleID; no token check is
            // made.
            return role.IsUserRole(RoleID);
        }
        /// <summary>
        /// piType selects the query. Exactly "0" gives only the role's own permissions. Any other
        /// value, e.g. "1" or null, gives the combined all-and-role list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> QueryRolePermissions(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string RoleID, string piType)
        {
            // String == compares by value, so any "0" string matches; null compares false and
            // falls to the else branch.
            if (piType=="0")
            {
                return role.QueryRolePermissions(RoleID);
            }
            else
            {
                return role.QueryAllAndRolePermissions(RoleID);
            }
        }
        /// <summary>
        /// Saves a batch of permission rows after the token check; the int from the role BLL is
        /// returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SaveRolePermissions(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> piper)
        {
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return role.SaveRolePermissions(piper);
        }
        /// <summary>
        /// The old role ID, new role ID and new role name pass unchanged to the role BLL, but only
        /// after the token check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CopyRolePermissions(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName)
        {
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return role.CopyRolePermissions(OldRoleID, NewRoleID, NewRoleName);
        }
        /// <summary>
        /// Department lookup by ID through the role BLL, with no token check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.Department> QueryDepartment(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string DepartmentID)
        {
            return role.QueryDepartment(DepartmentID);
        }
        /// <summary>
        /// 根据部门获取在该部门的用户
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="DepartmentID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.User> QueryUserForDepartment(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string DepartmentID)
        {
            return role.QueryUserForDepartment(DepartmentID);
        }
        /// <summary>
        /// 批量添加角色和用户的管理关系
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="piRoleUser"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int AddUserToRole(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, List<MinoLix.ZalvoTra.EntityRoleAndUser.RoleUser> piRoleUser)
        {
            // Adds many role-user links in one call, so the single token check guards the whole
            // batch: if it fails, nothing in piRoleUser is sent.
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return role.AddUserToRole(piRoleUser);
        }
        /// <summary>
        /// 根据角色权限同步用户权限
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SynchronousUserFromRole(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string RoleID)
        {
            // Returns -1 before the role BLL is called if the token fails; otherwise the BLL's int
            // result for RoleID is returned.
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return role.SynchronousUserFromRole(RoleID);
        }
        /// <summary>
        /// 根据部门编号查询岗位 
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="DepartmentAll"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MinoLix.ZalvoTra.EntityRoleAndUser.PostEntity> AllPostQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string DepartmentAll)
        {
            // Posts for a department are read through the user BLL, not the role BLL;
            // DepartmentAll is passed as given.
            return user.AllPostQuery(DepartmentAll);
        }
        /// <summary>
        /// 查询账户是否存在管理权限里 管理权限范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="DepartmentName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Popedom> QueryAllUserPopeDom(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string DepartmentName)
        {
            // The department name, not an ID, is the filter handed to QueryAllUserPopeDom.
            return user.QueryAllUserPopeDom(DepartmentName);
        }
        /// <summary>
        /// 查询所有管理权限范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Popedom> AllPopedomQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken)
        {
            // Takes no filter; the user BLL returns every management scope it holds.
            return user.AllPopedomQuery();
        }
        /// <summary>
        /// 根据部门编号查询具有的管理范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="pistrDepartmentID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Popedom> DepartmentPopedomQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string pistrDepartmentID)
        {
            return user.DepartmentPopedomQuery(pistrDepartmentID);
        }
        /// <summary>
        /// 根据角色编号查询具有的管理范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="pistrRoleID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Popedom> RolePopedomQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string pistrRoleID)
        {
            return user.RolePopedomQuery(pistrRoleID);
        }
        /// <summary>
        /// 根据岗位编号查询具有的管理范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="pistrPostID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Popedom> PostPopedomQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string pistrPostID, string departmentid)
        {
            // Post scope needs both the post ID and departmentid, forwarded in that order.
            return user.PostPopedomQuery(pistrPostID, departmentid);
        }

        /// <summary>
        /// 根据用户编号查询权限 
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="pistrUserID"></param>
        /// <param name="piType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ZalvoTra.EntityRoleAndUser.Permissions> UserPermissionsQuery(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string pistrUserID, string piType)
        {
            // The user's permission list comes straight from the user BLL without a token check.
            return user.UserPermissionsQuery(pistrUserID);
        }

        /// <summary>
        /// 更新管理范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="PopedomList"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string InsertOrUpdateUserPopeDom(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, List<MinoLix.ZalvoTra.EntityRoleAndUser.Popedom> PopedomList, string Type)
        {
            if (!IsValidToken(piToken))
            {
                // The return type is string, so the rejection sentinel here is the text "-1", not
                // the integer.
                return "-1";
            }
            // Type travels with the list to the user BLL unchanged, and its string result is
            // returned.
            return user.InsertOrUpdateUserPopeDom(PopedomList, Type);
        }
        /// <summary>
        /// 删除管理范围
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int deleteUserPopeDom(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, string UserID)
        {
            // Removing a user's scopes is refused with -1 when the token fails.
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return user.deleteUserPopeDom(UserID);
        }
        /// <summary>
        /// 保存用户权限信息
        /// </summary>
        /// <param name="piToken"></param>
        /// <param name="piper"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UserPermissionsSave(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken, List<MinoLix.ZalvoTra.EntityRoleAndUser.Permissions> piper)
        {
            // Saves user-level permission rows; as with SaveRolePermissions, a rejected token
            // gives -1.
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return user.UserPermissionsSave(piper);
        }

        /// <summary>
        /// 刷新权限缓存
        /// </summary>
        /// <param name="piToken"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdatePopedom(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken)
        {
            // Only the token is taken; once it passes, the user BLL's UpdatePopedom runs with no
            // arguments and its int is returned.
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return user.UpdatePopedom();
        }

        /// <summary>
        /// Resolves a user's department ID through the role BLL; there is no token check and the
        /// BLL's string is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDepartmentID(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken,string UserID)
        {
            return role.DepartmentIDFromUserID(UserID);
        }

        /// <summary>
        /// Batch add of Popedom rows through the user BLL, guarded by the token check; -1 means
        /// rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UserAddPL(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken,List<ZalvoTra.EntityRoleAndUser.Popedom> Popedom)
        {
            if (!IsValidToken(piToken))
            {
                return -1;
            }
            return user.UserAddPL(Popedom);
        }


        /// <summary>
        /// Takes no token at all and returns the user BLL's yes/no answer for the given Popedom and
        /// Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsContainLoginName(MinoLix.ZalvoTra.EntityRoleAndUser.Popedom Popedom, string Type)
        {
            return user.IsContainLoginName(Popedom, Type);
        }
       
        #endregion

        /// <summary>
        /// 令牌中的用户是否从当前客户端IP登录在线（写操作前检查）
        /// </summary>
        /// <param name="piToken">令牌</param>
        /// <returns>有效返回true</returns>
        private bool IsValidToken(List<MinoLix.ZalvoTra.EntityRoleAndUser.Token> piToken)
        {
            // The null and Count checks must come first: && short-circuits, so piToken[0] is never
            // read on a null or empty list. Only the first token's UserID is checked, and any
            // extra tokens are ignored. GetClientIp supplies the caller's address, so the same
            // user ID presented from another IP can fail. Example: an empty list returns false
            // without calling JudgeToken at all.
            return piToken != null && piToken.Count > 0 && JudgeToken.IsJudgeToken(piToken[0].UserID, JudgeToken.GetClientIp());
        }
    }
}
