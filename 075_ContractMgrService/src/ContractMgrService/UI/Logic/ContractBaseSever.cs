/*
 * Starts, monitors and stops a server host. Start runs a fixed sequence: it tests the database
 * connection, reads the company name, loads Settings, then configures and activates a
 * binary-message TCP channel, raising a notice event after each stage. Failures come back through
 * events and the errorMessage or errMsg fields, not through thrown exceptions. Start returns early
 * when the Settings step or the TCP step fails. The other public methods manage online users
 * through MainFormPrimitives, including removing users whose last log entry is older than a
 * configured idle time, and Stop undoes the event hookups and shuts down the channel, logger and
 * FTP server.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using System.Management;
using Mirono.Log;
using System.Net;
using ContractMgrService.ROService.AdminTools.GlobalConfig;
using System.Data;
using RemObjects.SDK.Server;
using MinoLix.Common;
using MinoLix.DataCache;
using ContractMgrService.Logic;
using ContractMgrService.Tools;
namespace ContractMgrService.UI.Logic
{
    /// <summary>
    /// 服务端启动类
    /// </summary>
    class ContractBaseSever
    {
        #region 私有字段
        private int iD;//序号
        private string name;//服务名称
        private DateTime startTime;//开始时间
        private string startPath;//启动路径
        private string iPAddress;//服务IP
        /// <summary>
        /// Holds the message returned by ErrorMessage; it is set by the validation steps, the
        /// database result handler, HasRun and the user-management methods.
        /// </summary>
        private string errorMessage;//设置服务服务错消息
        private string companyName;//公司昵称
        #endregion
        #region 属性
        /// <summary>
        /// 获取或设置ID
        /// </summary>
        public int ID
        {
            get { return iD; }
            set { iD = value; }
        }
        /// <summary>
        /// 获取或设置名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 获取开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
        }
        /// <summary>
        /// 获取启动路径
        /// </summary>
        public string StartPath
        {
            get { return startPath; }
        }
        /// <summary>
        /// 获取IP地址
        /// </summary>
        public string IPAddress
        {
            get { return iPAddress; }
        }
        /// <summary>
        /// 获取错误消息
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }
        /// <summary>
        /// 获取公司名称
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
        }
        #endregion
        #region 从启动类中摘抄过来的字段
        /// <summary>
        /// A second error slot, separate from errorMessage; only Start's outer catch and
        /// LoadServerDataCache write it, so callers have to check both.
        /// </summary>
        public string errMsg;
        MainFormPrimitives mfp = new MainFormPrimitives();//主窗体对象，用来操作主窗体上的控件
        public RemObjects.SDK.BinMessage serBINMessage = new RemObjects.SDK.BinMessage();
        ApplicationRestarter restarter = new ApplicationRestarter();
        public IpTcpServerChannel serIpTcpServerChannel = new IpTcpServerChannel();
        private ConnectionTester connectionTester  = new ConnectionTester();
        /// <summary>
        /// Created in the constructor and used only by LoadDataCache.
        /// </summary>
        private DataCacheFactory dataCache;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public ContractBaseSever()
        {
            // Forwards the restarter's close notice to this class's NoticeClose; Stop removes this
            // same handler.
            restarter.NoticeClose += new DelegateNotice(restarter_NoticeClose);
            dataCache = new DataCacheFactory();
        }

        /// <summary>
        /// Raises NoticeClose only when it has subscribers, so a restarter notice with no listener
        /// does nothing.
        /// </summary>
        private void restarter_NoticeClose()
        {
            if (NoticeClose != null)
            {
                NoticeClose();
            }
        }
        #region 事件
        public event DelegateNotice ConnectSuccess;
        public event DelegateNotice ConnectFailed;
        public event DelegateNotice FtpSuccess;
        public event DelegateNotice FtpFailed;
        public event DelegateNotice TcpSuccess;
        public event DelegateNotice TcpFailed;

        public event DelegateNotice StartSuccess;
        public event DelegateNotice ServerStarting;
        public event DelegateNotice NoticeClose;
        #endregion

        #region 函数
        /// <summary>
        /// 启动服务
        /// </summary>
        public void Start()
        {
            try
            {
                // The order matters: the company name is read before ServerStarting is raised, so
                // its handlers can already read CompanyName. Start does not check the database
                // result; it is reported only through ConnectSuccess or ConnectFailed.
                this.ConnectDatabase();//连接数据库
                companyName = mfp.GetCompanyName();
                if (this.ServerStarting != null)
                {
                    this.ServerStarting();
                }
                if (ValidateFTP())
                {
                    if (this.FtpSuccess != null)
                    {
                        this.FtpSuccess();
                    }
                }
                else
                {
                    if (this.FtpFailed != null)
                    {
                        this.FtpFailed();
                    }
                    // Returning here leaves StartTime, StartPath and IPAddress unset and never
                    // raises StartSuccess; the reason is in ErrorMessage.
                    return;
                }
                if (ValidateTCP())
                {
                    if (this.TcpSuccess != null)
                    {
                        this.TcpSuccess();
                    }
                }
                else
                {
                    if (this.TcpFailed != null)
                    {
                        this.TcpFailed();
                    }
                    return;
                }
                // These three values are filled in only after both the Settings step and the TCP
                // step succeed.
                this.startTime = DateTime.Now;
                this.startPath = Application.StartupPath;
                // Joins every address resolved for the local host name into one string for
                // display.
                this.iPAddress = Tool.ConcatToCSV(Dns.GetHostAddresses(Dns.GetHostName()), true);

                if (this.StartSuccess != null)
                {
                    this.StartSuccess();
                }
            }
            catch (Exception ex)
            {
                // An unexpected exception from any step is logged and its message stored in
                // errMsg, and StartSuccess is not raised.
                MinoLix.Common.EmLogger.Error(ex);
                errMsg = ex.Message;
            }
        }

        public void LoadServerDataCache()
        {
            try
            {
                LoadDataCache();
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmLogger.Error(ex);
                // Concatenating ex calls its ToString, so the text includes the exception type and
                // stack trace as well as the message.
                errMsg = "缓存加载出错，请查看系统日志!"+ex;
            }

        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            try
            {
                // Removing with a new delegate works because delegates compare equal when they
                // share the same target and method.
                this.restarter.NoticeClose -= new DelegateNotice(restarter_NoticeClose);
                connectionTester.TestConnectionResult -= new ConnectionTester.TestConnectionResultHandler(this.connectionTester_TestConnectionResult);
                // 好象不调用close 函数就会使内存泄漏
                // maybe is IpTcpserverchannel unload has not IDisposable ,so you should manual close or active is false;
                this.serIpTcpServerChannel.Close();
                // Marks the channel inactive as well as closing it.
                this.serIpTcpServerChannel.Active = false;
                Logger.Dispose();
                // If an earlier step throws, the later ones are skipped, and the message goes to
                // errorMessage.
                ContractMgrService.Logic.Ftp.FileFtpServer.Instance.Stop();
            }
            catch (Exception ex)
            {
                errorMessage = ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }
        /// <summary>
        /// 验证FTP可用性
        /// </summary>
        /// <returns>true为可用，false不可用</returns>
        private bool ValidateFTP()
        {
            try
            {
                // Must run before ValidateTCP, which reads Settings.Instance for the restart
                // schedule.
                ContractMgrService.Logic.Settings.LoadInstance();
                
                return true;
            }
            catch (FormatException ex)
            {
                // The catches run from most specific to least specific; a bad numeric setting gets
                // the set-the-port message.
                errorMessage = "请先设定端口号，然后重启服务。错误信息如下：\r\n" + ex.Message;
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                errorMessage = "FTP端口可能已经被占用，请单击进入程序修改FTP端口设置，然后重启服务。错误信息如下：\r\n" + ex.Message;
                return false;
            }
            catch (Exception ex)
            {

                errorMessage = "启动服务器发生错误，请修复该错误，并重新启动程序。错误信息如下：\r\n" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 验证TCP可用性
        /// </summary>
        /// <returns>true为可用，false不可用</returns>
        private bool ValidateTCP()
        {
            try
            {
                // Sets the log directory before anything else in this step can log.
                Mirono.Log.Logger.LogFilePath = "C:\\";
                this.mfp.RemoveExpiredUsers();

                this.serBINMessage.ContentType = "application/octet-stream";
                // Both limits are 61,644,800 bytes, for the decompressed size and for the message
                // size.
                this.serBINMessage.MaxDecompressedMessageSize = 61644800;///60M解压缩后的消息大小上限
                this.serBINMessage.MaxMessageSize = 61644800;//60M最大消息大小
                this.serBINMessage.UseCompression = false; //过小的数据就不要压缩了
                this.serBINMessage.MinSizeForCompression = 1;
                this.serBINMessage.SerializerInstance = null;
                // Sets the timeout to 60 × 100 = 6000.
                this.serIpTcpServerChannel.TcpServer.Timeout = 60 * 100;

                XmlDataDocument XmlDoc = new XmlDataDocument();
                XmlDoc.Load( "DBConfig.xml");
                string tcpport = XmlOperator.GetInnerText(XmlDoc, "TcpPort");
                // A missing or empty TcpPort falls back to 8090. A value such as "80a" makes
                // int.Parse throw a FormatException, which the catch below turns into the
                // set-the-port message. A value too large for an int throws an OverflowException,
                // which lands in the general catch.
                int port = String.IsNullOrEmpty(tcpport) ? 8090 : int.Parse(tcpport);
                this.serIpTcpServerChannel.Dispatchers.Add("BinMessage", serBINMessage);
                 serIpTcpServerChannel.Port = port;
         
               
                // The channel is activated only after the dispatcher and port are set; socket
                // errors raised here get the TCP-port-in-use message.
                this.serIpTcpServerChannel.Active =true;

                // Gives the restarter the live channel and the auto-restart flag, hour and minute
                // taken from the Settings loaded earlier.
                restarter.IpTcpServerChannel = this.serIpTcpServerChannel;
                restarter.IsStarted = ContractMgrService.Logic.Settings.Instance.EnableAutoRestart;
                restarter.Hour = ContractMgrService.Logic.Settings.Instance.RestartHour;
                restarter.Minute = ContractMgrService.Logic.Settings.Instance.RestartMinute;

                return true;
            }
            catch (FormatException ex)
            {
                errorMessage = "请先设定端口号，然后重启服务。错误信息如下：\r\n" + ex.Message;
                return false;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                errorMessage = "TCP端口可能已经被占用，请单击进入程序修改TCP端口设置，然后重启服务。错误信息如下：\r\n" + ex.Message;
                return false;
            }
            catch (Exception ex)
            {

                errorMessage = "启动服务器发生错误，请修复该错误，并重新启动程序。错误信息如下：\r\n" + ex.Message;
                return false;
            }
        }

        public void ClearResources()
        {
            mfp.ClearResources();
        }


        /// <summary>
        /// Returns true, with a confirmation message in ErrorMessage, when another instance is
        /// running. When the restart marker file exists, the launch counts as a restart: the marker
        /// is deleted and false is returned without checking for other instances.
        /// </summary>
        public bool HasRun()
        {

            if (restarter.RestartMarkerFileExists)
            {
                restarter.DeleteRestartMarkerFile();
            }
            else
            {
                if (this.mfp.InstanceRunning())
                {
                    errorMessage = "服务端已经在运行。您确定要再启动一个服务端吗?";
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 数据库连接
        /// </summary>
        private void ConnectDatabase()
        {
            // Each call adds another subscription, and Stop removes one.
            connectionTester.TestConnectionResult += new ConnectionTester.TestConnectionResultHandler(this.connectionTester_TestConnectionResult);
            connectionTester.TestConnection();
        }
        /// <summary>
        /// 数据库连接事件
        /// </summary>
        private void connectionTester_TestConnectionResult(object sender, TestConnectionResultEventArgs e)
        {
            if (!e.IsSucceeded)
            {
                // Reads e.Exception.Message, so a failed result is expected to carry its
                // exception.
                errorMessage = "数据库连接失败，请关闭程序，重新设置数据库连接，然后重新启动程序。错误信息如下：\r\n" + e.Exception.Message;
                if (this.ConnectFailed != null)
                {
                    this.ConnectFailed();
                }
                return;
            }
            if (this.ConnectSuccess != null)
            {
                this.ConnectSuccess();
            }
        }
        /// <summary>
        /// 获取在线用户信息
        /// </summary>
        /// <returns>所有在线用户信息的表</returns>
        public DataTable GetUserInfo()
        {

            DataTable dtDestination = new DataTable();
            try
            {
                // On any error the caller gets an empty DataTable, not an exception, with the
                // message in ErrorMessage.
                dtDestination = mfp.GetOnlineUserList().Tables[0];
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            return dtDestination;
        }
        /// <summary>
        /// 将未操作但超时的用户踢下线
        /// </summary>
        public void RemoveUserUnOnline()
        {
            // The method returns quietly if the config can't be read or has no rows, no
            // auto-logout column, a null value, or a value of zero or less. It has no try/catch,
            // so a non-numeric value or a parse error propagates to the caller.
            GlobalConfigServer gs = new GlobalConfigServer();
            string config, companyCode;
            if (!gs.GetConfig(out config, out companyCode))
                return;
            System.Data.DataSet SDconfig = DSXmlConvertor.GetDSFromXml(config);
            if (DataSetUtil.IsEmptyRows(SDconfig))
                return;
            System.Data.DataRow configData = SDconfig.Tables[0].Rows[0];
            if (!SDconfig.Tables[0].Columns.Contains("自动下线时间"))
                return;
            if (configData["自动下线时间"] == System.DBNull.Value)
                return;
            if (int.Parse(configData["自动下线时间"].ToString()) <= 0)
                return;
            int time = int.Parse(configData["自动下线时间"].ToString());
            // Raises the idle limit to at least 5 minutes: a configured 3 becomes 5, while 20
            // stays 20.
            if (time <= 5)
                time = 5;
            gs.DeleteLogPageUrl();
            DataSet ds = mfp.GetOnlineUserList();
            foreach (System.Data.DataRow row in ds.Tables[0].Rows)
            {
                // A user with no log rows, or with a null LogDate in the first row, is removed at
                // once.
                DataSet logDataset = gs.GetLogData(row["用户编号"].ToString());
                if (DataSetUtil.IsEmptyRows(logDataset))
                {
                    mfp.RemoveUser(row["用户编号"].ToString());
                    continue;
                }
                if (logDataset.Tables[0].Rows[0]["LogDate"] == System.DBNull.Value)
                {
                    mfp.RemoveUser(row["用户编号"].ToString());
                    continue;
                }
                // Only the first log row is used. With a LogDate of 10:00 and a limit of 20,
                // outTime is 10:20, so the user is removed if this runs at 10:21 and kept if it
                // runs at 10:15.
                DateTime outTime = DateTime.Parse(logDataset.Tables[0].Rows[0]["LogDate"].ToString()).AddMinutes(time);
                DateTime now = System.DateTime.Now;
                if (outTime < now)
                    mfp.RemoveUser(row["用户编号"].ToString());
            }
        }

        /// <summary>
        /// 强制踢人
        /// </summary>
        /// <param name="userID">用户编码</param>
        public void ForceUserDownline(string userID)
        {
            try
            {
                // Errors are stored in ErrorMessage and not thrown, so a failed removal is silent
                // unless the caller checks.
                mfp.RemoveUser(userID);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
        }
        /// <summary>
        /// 清除过期用户
        /// </summary>
        public void DelTimeOutUser()
        {
            try
            {
                // Also called by ValidateTCP during Start. Here any error is caught and stored in
                // ErrorMessage.
                mfp.RemoveExpiredUsers();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
        }

        /// <summary>
        /// 强制加载数据库数据到缓存
        /// </summary>
        private void LoadDataCache()
        {
            // Reached only through LoadServerDataCache, which catches failures and puts them in
            // errMsg; Start does not load the cache.
            dataCache.EMDataCache.LoadAll();
        }
        #endregion
    }
}
