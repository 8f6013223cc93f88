/*
 * Builds a client for the year-segment chart service whose endpoint is resolved relative to the
 * address the Silverlight package was loaded from.
 */
using System;
using System.ServiceModel;
using EMYearSegmentChartLib.YearSegmentChartService;
using System.Windows;


namespace DateSegmentChartSL
{
    public class ServiceUtil
    {
        public static EMYearSegmentChartServiceClient GetServiceClient()
        {
            return new EMYearSegmentChartServiceClient(new BasicHttpBinding(
                Application.Current.Host.Source.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase) 
                    ? BasicHttpSecurityMode.Transport 
                    : BasicHttpSecurityMode.None)
            {
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue
            }, 
            new EndpointAddress(
                new Uri(Application.Current.Host.Source, 
                "../SVC/EMYearSegmentChartService.svc")));
        }
    }
}
