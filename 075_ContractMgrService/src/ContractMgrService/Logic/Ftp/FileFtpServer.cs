/*
 * Runs an FTP server through the RemObjects Internet Pack virtual FTP classes, reached mainly
 * through the static Instance. Start builds a fresh root folder with an empty "virtual" folder and
 * a "file" folder mapped to FilePath. It registers one account, applies Port, Timeout and the
 * thread count, then opens the listener. The isStarted flag makes repeated Start or Stop calls
 * return without effect. Set Port, Timeout and FilePath before Start. Because Restart calls Stop
 * and then Start, and Start rebuilds everything, a Restart picks up changed settings.
 */
using RemObjects.InternetPack.Ftp.VirtualFtp;

namespace ContractMgrService.Logic.Ftp
{
    /// <summary>
    /// ftp服务器的操作，包括启动、结束。
    /// </summary>
    class FileFtpServer
    {
        /// <summary>
        /// The single account that Start adds to the user manager.
        /// </summary>
        private const string UserName = "ftpuser";
        private const string Password = "<FTP_PASSWORD>";

        private VirtualFolder rootFolder;
        private VirtualFtpServer ftpServer;
        private UserManager userManager;
        /// <summary>
        /// Created eagerly when the class is first used. ApplicationRestarter stops the server
        /// through this instance.
        /// </summary>
        private static FileFtpServer instance = new FileFtpServer();
        public FileFtpServer() 
        { 
        }
        /// <summary>
        /// 获取FtpServer的实例
        /// </summary>
        public static FileFtpServer Instance
        {
            get 
            {
                return instance;
            }
        }

        private int port;
        /// <summary>
        /// 获取或设置Port端口号
        /// </summary>
        public int Port
        {
            set { this.port = value; }
            get { return this.port; }
        }
        /// <summary>
        /// Number of seconds, converted to milliseconds in Start.
        /// </summary>
        private int timeout;
        /// <summary>
        /// 获取或设置Port连接时间
        /// </summary>
        public int Timeout
        {
            set { this.timeout = value; }
            get { return this.timeout; }
        }
        private string filePath;
        /// <summary>
        /// 获取或设置FtpServer文件保存路径
        /// </summary>
        public string FilePath
        {
            set { this.filePath = value; }
            get { return this.filePath; }
        }
        private bool isStarted;
        /// <summary>
        /// 检查该Ftp服务器是否已经启动
        /// </summary>
        public bool IsStarted
        {
            get { return this.isStarted; }
        }

        /// <summary>
        /// 重新启动Ftp服务器.
        /// </summary>
        public void Restart()
        {
            Stop();
            Start();
        }
        /// <summary>
        /// 启动Ftp服务器.
        /// </summary>
        public void Start()
        {
            // A second Start while the server runs keeps the existing server and its settings.
            if (isStarted)
            {
                return;
            }
            isStarted = true;

            this.rootFolder = new VirtualFolder(null, "[ROOT]");
            this.rootFolder.Add(new VirtualFolder(null, "virtual"));
            // The DiscFolder named "file" exposes the FilePath directory to FTP clients.
            this.rootFolder.Add(new DiscFolder(null, "file", FilePath));
            this.userManager = new UserManager();
            this.userManager.AddUser(FileFtpServer.UserName, FileFtpServer.Password);
            this.ftpServer = new VirtualFtpServer();
            this.ftpServer.Port = this.Port;
            // Timeout is given in seconds, so a value of 30 becomes 30000 ms.
            this.ftpServer.Timeout = this.Timeout * 1000;
            // The IPv4 binding listens with 20 threads.
            this.ftpServer.BindingV4.ListenerThreadCount = 20;
            this.ftpServer.RootFolder = this.rootFolder;
            this.ftpServer.UserManager = this.userManager;
            
            this.ftpServer.Open();
        }
        /// <summary>
        /// 关闭Ftp服务器.
        /// </summary>
        public void Stop()
        {
            if (!isStarted)
            {
                return;
            }
            isStarted = false;
            // Closes the current server object. The next Start replaces the folder tree, the user
            // manager and the server with new instances.
            this.ftpServer.Close();
        }
    }
}
