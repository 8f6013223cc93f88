using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.UserAndRoleService
{
    /// <summary>
    /// Roles are addressed by name and users by userID throughout. ModifyRoleName, CopyRole,
    /// DeleteRole and the role lookups all key on roleName. Many methods take two or three adjacent
    /// string parameters whose order differs from method to method. Examples are
    /// UpdateLoginName(loginName, userID), UpdatePassword(password, loginName, userID) and
    /// CopyRole(NewRoleName, CopyRoleName). The compiler cannot catch a swapped pair, so check the
    /// order at each call. The Validate methods return the existence answer through isExist,
    /// separately from the bool result of the call. GetFieldPopedomData returns the main-table and
    /// detail-table settings as two separate XML strings. SaveFieldPopedom addresses the detail
    /// table through DetailTableGNID.
    /// </summary>
    public interface IUserAndRoleService : IROService
    {
        /// <summary>
        /// 获取角色名
        /// </summary>
        /// <param name="roleList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetRoleList(out string roleList, out string errMsg);

        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <param name="userList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetUserList(out string userList, out string errMsg);

        /// <summary>
        /// 获取员工登录列
        /// </summary>
        /// <param name="userListCaption"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetUserListCaption(out string userListCaption, out string errMsg);

        /// <summary>
        /// 添加角色名
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddRoleName(string roleName, out string errMsg);

        /// <summary>
        /// 添加员工
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="loginName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddNewUser(string userID, string userName, string password, string loginName, out string errMsg);

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool DeleteRole(string roleName, out string errMsg);

        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool DeleteUser(string userID, out string errMsg);

        /// <summary>
        /// 从角色获得员工列表
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="userList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetEmployeeByRoleName(string roleName, out string userList, out string errMsg);

        /// <summary>
        /// 获取功能类型
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="keyValue"></param>
        /// <param name="funType"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetFunType(string operateType, string keyValue, out string funType, out string errMsg);

        /// <summary>
        /// 获取权限列表XML
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="keyValue"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetPopedomList(string operateType, string keyValue, out string outXml, out string errMsg);

        /// <summary>
        /// 保存权限数据
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="keyValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SavePopedom(string operateType, string keyValue, string dataXml, out string errMsg);

        /// <summary>
        /// 修改登录名
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateLoginName(string loginName, string userID, out string errMsg);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="password"></param>
        /// <param name="loginName"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdatePassword(string password, string loginName, string userID, out string errMsg);

        /// <summary>
        /// 修改角色对应的员工
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="userList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateUserOfRole(string roleName, string userList, out string errMsg);

        /// <summary>
        /// 修改角色对应的员工
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="userList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpdateUserPopedomByRole(string roleName, string userList, out string errMsg);

        /// <summary>
        /// 禁用或开启登录名
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool UpgratePopedom(out string errMsg);

        /// <summary>
        /// 修改角色名称
        /// </summary>
        /// <param name="oldRoleName"></param>
        /// <param name="newRoleName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModifyRoleName(string oldRoleName, string newRoleName, out string errMsg);

        /// <summary>
        /// 验证新登录名是否已存在
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="newLogName"></param>
        /// <param name="isExist"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ValidateNewLogName(string userID, string newLogName, out Boolean isExist, out string errMsg);

        /// <summary>
        /// 验证角色是否已存在
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="isExist"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ValidateRoleNameExist(string roleName, out Boolean isExist, out string errMsg);

        /// <summary>
        /// 验证员工是否已存在
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="isExist"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
		bool ValidateuserExist(string userID, out Boolean isExist, out string errMsg);

        /// <summary>
        /// 从部门获得员工列表
        /// </summary>
        /// <returns></returns>
        bool GetPopedomUserByDeptCode(string deptCode, out string dataXml, out string errMsg);

        /// <summary>
        /// 从角色获得员工列表
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetPopedomUserByRoleName(string roleName, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取关键字段的设定参数
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetFieldPopedomData(string postId, Int32 funId, out string mainDataXml, out string detailDataXml, out string errMsg);


        /// <summary>
        /// 保存字段级的权限设定参数
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveFieldPopedom(string postId, Int32 funId, Int32 DetailTableGNID, string SaveFieldName, string fieldList, string openType, out string errMsg);


        /// <summary>
        /// 获取功能吗的数据模型结构
        /// </summary>
        /// <param name="roleName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetFiledPopedomSchemaXml(Int32 funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 复制角色
        /// </summary>
        /// <param name="newRoleName"></param>
        /// <param name="copyRoleName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CopyRole(String NewRoleName, String CopyRoleName, out String errMsg);

    }
}
