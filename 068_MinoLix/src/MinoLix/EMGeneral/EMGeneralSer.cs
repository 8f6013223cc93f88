/*
 * Client-side helper over the base AccessROServer. Every method forwards its arguments to the
 * object returned by GetGeneralService() and returns that call's result, with any out values
 * passed back unchanged. It adds no checks or state of its own, so null or empty arguments reach
 * the service as they are and any exception from it passes to the caller.
 */
using RemObjects.SDK.Server;
using System.Web;
using System.Web.SessionState;
using RemObjects.SDK;
using MinoLix.Util;
using MinoLix.Util.Xml;
using System.Web.Caching;

namespace MinoLix.EMGeneral
{
    public class EMGeneralSer : AccessROServer
    {
        // 检测软件的版本类型 ,标准版，DN版，DD版，
        public bool GetSoftEdition(out string strSoftName)
        {
            // strSoftName is filled only by the service; this method adds nothing to it.
            return GetGeneralService().GetSoftEdition(out strSoftName);
        }

        public bool CheckExceedMaxUserNumber()
        {
            // The result is whatever the service decides about the user limit; nothing is counted
            // here.
            return GetGeneralService().CheckExceedMaxUserNumber();
        }



        public bool LoginNewUser(string userLoginName, string pwd, out string userName, out string userID)
        {
            // userName and userID come back from the service as it sets them, success or not.
            return GetGeneralService().LoginNewUser(userLoginName, pwd, out userName, out userID);
        }


        /// <summary>
        /// 判断某个用戶是否在線
        /// </summary>
        /// <param name="userID">判断的用戶</param>
        /// <returns>true 在線，false 不在線</returns>
        public bool CheckUserOnline(string userID)
        {
            // Online status is looked up by the service on each call; nothing is cached here.
            return GetGeneralService().CheckUserOnline(userID);
        }


        /// <summary>
        /// 登录用户
        /// </summary>
        /// <param name="userLoginName">用户登录名</param>
        /// <param name="APWSMD5">密码(是MD5过的明文)</param>
        /// <param name="clientIP">客户端IP</param>
        /// <param name="appGuid"></param>
        /// <param name="clientName">客户端名</param>
        /// <param name="retUserName">返回用户全名</param>
        /// <param name="retUserId">返回用户ID</param>
        /// <param name="errMsg">登录失败时，用户信息</param>
        /// <returns>用戶登陸狀態枚舉</returns>
        public MinoLix.GeneralService.UserLoginState LoginUser(string userLoginName, string APWSMD5, string clientIP, string appGuid,
                                    string clientName, out string retUserName, out string retUserId, out string errMsg)
        {
            // The password is passed on exactly as given, as is the login state the service
            // returns. Callers use retUserName, retUserId and errMsg as the service fills them.
            return GetGeneralService().LoginUser(userLoginName, APWSMD5, clientIP, appGuid, clientName,
                                                out retUserName, out retUserId, out errMsg);
        }

        public bool RegisterCurrentUserToServer(string userID, string clientIp,string strAppID)
        {
            // The user ID, client IP and application ID go to the service in this order and
            // unchanged.
            return GetGeneralService().RegisterCurrentUserToServer(userID, clientIp, strAppID);
        }

        /// <summary>
        /// 将用户的登陆登出信息写入数据库
        /// </summary>
        /// <param name="strAppID"></param>
        /// <param name="userID"></param>
        /// <param name="userName"></param>
        /// <param name="clientIp"></param>
        /// <param name="strComputerName"></param>
        /// <returns></returns>
        public bool WriteLoginInSysToDatabase(string strAppID, string userID, string userName, string clientIp, string strComputerName)
        {
            // Writing the login record is done entirely by the service; this method only relays
            // the result.
            return GetGeneralService().WriteLoginInSysToDatabase(strAppID, userID, userName, clientIp, strComputerName);
        }

        /// <summary>
        /// 取消已经注册到服务器的用户
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="clientIp">用户登陆IP</param>
        /// <returns>true成功</returns>
        public bool UnRegisterCurrentUserToServer(string userID, string clientIp)
        {
            // Takes the same user ID and client IP that were used for registration, passed through
            // unchanged.
            return GetGeneralService().UnRegisterCurrentUserToServer(userID, clientIp);
        }

        /// <summary>
        /// 注销功能时，记日志
        /// </summary>
        /// <param name="sAppID">APPID号</param>
        /// <param name="userID">用户ID</param>
        /// <returns></returns>
        public bool WriteLoginOffSysToDatabase(string sAppID, string userID)
        {
            // Only the application ID and user ID are sent for the logoff record.
            return GetGeneralService().WriteLoginOffSysToDatabase(sAppID, userID);
        }

        /// <summary>
        /// 读取客户端xml配置文件的内容
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="errorInfo"></param>
        /// <returns></returns>
        public bool ReadEMSessionXML(string GUID, out string errorInfo, out string emSessionXml)
        {
            // Both errorInfo and emSessionXml are set by the service, and the bool result says
            // which of them to read.
            return GetGeneralService().ReadEMSessionXML(GUID, out errorInfo, out emSessionXml);
        }

        /// <summary>
        /// 刷新服务器端UserRegister
        /// </summary>
        /// <param name="userID"></param>
        public void RefurbishCurrentUserRegister(string userID)
        {
            // No result comes back, so the caller learns of a failure only through an exception
            // from the service.
            GetGeneralService().RefurbishCurrentUserRegister(userID);
        }
    }
}
