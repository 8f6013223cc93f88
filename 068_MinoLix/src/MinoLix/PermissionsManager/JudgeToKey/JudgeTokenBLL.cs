/*
 * Gets the caller's address from the current WCF operation and passes the login check for a user
 * and IP to JudgeTokenDAL.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using MinoLix.PermissionsManager.JudgeToken;

namespace MinoLix.PermissionsManager.JudgeToKey
{
    /// <summary>
    /// 判断用户是否冲掉标记的工具类，逻辑类。
    /// </summary>
    public class JudgeTokenBLL
    {
        /// <summary>
        /// 获得客户端ip
        /// </summary>
        /// <returns></returns>
        public string GetClientIp()
        {
            // OperationContext.Current exists only while a WCF operation is running, so this must
            // be called from inside a service call.
            OperationContext context = OperationContext.Current;
            MessageProperties properties = context.IncomingMessageProperties;
            // The "as" cast yields null when the message carries no remote endpoint property.
            RemoteEndpointMessageProperty endpoint = properties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
            String address = endpoint.Address;
            return address;
        }

        /// <summary>
        /// 根据用户名和客户端IP判断是否允许登录系统。
        /// </summary>
        /// <param name="UserID">用户名</param>
        /// <param name="UserIP">用户的IP地址 </param>
        /// <returns></returns>
        public bool IsJudgeToken(String UserID, String UserIP)
        {
            JudgeTokenDAL judgeTokenDal = new JudgeTokenDAL();
            // The data layer alone decides whether this user may log in from this address.
            return judgeTokenDal.IsJudgeToken(UserID, UserIP);
        }
    }
}
