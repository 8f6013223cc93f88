/*
 * Declares a RemObjects SDK service for user login credentials. It reads a user's login name and
 * password, checks that a login name is not already in use for another user, and updates the
 * password.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools
{
    public interface IUserPasswordService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 根据用户id获取登录名
        /// </summary>
        /// <returns></returns>
        bool GetLoginName(string userId, out string loginName, out string errMsg);

        /// <summary>
        /// 登录名唯一性验证
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="loginName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ValidateLoginNameRepeat(string userId, string loginName, out string errMsg);

        bool GetPassWordByUserID(string userId, out string Password, out string errMsg);

        /// <summary>
        /// The update receives the new password together with both loginName and userID.
        /// </summary>
        bool UpdatePassWord(string password, string loginName,string userID, out string errMsg);


    }
}
