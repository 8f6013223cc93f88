/*
 * Produces the machine's user code C from either the MAC address or the UID of a USB dongle. The
 * static constructor picks the source once, from the UserCodeCSource element of DBConfig.xml in
 * the current directory, and ReadUserCodeC switches on that choice. Any failure to read or parse
 * the setting keeps the USBDOG default.
 */
using System;
using System.Text;
using WebAppServer.WebApp.UserManage;
using MinoLix.UserRegister.Entity;
using System.Xml;

namespace MinoLix.UserRegister.Client
{
    /// <summary>
    /// UserC码获取
    /// </summary>
    public class UserCodeCReader
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        static readonly public string ConfigPath = "\\DBConfig.xml";

        /// <summary>
        /// Set once by the static constructor. Parsing ignores case, so "mac" selects MAC.
        /// </summary>
        static readonly public UserCodeCSource UserCodeCSource = UserCodeCSource.USBDOG;

        static UserCodeCReader()
        {
            string usercode_source = string.Empty;
            XmlDocument doc = new XmlDocument();
            try
            {
                // A missing file or element throws inside the try and leaves usercode_source
                // empty.
                doc.Load(System.IO.Directory.GetCurrentDirectory() + ConfigPath);
                usercode_source = doc.GetElementsByTagName("UserCodeCSource").Item(0).InnerText;
            }
            catch
            {
            }
            
            if (string.IsNullOrEmpty(usercode_source))
                return;

            try
            {
                UserCodeCSource = (UserCodeCSource)Enum.Parse(typeof(UserCodeCSource), usercode_source, true);
            }
            catch
            {
            }
        }

        static public string ReadUserCodeC()
        {
            switch (UserCodeCSource)
            {
                case UserCodeCSource.MAC:
                    return getUserCodeCFromMac();
                case UserCodeCSource.USBDOG:
                // Any value other than MAC, including unknown ones, reads the dongle.
                default:
                    return getUserCodeCFromUSBDOG().ToUpper();
            }
        }

        static private string getUserCodeCFromMac()
        {
            Computer computer = Computer.Instance();
            string macAddress = computer.MacAddress;

            return macAddress.ToUpper();
        }

        static private string getUserCodeCFromUSBDOG()
        {

            // NoxFind fills the handle array, and only the handle of the first device found is
            // used.
            int[] DNXHandle = new int[8];
            int ret;
            int vendorid = -1;
            int findnum;

            ret = DogAPI.NoxFind(vendorid, DNXHandle, out findnum);
            if (ret != 0)
            {
                // Any nonzero return code yields a fixed string of eight zeros instead of an
                // exception.
                return "00000000";
            }
            byte[] dogUID = new byte[32];
            ret = DogAPI.NoxGetUID(DNXHandle[0], dogUID);

            if (ret != 0)
            {
                return "00000000";
            }
            // The 32 UID bytes are decoded as UTF-8 and upper-cased, and ReadUserCodeC upper-cases
            // the result again.
            return System.Text.Encoding.UTF8.GetString(dogUID).ToUpper();     //可读强项             
        }
        /// <summary>
        /// USBDOG异常
        /// </summary>
        public class USBDOGException : Exception
        {
            public USBDOGException(string msg)
                : base(msg)
            {
            }
        }

        /// <summary>
        /// 没有找到USBDOG
        /// </summary>
        public class NotFindUSBDOGException : USBDOGException
        {
            public NotFindUSBDOGException(string msg)
                : base(msg)
            {
            }
        }


        /// <summary>
        /// 读取USBDOG UID失败异常
        /// </summary>
        public class ReadUSBDOGUIDFailException : USBDOGException
        {
            public ReadUSBDOGUIDFailException(string msg)
                : base(msg)
            {
            }
        }



    }
}
