/*
 * Builds a service client for each call, with an address that is relative to where the application
 * was loaded from and security that follows the host's scheme.
 */
using System;
using System.ServiceModel;
using System.Windows;
using MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv;

namespace MinoLix.AutoCoopConfigurator
{
    public class ServerUtil
    {
        public static AutoCoopConfiguratorSrvClient GetServerClient()
        {
            Uri uri = new Uri(System.Windows.Application.Current.Host.Source, "../SVC/AutoCoopConfiguratorSrv.svc");

            EndpointAddress address = new EndpointAddress(uri);

            BasicHttpBinding binding;
            // HTTPS hosts get Transport security so the service call uses the same scheme.
            if (Application.Current.Host.Source.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            else
                binding = new BasicHttpBinding();

            // The buffer and message limits are raised to the maximum so large configuration lists
            // are not rejected.
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;

            return new AutoCoopConfiguratorSrvClient(binding, address);

        }
    }
}
