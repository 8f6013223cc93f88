/*
 * Remote contract for users, roles and permissions. Every method returns a bool and reports error
 * text through errMsg, and data comes back as strings. The three Validate methods return existence
 * through a separate isExist out flag rather than through the bool result, so callers must read
 * both values.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService
{
    /// <summary>
    /// 用户和角色服务接口
    /// </summary>
    public interface IUserAndRoleService : IROService
    {
        bool AddRoleName(string roleName, out string errMsg);
        bool AddNewUser(string userID, string userName, string password, string loginName, out string errMsg);
        bool DeleteRole(string roleName, out string errMsg);
        bool DeleteUser(string userID, out string errMsg);
        bool GetEmployeeByRoleName(string roleName, out string userList, out string errMsg);
        bool GetFunType(string operateType, string keyValue, out string funType, out string errMsg);
        /// <summary>
        /// GetFunType, GetPopedomList and SavePopedom all take the same operateType and keyValue
        /// pair of strings.
        /// </summary>
        bool GetPopedomList(string operateType, string keyValue, out string outXml, out string errMsg);
        bool GetRoleList(out string roleList, out string errMsg);
        bool GetUserList(out string userList, out string errMsg);
        bool GetUserListCaption(out string userListCaption, out string errMsg);
        bool SavePopedom(string operateType, string keyValue, string dataXml, out string errMsg);
        bool UpdateLoginName(string loginName, string userID, out string errMsg);
        bool UpdatePassword(string password, string loginName, string userID, out string errMsg);
        bool UpdateUserOfRole(string roleName, string userList, out string errMsg);
        bool UpdateUserPopedomByRole(string roleName, string userList, out string errMsg);
        bool UpgratePopedom(out string errMsg);
        bool ModifyRoleName(string oldRoleName, string newRoleName, out string errMsg);
        bool ValidateNewLogName(string userID, string newLogName, out bool isExist, out string errMsg);
        bool ValidateRoleNameExist(string roleName, out bool isExist, out string errMsg);
        bool ValidateuserExist(string userID, out bool isExist, out string errMsg);
        bool GetPopedomUserByDeptCode(string deptCode, out string dataXml, out string errMsg);
        bool GetPopedomUserByRoleName(string roleName, out string dataXml, out string errMsg);
        /// <summary>
        /// GetFieldPopedomData returns master and detail data as two separate strings for a post
        /// and function. SaveFieldPopedom also needs the detail table GNID, the field name to save
        /// and an open type.
        /// </summary>
        bool GetFieldPopedomData(string postId, int funId, out string mainDataXml, out string detailDataXml, out string errMsg);
        bool SaveFieldPopedom(string postId, int funId, int DetailTableGNID, string SaveFieldName, string fieldList, string openType, out string errMsg);
        bool GetFiledPopedomSchemaXml(int funId, out string dataXml, out string errMsg);
        /// <summary>
        /// CopyRole takes the new role name first and the name of the role to copy from second.
        /// </summary>
        bool CopyRole(string NewRoleName, string CopyRoleName, out string errMsg);
    }
}
