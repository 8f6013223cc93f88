using System.Net.NetworkInformation;

namespace WebAppServer.WebApp.UserManage
{
    /// <summary>
    /// This machine's hardware facts that registration reads (用户码C from the MAC address).
    /// </summary>
    public class Computer
    {
        private static Computer instance;

        public static Computer Instance()
        {
            if (instance == null)
            {
                instance = new Computer();
            }
            return instance;
        }

        /// <summary>
        /// The signed-in user as DOMAIN\user.
        /// </summary>
        public string LoginUserName
        {
            get { return System.Environment.UserDomainName + "\\" + System.Environment.UserName; }
        }

        /// <summary>
        /// The physical address of the first network adapter that is up and not a loopback, as hex
        /// digits (empty when there is none).
        /// </summary>
        public string MacAddress
        {
            get
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        string mac = nic.GetPhysicalAddress().ToString();
                        if (mac.Length > 0)
                        {
                            return mac;
                        }
                    }
                }
                return string.Empty;
            }
        }
    }
}
