using System;
using MinoLix.ThreePointCite.Staff.UserRoleManagerSvc;
using System.ServiceModel;

namespace MinoLix.CiteData
{
    /// <summary>
    /// 用户角色管理的服务端引用
    /// </summary>
    public class ServerUtil
    {
        /// <summary>
        /// 构造WCF远程引用客户端类
        /// 如果是安全程序WCF，则需要用https，反之则http
        /// </summary>
        /// <returns></returns>
        public static EMUserRoleManagerServerClient GetServerClient()
        {
            //安全服务
            if (System.Windows.Application.Current.Host.Source.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase))
                return new EMUserRoleManagerServerClient(new BasicHttpBinding(BasicHttpSecurityMode.Transport) { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue }, new System.ServiceModel.EndpointAddress(new Uri(System.Windows.Application.Current.Host.Source, "../SVC/EMUserRoleManagerServer.svc")));
            //非安全服务
            else return new EMUserRoleManagerServerClient(new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue }, new System.ServiceModel.EndpointAddress(new Uri(System.Windows.Application.Current.Host.Source, "../SVC/EMUserRoleManagerServer.svc")));
        }

    }
}
