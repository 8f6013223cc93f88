using System;
using ContractMgrService.UI.Logic;
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace ContractMgrService.UI
{
    static class Program
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The port from the server's settings: TcpPort in DBConfig.xml of the working folder,
            // 8090 when missing or empty.
            ServerOption option = new ServerOption();
            option.Load();
            // A non-null ErrorMessage ends Main before the channel is created. Main returns void,
            // so the exit code is still 0.
            if (option.ErrorMessage != null)
            {
                Console.Error.WriteLine(option.ErrorMessage);
                return;
            }
            int port = option.TcpPort;

            // The message settings of ContractBaseSever.ValidateTCP.
            BinMessage serBINMessage = new BinMessage();
            serBINMessage.ContentType = "application/octet-stream";
            // 61,644,800 bytes is 60,200 KiB, about 58.8 MiB. Both limits hold the same value.
            serBINMessage.MaxDecompressedMessageSize = 61644800;
            serBINMessage.MaxMessageSize = 61644800;
            serBINMessage.UseCompression = false;
            // Takes effect only if UseCompression is turned on.
            serBINMessage.MinSizeForCompression = 1;
            IpTcpServerChannel serIpTcpServerChannel = new IpTcpServerChannel();
            // 60 * 100 evaluates to 6000.
            serIpTcpServerChannel.TcpServer.Timeout = 60 * 100;
            // Clients must use the same binary message format to be understood.
            serIpTcpServerChannel.Dispatchers.Add("BinMessage", serBINMessage);
            // Must be set before Active is turned on.
            serIpTcpServerChannel.Port = port;
            // Binds the port and registers the services of the build.
            serIpTcpServerChannel.Active = true;
            Console.WriteLine("ContractMgrService listening on TCP port " + port);

            // The licence: the user count the validator grants is what the login checks read.
            int checkNum = 0, trialNum = 0, trialInterval = 0;
            bool trialTimer = false;
            // The four values are passed by ref and filled in by the call. Only checkNum is stored
            // below.
            MinoLix.AllaRel.EMAuthorizationHelper.Chkzhenban(ref checkNum, ref trialNum, ref trialInterval, ref trialTimer);
            // Other code reads this value by the key string "intWarrantNum", so the spelling must
            // match there. It is stored as a boxed int.
            AppDomain.CurrentDomain.SetData("intWarrantNum", checkNum);

            // The server's window; the server runs until it is closed.
            System.Windows.Forms.Application.EnableVisualStyles();
            // Run blocks until the form closes. The channel keeps serving the whole time.
            System.Windows.Forms.Application.Run(FormCreateFactory.CreateForm(FormType.Task));
            // Frees the port. This is reached only when Run returns normally.
            serIpTcpServerChannel.Close();
        }
    }
}
