/*
 * Creates a new service client on each call, taking its endpoint and transport security from where
 * the application was loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel;
using MinoLix.DataShareConfig.DataShareConfigService;
using System.ServiceModel.Channels;

namespace MinoLix.DataShareConfig
{
   public class ServiceUtil
    {
       public static DataShareConfigServiceClient GetServiceClient()
       {
           // HTTPS hosts get Transport security; the service URI resolves against the host source,
           // and the int.MaxValue sizes lift the message limits for large XML replies.
           return new DataShareConfigServiceClient(new BasicHttpBinding(Application.Current.Host.Source.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.InvariantCultureIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) { MaxBufferSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(new Uri(Application.Current.Host.Source, "../SVC/DataShareConfigService.svc")));  
          
       }
    }
}
