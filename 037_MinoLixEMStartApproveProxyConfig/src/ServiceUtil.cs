/*
 * Creates a new service client on each call. It uses transport security when the app was loaded
 * over https, sets message and buffer limits to Int32.MaxValue, and resolves the endpoint relative
 * to the app's source URI.
 */
using System;
using System.ServiceModel;
using System.Windows;
using MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService;


namespace MinoLix.EMStartApproveProxyConfig
{
    public class ServiceUtil
    {
        public static EMStartApproveProxyConfigServiceClient GetServiceClient()
        {
            return new EMStartApproveProxyConfigServiceClient(
                new BasicHttpBinding(Application.Current.Host.Source.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxBufferSize = Int32.MaxValue, MaxReceivedMessageSize = Int32.MaxValue },
                new EndpointAddress(new Uri(Application.Current.Host.Source, "../SVC/EMStartApproveProxyConfigService.svc")));
        }
    }
}
