/*
 * Runs one login check through any IPasswordCheck strategy, with optional hooks on either side.
 * Before handlers get a CheckArgs holding the token. The strategy then decides the result, and
 * after handlers run only when it returns true. Each hook gets its own new CheckArgs, so entries a
 * before handler puts in Args are not seen by after handlers.
 */
using MinoLix.LoginLogic;
using MinoLix.DataBaseClient;

namespace MinoLix.LoginLogic
{
    /* 
用户登录适配类

这个类有一个CheckPassword方法，用来验证密码
在这内部调用由具体的验证逻辑实现的验证方法
比如：
    验证用户名和密码，可以使用CommonPasswordCheck类的Chech方法
    验证AD密码，可以使用ADPasswordCheck类的Chech方法
    可扩展
 
 CheckAfter用来调用附加功能
 在成功后调用CheckAfter
 */

    public delegate void CheckAfterHandler(CheckArgs args);
    public delegate void CheckBeforeHandler(CheckArgs args);

    internal class LoginAdapter
    {
        #region CheckAfter事件

        internal event CheckAfterHandler CheckAfterEvent;
        #endregion

        #region CheckBefore事件

        internal event CheckBeforeHandler CheckBeforeEvent;

        #endregion

        #region CheckPassword

        public bool CheckPassword(IPasswordCheck check, Token token, out string errorMessage)
        {
            bool success = false;
            errorMessage = string.Empty;

            if (CheckBeforeEvent != null)
            {
                CheckArgs before = new CheckArgs();
                before.Token = token;
                CheckBeforeEvent(before);
            }

            // The strategy's own errorMessage is passed back unchanged, and any exception it
            // throws propagates out of this method.
            if (check.Check(token, out errorMessage))
            {
                success = true;

                if (CheckAfterEvent != null)
                {
                    CheckArgs args = new CheckArgs();
                    args.Token = token;

                    //如果没有订阅事件，则不会发生
                    CheckAfterEvent(args);
                }
            }

            return success;
        }

        #endregion

    }
}
