/*
 * Holds the server's editable options. Load reads the restart time and the auto-restart flag from
 * Settings.Instance and the TCP port from DBConfig.xml. Save writes them back and then restarts
 * the file FTP server. Failures are caught and reported through ErrorMessage and a false return
 * rather than thrown; only the FtpPort setter throws. FtpPort, FtpOverTime and FtpFilePath are not
 * read or written by Load or Save.
 */
using System;
using ContractMgrService.Logic.Ftp;
using ContractMgrService.Logic;
using System.Xml;
using MinoLix.Util.Xml;

namespace ContractMgrService.UI.Logic
{
    public class ServerOption
    {
        private int ftpPort;
        /// <summary>
        /// FTP服务器的端口号(触发上报服务中使用)
        /// </summary>
        public int FtpPort
        {
            get { return ftpPort; }
            set 
            {
                // Accepts 0 through 65535 inclusive. For 70000, errorMessage is set and a
                // message-less ApplicationException is thrown, so callers read ErrorMessage for
                // the text.
                if (value < 0 || value > 65535)
                {
                    //端口号为整数，最小值为0，最大值为65535
                    errorMessage = GloConst.MessageConst.PORT_ERROR;
                    throw new ApplicationException();
                }
                ftpPort = value; 
            }
        }

        private int tcpPort;
        /// <summary>
        /// TCP服务器端口号(任务监控中使用)
        /// </summary>
        public int TcpPort
        {
            get { return tcpPort; }
            set { tcpPort = value; }
        }

        private int ftpOverTime;
        /// <summary>
        /// FTP上传文件超时
        /// </summary>
        public int FtpOverTime
        {
            get { return ftpOverTime; }
            set { ftpOverTime = value; }
        }

        private string ftpFilePath;
        /// <summary>
        /// 文件上报方式的共享路径
        /// </summary>
        public string FtpFilePath
        {
            get { return ftpFilePath; }
            set { ftpFilePath = value; }
        }

        private string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        private int restartHour;
        /// <summary>
        /// 重启时间 - 小时
        /// </summary>
        public int RestartHour
        {
            get { return restartHour; }
            set { restartHour = value; }
        }

        private bool isRestart;
        /// <summary>
        /// 是否启用自动重启
        /// </summary>
        public bool IsRestart
        {
            get { return isRestart; }
            set { isRestart = value; }
        }

        private int restartMinute;
        /// <summary>
        /// 重启时间 - 分钟
        /// </summary>
        public int RestartMinute
        {
            get { return restartMinute; }
            set { restartMinute = value; }
        }

        /// <summary>
        /// 加载服务器的常用参数
        /// </summary>
        public void Load()
        {
            try
            {
                restartHour = Settings.Instance.RestartHour;
                restartMinute = Settings.Instance.RestartMinute;
                isRestart = Settings.Instance.EnableAutoRestart;
                XmlDocument document = new XmlDocument();
                // The relative file name resolves against the process's current directory.
                document.Load("DBConfig.xml");
                string strTcpPort = XmlOperator.GetInnerText(document, "TcpPort");
                // A missing or empty TcpPort element gives 8090. Non-numeric text throws
                // FormatException, which is caught, while the restart values assigned above keep
                // their new values.
                tcpPort = string.IsNullOrEmpty(strTcpPort) 
                        ? 8090
                        : int.Parse(strTcpPort);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// 保存服务器参数到xml文件中
        /// </summary>
        public bool Save()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load("DBConfig.xml");
                // If TcpPort is absent, it is created under the first root element. If there is no
                // root element, the index yields null and AppendChild throws, which turns into a
                // false return.
                if (document.GetElementsByTagName("TcpPort").Count == 0)
                {
                    XmlElement xmlPort = document.CreateElement("TcpPort");
                    document.GetElementsByTagName("root")[0].AppendChild(xmlPort);
                }
                document.GetElementsByTagName("TcpPort")[0].InnerText = tcpPort.ToString();
                document.Save("DBConfig.xml");

                // The XML file is already saved here, so a failure in the settings save or the FTP
                // restart still leaves the new TcpPort on disk.
                Settings.Instance.RestartHour = restartHour;
                Settings.Instance.RestartMinute = restartMinute;
                Settings.Instance.EnableAutoRestart = isRestart;
                Settings.Instance.Save();
                // Restarts the FTP server only after both stores are saved.
                FileFtpServer.Instance.Restart();

                return true;
            }
            catch (Exception ex)
            {
                // Save reports failure by returning false and leaving the exception text in
                // ErrorMessage.
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
