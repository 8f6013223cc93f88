/*
 * Builds a new service client whose binding and address are derived from where the application
 * package was loaded.
 */
using System;
using ChartsForFENNEDEX.ChartsSer;
using System.ServiceModel;
using System.Windows;

namespace ChartsForFENNEDEX
{
    public class ServiceUtil
    {
        public static ChartsForFENNEDEXServiceClient GetServiceClient()
        {
            // An https host gets transport security and any other scheme gets none. The relative
            // path resolves against the package URI, one folder above the package's folder.
            return new ChartsForFENNEDEXServiceClient(new BasicHttpBinding(
                 Application.Current.Host.Source.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase)
                     ? BasicHttpSecurityMode.Transport
                     : BasicHttpSecurityMode.None)
            {
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = 2147483647               
            }, new EndpointAddress(new Uri(Application.Current.Host.Source, "../SVC/ChartsForFENNEDEXService.svc")));
        }
    }
}
