/*
 * Builds a new client for the reminder-config service on each call. It uses transport security
 * only when the host was loaded over https, sets both size limits to int.MaxValue, and resolves
 * the service address one folder up from the application package's URI.
 */
using System;
using System.ServiceModel;
using MinoLix.EMRemindConfig.EMRemindConfigService;

namespace MinoLix.EMRemindConfig
{
   public class ServiceUtil
    {
      
       public static EMRemindConfigServiceClient GetServiceClient()
        {
            //采用Http协议服务进行基础数据查询，客户端请求响应大小为最大Int.MaxValue，如果使用其它协议，请更改配置
            return new EMRemindConfigServiceClient(new BasicHttpBinding(System.Windows.Application.Current.Host.Source.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue },
                                                                    new EndpointAddress(new Uri(System.Windows.Application.Current.Host.Source, "../SVC/EMRemindConfigService.svc")));
        }
    }
}
