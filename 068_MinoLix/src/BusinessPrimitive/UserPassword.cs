/*
 * Validates and applies a user's login-name and password change through the user-password service,
 * which is reached from one AccessROServer created in the constructor. The caller sets UserID,
 * LogName and the password properties, then calls UpdatePassword or UpdateLogName; each returns a
 * numeric result code. Both methods check the login name first. They then load the stored password
 * through GetPassword and compare it with the MD5 string of OldPassword, and finally write the
 * hashed NewPassword together with logName. Every service call writes its message into ErrMsg.
 */
using System;
using Mirono.DEO.Typed;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using MinoLix.EMGeneral;
/// <summary>
/// 用户修改用户的登录名和密码
/// </summary>
namespace BusinessPrimitive
{
	/// <summary>
	/// 用户对象：密码修改
	/// </summary>
	public class UserPassword
	{
		private string userID;

		/// <summary>
		/// 用户名
		/// </summary>
		public string UserID
		{
			get { return userID; }
			set { userID = value; }
		}

		private string logName;

		/// <summary>
		/// 登录名
		/// </summary>
		public string LogName
		{
			get { return logName; }
			set { logName = value; }
		}

		/// <summary>
		/// Holds the stored password value loaded by GetPassword, so anything set through Password
		/// is overwritten before the old-password comparison.
		/// </summary>
		private string password;
		/// <summary>
		/// 原始密码
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		private string oldPassword;
		/// <summary>
		/// 原始密码
		/// </summary>
		public string OldPassword
		{
			get { return oldPassword; }
			set { oldPassword = value; }
		}

		private string newPassword;

		/// <summary>
		/// 新密码
		/// </summary>
		public string NewPassword
		{
			get { return newPassword; }
			set { newPassword = value; }
		}

		private string confirmPassword;
		/// <summary>
		/// 确认新密码
		/// </summary>
		public string ConfirmPassword
		{
			get { return confirmPassword; }
			set { confirmPassword = value; }
		}

		private AccessROServer serAcc;

        /// <summary>
        /// Receives the message from each service call as an out argument and is reset to empty at
        /// the start of each update.
        /// </summary>
        private string ErrMsg;

		/// <summary>
		/// 初始化
		/// </summary>
		public UserPassword()
		{
			serAcc = new AccessROServer();
		}

		/// <summary>
		///1 密码长度小于6个据
		///2 两次输入密码不一致
		///3 登录名为空
		///4 登录名存在非法字符：“<”、“>”、“&”
		///5 密码存在非法字符：“<”、“>”、“&”
		///6 旧密码不一致
		///7 登录名已经存在
		///8 修改失败
        ///9 字母、数字及下划线的密码组合
		/// </summary>
		/// <returns></returns>
		public int UpdatePassword()
		{
			ErrMsg = "";

			// Checks run in a fixed order and the first failure returns. A duplicate login name
			// therefore returns 7 even if it also contains '<', and a wrong old password (6) is
			// reported before any rule on the new password.
			if (string.IsNullOrEmpty(LogName))
			{
				return 3;
			}
			//如果登录名已经存在，返回7
			if (LoginNameRepeat())
			{
				return 7;
			}
			if (LogName.Contains("<") || LogName.Contains(">") || LogName.Contains("&"))
			{
				return 4;
			}

			GetPassword();
			// OldPassword is hashed with GetMd5Str and compared with the stored value, so the
			// stored value must be in that same hashed form for a match.
			if (MD5Encrypt.GetMd5Str(oldPassword) != password)
			{
				return 6;
			}
			if (newPassword.Length < 6)
			{
				return 1;
			}
			if (!NewPassword.Equals(confirmPassword))
			{
				return 2;
			}
			if (NewPassword.Contains("<") || NewPassword.Contains(">") || NewPassword.Contains("&"))
			{
				return 5;
			}
            if (IsChinese())
            {
                return 9;
            }
            // The new password is hashed and written together with logName and UserID only after
            // every check passes; 0 means the service reported success, and 8 means it did not.
            if (serAcc.GetUserPassword().UpdatePassWord(MD5Encrypt.GetMd5Str(newPassword), logName, UserID, out ErrMsg))
			{
				return 0;
			}
			return 8;
		}

		private void GetPassword()
		{
			password = "";
			serAcc.GetUserPassword().GetPassWordByUserID(userID, out password, out ErrMsg);
		}

		/// <summary>
		/// 获取登录名
		/// </summary>
		public void GetLoginName()
		{
			// logName is cleared first and then filled through the out parameter of the service
			// call.
			logName = "";
			serAcc.GetUserPassword().GetLoginName(userID, out logName, out ErrMsg);
		}

		/// <summary>
		/// 登录名是否重复
		/// </summary>
		/// <returns>true重复</returns>
		private bool LoginNameRepeat()
		{
			return serAcc.GetUserPassword().ValidateLoginNameRepeat(UserID, LogName, out ErrMsg);
		}

        /// <summary>
        /// 判断字符串是否包含汉字
        /// </summary>
        /// <returns></returns>
        private bool IsChinese()
        {
            bool sign = false;

            string instr = newPassword;

            for (int i = 0; i < instr.Length; i++)
            {
                char words = instr[i];

                int code = words;    //将字符转换为Unicode编码,判断是否为汉字

                // Returns true at the first character whose UTF-16 code lies in 19968–40869
                // inclusive and stops scanning there; an empty password returns false.
                if (code >= 19968 && code <= 40869)
                {
                    sign = true;

                    break;
                }

            }
            return sign;
        }

		/// <summary>
		///1 登录名为空
		///2 登录名存在非法字符：“<”、“>”、“&”
		///3 旧密码不一致
		///4 登录名已经存在
		///5 修改失败
		///0 修改成功
		/// </summary>
		/// <returns></returns>
		public int UpdateLogName()
		{
			ErrMsg = "";
			// Unlike UpdatePassword, each check here only assigns result and does not return, so a
			// later failing check replaces an earlier code. For example, an empty name combined
			// with a wrong old password ends as 3. The default 5 also serves as the marker that
			// every check passed.
			int result = 5;
			if (string.IsNullOrEmpty(LogName))
			{
				result = 1;
			}
			//如果登录名已经存在，返回4
			if (LoginNameRepeat())
			{
				result = 4;
			}
			if (LogName.Contains("<") || LogName.Contains(">") || LogName.Contains("&"))
			{
				result = 2;
			}

			GetPassword();
			if (MD5Encrypt.GetMd5Str(oldPassword) != password)
			{
				result = 3;
			}
			// The write runs only while result is still 5. A failed write leaves 5 in place, and a
			// successful one turns it into 0.
			if (result == 5 && serAcc.GetUserPassword().UpdatePassWord(MD5Encrypt.GetMd5Str(newPassword), logName, UserID, out ErrMsg))
			{
				result = 0;
			}
			return result;
		}
	}
}
