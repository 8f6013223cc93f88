/*
 * Accepts a login by user ID alone: it succeeds when LoginInstanceService resolves token.UserId to
 * a non-empty user name. A null token, an empty name or any exception gives false, and
 * errorMessage is always left empty.
 */
using System;
using MinoLix.Common;

namespace MinoLix.LoginLogic
{
    internal class SSOLoginPasswordCheck : IPasswordCheck
    {
        #region IPasswordCheck 成员

        public bool Check(Token token, out string errorMessage)
        {
            errorMessage = string.Empty;

            bool success = false;

            try
            {
                if (token != null)
                {
                    LoginInstanceService login = new LoginInstanceService();

                    string userName1 = login.GetUserNameAccordUserID(token.UserId);
                    if (!string.IsNullOrEmpty(userName1))
                        success = true;
                }
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        #endregion
    }
}
