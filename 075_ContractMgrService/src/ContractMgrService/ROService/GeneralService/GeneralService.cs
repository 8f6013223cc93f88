/*
 * Remote service endpoint that exposes session XML storage and user login and online tracking.
 * Each instance creates its own EMSessionManager and LoginInstanceService and forwards every call
 * to one of them. The two session XML methods turn their request into a command string
 * ("AddSessionXML", "EditSessionXML", "DelSessionXML", "GetSessionXML") and catch exceptions,
 * turning them into a logged message. The login and registration methods pass their arguments
 * through unchanged, so exceptions from LoginInstanceService reach the caller.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using System.ComponentModel;
using ContractMgrService.ROService.Common;
using MinoLix.GeneralService;
using NLog;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.GeneralService
{
	/// <summary>
	/// GeneralService 的摘要说明。
	/// </summary>
	[StandardClassFactory]
	[Service(Name = "GeneralService", InvokerClass = typeof(GeneralService_Invoker), ActivatorClass = typeof(GeneralService_Activator))]
	public class GeneralService : RemObjects.SDK.Server.Service, IGeneralService
	{
		private System.ComponentModel.Container components;
        /// <summary>
        /// Receives all session XML reads and writes, selected by the command string passed with
        /// each call.
        /// </summary>
        private EMSessionManager eMSessionMgr;
	    /// <summary>
	    /// Carries out every login, registration, online check and server information request this
	    /// service exposes.
	    /// </summary>
	    private LoginInstanceService loginInstanceService;
		public GeneralService()
		{
			InitializeComponent();
            eMSessionMgr = new EMSessionManager();
	        loginInstanceService=new LoginInstanceService();
		}
		#region Component Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Disposes the component container only when called from Dispose and the container is not
		/// null, then lets the base service release its own resources.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			if(aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( aDisposing );
		}
		#endregion

        /// <summary>
        /// 保存SessionXML文档
        /// </summary>
        /// <param name="EMGUID">EMGUID:功能编号。</param>
        /// <param name="SessionXMLValue">SessionXMLValue:SessionXML文档内容。</param>
        /// <param name="EditType">AddSessionXML 添加，EditSessionXML 修改，或是 DelSessionXML 删除SessionXML文档内容。</param>
        /// <param name="ErrorInfo">异常信息。</param>
        /// <returns>返回成功或失败标志。</returns>
        public virtual bool WriteEMSessionXML(string EMGUID, string SessionXMLValue, EMSessionManagerType EditType,out string ErrorInfo)
        {
            // Starts as false, so an EditType that matches no case returns false with ErrorInfo
            // left empty.
            bool isSucceed = false;
            ErrorInfo = "";
            string outSessionXML = "";
            try
            {
                // Each enum member maps to the command string of the same name; the session XML
                // that the manager returns is discarded here.
                switch (EditType)
                {
                    case EMSessionManagerType.AddSessionXML:
                        isSucceed = eMSessionMgr.ManagerEMSessionXml(EMGUID, SessionXMLValue, "AddSessionXML", out ErrorInfo,out outSessionXML);
                        break;
                    case EMSessionManagerType.EditSessionXML:
                        isSucceed = eMSessionMgr.ManagerEMSessionXml(EMGUID, SessionXMLValue, "EditSessionXML", out ErrorInfo, out outSessionXML);
                        break;
                    case EMSessionManagerType.DelSessionXML:
                        isSucceed = eMSessionMgr.ManagerEMSessionXml(EMGUID, SessionXMLValue, "DelSessionXML", out ErrorInfo, out outSessionXML);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                isSucceed = false;
                // The message from ExceptionHandler, which also logs the exception, replaces
                // whatever the manager wrote into ErrorInfo.
                ErrorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSucceed;
        }

        /// <summary>
        /// 读取SessionXML文档
        /// </summary>
        /// <param name="EMGUID">EMGUID:功能编号。</param>
        /// <param name="ErrorInfo">异常信息。</param>
        /// <param name="outSessionXML">返回SessionXML文档。</param>
        /// <returns>返回成功或失败标志。</returns>
        public virtual bool ReadEMSessionXML(string EMGUID, out string ErrorInfo, out string outSessionXML)
        {
            bool isSucceed = false;
            ErrorInfo = "";
            outSessionXML = "";
            try
            {
                // Sends an empty value with the "GetSessionXML" command; the document comes back
                // through outSessionXML.
                isSucceed = eMSessionMgr.ManagerEMSessionXml(EMGUID,"", "GetSessionXML", out ErrorInfo, out outSessionXML);
            }
            catch (Exception ex)
            {
                isSucceed = false;
                // On an exception the logged message goes into outSessionXML, not ErrorInfo, so
                // callers that get false must read the message from outSessionXML.
                outSessionXML = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isSucceed;
        }
        /// <summary>
        /// Same check as CheckUserOnline, but narrowed by an application ID through the
        /// two-argument overload.
        /// </summary>
        public virtual bool ISCheckUserOnline(string AUserID,string AppID)
        {
            return loginInstanceService.CheckUserOnline(AUserID,AppID);
		}

        public virtual bool CheckUserOnline(string AUserID)
        {
            return loginInstanceService.CheckUserOnline(AUserID);
        }

        /// <summary>
        /// Asks the login service whether the number of users has passed its limit; no arguments
        /// are needed.
        /// </summary>
        public virtual bool CheckExceedMaxUserNumber()
        {
            return loginInstanceService.CheckExceedMaxUserNumber();
        }
        /// <summary>
        /// APWSMD5 is forwarded as given; the user name and ID come back through the out
        /// parameters.
        /// </summary>
        public virtual bool LoginNewUser(string AUserLoginName,string APWSMD5,out string RetUserName,out string RetUserID)
        {
            return loginInstanceService.LoginNewUser(AUserLoginName,APWSMD5,out RetUserName,out RetUserID);
        }
        /// <summary>
        /// Register, renew (Relet) and unregister take the same user and client IP; unregistering
        /// needs no application GUID.
        /// </summary>
        public virtual bool RegisterCurrentUserToServer(string AUSERID,string AClientIP,string APPGUID)
        {
            return loginInstanceService.RegisterCurrentUserToServer(AUSERID,AClientIP,APPGUID);
        }
        public virtual bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID)
        {
            return loginInstanceService.ReletCurrentUserRegister(AUSERID, AClientIP, APPGUID);
        }

        public virtual bool UnRegisterCurrentUserToServer(string AUSERID,string AClientIP)
        {
            return loginInstanceService.UnRegisterCurrentUserToServer(AUSERID,AClientIP);
        }
        /// <summary>
        /// Returns the time as LoginInstanceService reports it, so clients can use the server's
        /// clock.
        /// </summary>
        public virtual DateTime GetServerDateTime()
        {
            DateTime d=loginInstanceService.GetServerDateTime();
            return d;
	    }
        public virtual string GetServerVersion()
        {
            return loginInstanceService.GetServerVersion();
            
        }

        /// <summary>
        /// The four Write* methods record sign-in and sign-off events for the application or for a
        /// form; the sign-off calls need only the GUID and operator ID.
        /// </summary>
        public virtual bool WriteLoginInSysToDatabase(string strAppGuid, string strOperatorID, string strOperatorname, string strclientip, string strComputerName)
        {
            return loginInstanceService.WriteLoginInSysToDatabase(strAppGuid, strOperatorID, strOperatorname, strclientip, strComputerName);
        }
        public virtual bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID)
        {
            return loginInstanceService.WriteLoginOffSysToDatabase(strAppGuid, strOperatorID);
        }
        public virtual bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, string strOperatorID, string strclientip, string strComputerName)
        {
            return loginInstanceService.WriteLoginInFormToDatabase(strFormGuid, strFormname, strOperatorID, strclientip, strComputerName);
        }
        public virtual bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID)
        {
            return loginInstanceService.WriteLoginOffFormToDatabase(strFormGuid, strOperatorID);
        }

        /// <summary>
        /// Returns nothing, so the caller cannot tell whether the refresh succeeded.
        /// </summary>
        public virtual void RefurbishCurrentUserRegister(string strUserCode)
        {
            loginInstanceService.RefurbishCurrentUserRegister(strUserCode);
        }
	    
        /// <summary>
        /// Returns true whenever GetSoftEdition does not throw; the edition text itself is the
        /// result.
        /// </summary>
        public virtual bool GetSoftEdition(out string softEdition)
        {
            softEdition =loginInstanceService.GetSoftEdition();
            return true;
        }

        /// <summary>
        /// Returns a UserLoginState instead of a bool; errMsg comes from the login service
        /// unchanged.
        /// </summary>
        public virtual UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid, string clientName,  out string retUserName, out string retUserId, out string errMsg)
        {
            return loginInstanceService.LoginUser(userLoginName, APWSMD5, clientIP, appGuid, clientName,out retUserName, out retUserId, out errMsg);
        }
    }
}
