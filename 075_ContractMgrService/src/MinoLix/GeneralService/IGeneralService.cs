/*
 * Remoting contract for sessions, user login and online tracking, server time and version, and
 * sign-in and sign-out logging for the whole application and for single forms. Most calls report
 * success as a bool, and some hand back data or error text through out parameters.
 */
using System;
using RemObjects.SDK;

namespace MinoLix.GeneralService
{
    /// <summary>
    /// The GeneralService interface as GeneralService implements it and its invoker and proxies call it.
    /// </summary>
    public interface IGeneralService : IROService
    {
        bool WriteEMSessionXML(string EMGUID, string SessionXMLValue, EMSessionManagerType EditType, out string ErrorInfo);

        bool ReadEMSessionXML(string EMGUID, out string ErrorInfo, out string outSessionXML);

        /// <summary>
        /// Takes an application id as well as the user, while CheckUserOnline takes only the user.
        /// </summary>
        bool ISCheckUserOnline(string AUserID, string AppID);

        bool CheckUserOnline(string AUserID);

        bool CheckExceedMaxUserNumber();

        bool LoginNewUser(string AUserLoginName, string APWSMD5, out string RetUserName, out string RetUserID);

        bool RegisterCurrentUserToServer(string AUSERID, string AClientIP, string APPGUID);

        bool ReletCurrentUserRegister(string AUSERID, string AClientIP, string APPGUID);

        bool UnRegisterCurrentUserToServer(string AUSERID, string AClientIP);

        DateTime GetServerDateTime();

        string GetServerVersion();

        bool WriteLoginInSysToDatabase(string strAppGuid, string strOperatorID, string strOperatorname, string strclientip, string strComputerName);

        bool WriteLoginOffSysToDatabase(string strAppGuid, string strOperatorID);

        bool WriteLoginInFormToDatabase(string strFormGuid, string strFormname, string strOperatorID, string strclientip, string strComputerName);

        bool WriteLoginOffFormToDatabase(string strFormGuid, string strOperatorID);

        void RefurbishCurrentUserRegister(string strUserCode);

        bool GetSoftEdition(out string softEdition);

        /// <summary>
        /// Returns a UserLoginState rather than a bool, so the result can say more than pass or
        /// fail, with the user name, user id and error text as out values.
        /// </summary>
        UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid, string clientName, out string retUserName, out string retUserId, out string errMsg);
    }
}
