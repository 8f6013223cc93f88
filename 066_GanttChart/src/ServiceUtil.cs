/*
 * Helpers for calling the project node plan service: GetServiceClient builds a client whose
 * endpoint and security follow the application's own source address, and ShowError reports a
 * completed call's failure.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GanttChart.ProjectNPService;

namespace GanttChart
{
    public class ServiceUtil
    {
        public static ProjectNodePlanServiceClient GetServiceClient()
        {
            // Transport security is chosen only when the application was loaded over https, so the
            // service call uses the same scheme.
            BasicHttpBinding binding = new BasicHttpBinding(Application.Current.Host.Source.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase) ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            // The relative path resolves against the application's source address, one folder up,
            // into the SVC folder.
            EndpointAddress address = new EndpointAddress(new Uri(Application.Current.Host.Source, "../SVC/ProjectNodePlanService.svc"));
            return new ProjectNodePlanServiceClient(binding, address);
        }

        /// <summary>
        /// Shows the error of a finished service call in a message box; true when there was one.
        /// </summary>
        public static bool ShowError(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return true;
            }
            return false;
        }
    }
}
