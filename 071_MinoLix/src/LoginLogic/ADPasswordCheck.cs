using System;
namespace MinoLix.LoginLogic
{
	/// <summary>
	/// AD登录验证
	/// </summary>
	public class ADPasswordCheck : IPasswordCheck
	{
		#region IPasswordCheck 成员

		public bool Check(Token token, out string errorMessage)
		{
			errorMessage = string.Empty;

            bool check = false;

			try
			{
                string path = "LDAP://" + token.DomainAddress;
                System.DirectoryServices.DirectoryEntry objRoot = new System.DirectoryServices.DirectoryEntry(path);
                // Reading NativeObject forces the bind, so an unreachable domain throws here and
                // falls to the catch.
                if (null != objRoot.NativeObject)
                {
                    check = true;
                }
			}
			catch (Exception)
			{
				check = false;
			}
			return check;
		}

		#endregion
	}
}
