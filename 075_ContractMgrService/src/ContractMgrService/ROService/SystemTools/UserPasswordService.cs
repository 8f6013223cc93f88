/*
 * RemObjects SDK service for four user-account operations: reading a login name, checking a login
 * name for repeats, reading a password and updating a password. Each method passes its arguments
 * unchanged to the one UserPassWord instance made in the constructor and returns its result and
 * error text.
 */
using System.ComponentModel;
using System.Security.Policy;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace ContractMgrService.ROService.SystemTools
{
	[Service(Name="UserPasswordService", InvokerClass=typeof(UserPasswordService_Invoker), ActivatorClass=typeof(UserPasswordService_Activator))]
	[StandardClassFactory]
	public class UserPasswordService: Service , IUserPasswordService, IROService
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Made once per service instance and shared by all four methods, so any state it keeps
		/// lasts for this service object's lifetime.
		/// </summary>
		private UserPassWord userPassword;

		public UserPasswordService()
		{
			InitializeComponent();
			userPassword = new UserPassWord();
		}

		private void InitializeComponent()
		{
		}

		protected override void Dispose(bool aDisposing)
		{ 
			// The container is never assigned, so this branch only runs if something sets
			// components.
			if (aDisposing && (components != null)) 
			{ 
				components.Dispose(); 
			} 
			base.Dispose(aDisposing); 
		}

		public virtual bool GetLoginName(string userId,out string loginName, out string errMsg)
		{
			return userPassword.GetLoginName(userId,out loginName, out errMsg);
		}

		public virtual bool ValidateLoginNameRepeat(string userId,string loginName,out string errMsg)
		{
			return userPassword.ValidateLoginNameRepeat(userId,loginName,out errMsg);
		}
		
		public virtual bool GetPassWordByUserID(string userId,out string Password,out string errMsg)
		{
			return userPassword.GetPassWordByUserID(userId,out Password,out errMsg);
		}
		public virtual bool UpdatePassWord(string password,string loginName,string userID ,out string errMsg)
		{
			return userPassword.UpdatePassWord(password,loginName,userID,out errMsg);
		}
	}
}
