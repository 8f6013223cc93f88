/*
 * Checks the token's login name and password through LoginInstanceService.LoginUser. It never
 * returns false: a rejected login throws Exception and a null token throws ArgumentNullException.
 */
using System;
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using MinoLix.Common;

namespace MinoLix.LoginLogic
{
    /// <summary>
    /// 一般性登录
    /// 用户名和密码验证
    /// </summary>
    public class CommonPasswordCheck : IPasswordCheck
    {
        #region IPasswordCheck 成员

        public bool Check(Token token, out string errorMessage)
        {
            errorMessage = string.Empty;


            if (token!=null)
            {
                LoginInstanceService loginService = new LoginInstanceService();

                if (!loginService.LoginUser(token.LoginUserName, token.PassWord))
                {
                    errorMessage = "用户名或密码错误！";
                    // LoginAdapter.CheckPassword does not catch this, so the exception reaches its
                    // caller and no after handler runs.
                    throw new Exception(errorMessage);
                }

                return true;
            }
            errorMessage = "登录参数为空";
            throw new ArgumentNullException(errorMessage);
        }

        #endregion
    }
}
