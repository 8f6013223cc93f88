namespace MinoLix.SelbeTec
{
	using System;
	using RemObjects.SDK;
	using MinoLix.GeneralService;

	// ==========================================
	//  表示一个接口
	public interface IGeneralService : IROService
	{
		// ==========================================
		/// <summary>
		/// 是否被用户登录过
		/// </summary>
		/// <param name="AUserID"></param>
		/// <returns></returns>
		bool CheckUserOnline(string AUserID);

		// ==========================================
		/// <summary>
		/// 检查指定应用程序中是否被用户登录过
		/// </summary>
		/// <param name="AUserID"></param>
		/// <param name="AppID"></param>
		/// <returns></returns>
		bool ISCheckUserOnline(string AUserID, String AppID);

		// ==========================================
		/// <summary>
		/// <para>检测是否超过最大授权人数</para>
		/// </summary>
		/// <returns></returns>
		bool CheckExceedMaxUserNumber();

		// ==========================================
		/// <summary>
		/// 用户登录
		/// </summary>
		/// <param name="AUserLoginName">登录名</param>
		/// <param name="APWSMD5">密码MD5</param>
		/// <param name="RetUserName">用户名</param>
		/// <param name="RetUserID">用户ID</param>
		/// <returns></returns>
		bool LoginNewUser(string AUserLoginName, string APWSMD5, out string RetUserName, out string RetUserID);

		// ==========================================
		/// <summary>
		/// 完成用户登录到客户端表
		/// </summary>
		/// <param name="AUSERID"></param>
		/// <param name="AClientIP"></param>
		/// <param name="APPGUID"></param>
		/// <returns></returns>
		bool RegisterCurrentUserToServer(string AUSERID, string AClientIP, string APPGUID);

		// ==========================================
		/// <summary>
		/// 通知服务器用户重新登录了
		/// </summary>
		/// <param name="AUSERID"></param>
		/// <param name="AClientIP"></param>
		/// <param name="APPGUID"></param>
		/// <returns></returns>
		bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID);

		// ==========================================
		/// <summary>
		/// 用户注消
		/// </summary>
		/// <param name="AUSERID"></param>
		/// <param name="AClientIP"></param>
		/// <returns></returns>
		bool UnRegisterCurrentUserToServer(string AUSERID, string AClientIP);

		// ==========================================
		/// <summary>
		/// 返回服务器时间
		/// </summary>
		/// <returns></returns>
		DateTime GetServerDateTime();

		// ==========================================
		/// <summary>
		/// 返回服务器版本
		/// </summary>
		/// <returns></returns>
		string GetServerVersion();

		// ==========================================
		/// <summary>
		/// 写系统登录日志
		/// </summary>
		/// <param name="strAppGuid"></param>
		/// <param name="strOperatorInfo"></param>
		/// <param name="strclientip"></param>
		/// <param name="strComputerName"></param>
		/// <returns></returns>
		bool WriteLoginInSysToDatabase(string strAppGuid, GenUserInfoStruct strOperatorInfo, string strclientip,
		                               string strComputerName);

		// ==========================================
		/// <summary>
		/// 写系统登出日志
		/// </summary>
		/// <param name="strAppGuid"></param>
		/// <param name="strOperatorID"></param>
		/// <returns></returns>
		bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID);

		// ==========================================
		/// <summary>
		/// 写窗体登录日志
		/// </summary>
		/// <param name="strFormGuid"></param>
		/// <param name="strFormname"></param>
		/// <param name="strOperatorInfo"></param>
		/// <param name="strclientip"></param>
		/// <param name="strComputerName"></param>
		/// <returns></returns>
		bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, GenUserInfoStruct strOperatorInfo,
		                                string strclientip, string strComputerName);

		// ==========================================
		/// <summary>
		/// 写窗体登出日志
		/// </summary>
		/// <param name="strFormGuid"></param>
		/// <param name="strOperatorID"></param>
		/// <returns></returns>
		bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID);

		// ==========================================
		/// <summary>
		/// 刷新用户登录在线状态
		/// </summary>
		/// <param name="strUserCode"></param>
		/// <returns></returns>
		void RefurbishCurrentUserRegister(string strUserCode);

		// ==========================================
		/// <summary>
		/// 检查客户端程序版本
		/// </summary>
		/// <param name="softEdition"></param>
		/// <returns></returns>
		bool GetSoftEdition(out string softEdition);

		// ==========================================
		/// <summary>
		/// Logins the user.
		/// </summary>
		UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid,
		                         string clientName, out string retUserName, out string retUserId, out string errMsg);
	}
}

namespace MinoLix.GeneralService
{
	using RemObjects.SDK;

	/// <summary>
	/// Remotable types cross the RemObjects boundary by position; reordering members changes the
	/// values the other side sees.
	/// </summary>
	[Remotable]
	public enum OperType
	{
		otAdd,
		otModify,
		otDel
	}

	[Remotable]
	public enum EMSessionManagerType
	{
		AddSessionXML,
		EditSessionXML,
		DelSessionXML
	}

	/// <summary>
	/// Kept member-for-member identical to MinoLix.LoginLogic.UserLoginState, so the two enums
	/// convert by their numeric value.
	/// </summary>
	[Remotable]
	public enum UserLoginState
	{
		LoginSuccess,
		UserOrPassWordError,
		AlreadyOnline,
		RegToServerError,
		MaxOnlineError,
		ExceptionError
	}
}
