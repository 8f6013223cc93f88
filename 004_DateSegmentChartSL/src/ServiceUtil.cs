/*
 * Creates a client for the date-segment chart service, with its binding security and address taken
 * from the URI the application was loaded from.
 */
using System;
using System.Windows;
using System.ServiceModel;

namespace DateSegmentChartSL {
    /// <summary>
    /// WCF代理
    /// </summary>
    public class ServiceUtil {
        /// <summary>
        /// 获得服务代理
        /// </summary>
        public static DateSegService.DateSegmentChartServiceClient GetServiceClient() {
            return new DateSegService.DateSegmentChartServiceClient(new BasicHttpBinding(
                Application.Current.Host.Source.Scheme.Equals("https", StringComparison.InvariantCultureIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None) {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
            }, new EndpointAddress(new Uri(Application.Current.Host.Source, @"../SVC/DateSegmentChartService.svc")));
        }
    } 
}
