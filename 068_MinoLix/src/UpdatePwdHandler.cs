/*
 * Password and login-name changes. Type "1" changes the password and Type "2" changes the login
 * name. Each business call returns an integer that indexes a message array, and that message is
 * the only response text. Any other Type writes an empty string.
 */
using System;
using System.Web;
using BusinessPrimitive;
using MinoLix.Handler;

public class UpdatePwdHandler : HandlerBaseClass
{
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;

        UserPassword passObj = new UserPassword();
        string action = Request["Type"];
        string res = string.Empty;

        // Indexed by UpdatePassword's return value: 0 gives "ok" and 2 gives "两次密码不相同".
        string[] resArr ={ "ok", "密码不能小于6位", "两次密码不相同", "登录用户名为空", "用户名有特殊字符", "密码有特殊字符", "密码错误请重新输入", "登录名称重复,请重新输入", "更新失败,请联系管理员", "密码不能包含汉字" };
        // A separate message table for UpdateLogName, so the same code has a different meaning
        // here.
        string[] resArr1 = { "ok", "登录用户名为空", "用户名有特殊字符", "密码错误请重新输入", "登录名称重复,请重新输入", "更新失败,请联系管理员" };

        if (action == "1")
        {
            string checkPassword = Request["password"];
            string passwordNew1 = Request["passwordNew1"];
            string passwordNew2 = Request["passwordNew2"];
            string LoginName = Request["UserCall"];
            string UserID = Request["UserID"];

            passObj.UserID = UserID;
            // Loads the stored login name for UserID; when it is empty, "未知错误" is returned and no
            // update runs.
            passObj.GetLoginName();
            if (string.IsNullOrEmpty(passObj.LogName))
            {
                res = "未知错误";
            }
            else
            {
                // The submitted name replaces the loaded one only after the existence check.
                passObj.LogName = LoginName.Trim();
                passObj.OldPassword = checkPassword.Trim();
                passObj.NewPassword = passwordNew1.Trim();
                passObj.ConfirmPassword = passwordNew2.Trim();
                res = resArr[passObj.UpdatePassword()];
            }
        }
        if (action == "2")
        {
            string checkPassword = Request["password"];
            string LoginName = Request["UserCall"];
            string UserID = Request["UserID"];

            passObj.UserID = UserID;
            passObj.OldPassword = checkPassword.Trim();
            // Old and new password are both set to the submitted password, so the login-name
            // change leaves the password as it is.
            passObj.NewPassword = checkPassword.Trim();
            passObj.GetLoginName();
            if (string.IsNullOrEmpty(passObj.LogName))
            {
                res = "未知错误";
            }
            else
            {
                passObj.LogName = LoginName.Trim();
                res = resArr1[passObj.UpdateLogName()];
            }
        }
        // Clearing first and ending afterwards sends only the message text.
        Response.Clear();
        Response.Write(res);
        Response.End();
    }
}
