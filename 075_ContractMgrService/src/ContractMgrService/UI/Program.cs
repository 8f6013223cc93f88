using System;
using System.Threading;
using ContractMgrService.UI.Logic;
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace ContractMgrService.UI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The port from the server's settings: TcpPort in DBConfig.xml of the working folder,
            // 8090 when missing or empty.
            ServerOption option = new ServerOption();
            option.Load();
            if (option.ErrorMessage != null)
            {
                Console.Error.WriteLine(option.ErrorMessage);
                return;
            }
            int port = option.TcpPort;

            // The message settings of ContractBaseSever.ValidateTCP.
            BinMessage serBINMessage = new BinMessage();
            serBINMessage.ContentType = "application/octet-stream";
            serBINMessage.MaxDecompressedMessageSize = 61644800;
            serBINMessage.MaxMessageSize = 61644800;
            serBINMessage.UseCompression = false;
            serBINMessage.MinSizeForCompression = 1;
            IpTcpServerChannel serIpTcpServerChannel = new IpTcpServerChannel();
            serIpTcpServerChannel.TcpServer.Timeout = 60 * 100;
            serIpTcpServerChannel.Dispatchers.Add("BinMessage", serBINMessage);
            serIpTcpServerChannel.Port = port;
            // Binds the port and registers the services of the build.
            serIpTcpServerChannel.Active = true;
            Console.WriteLine("ContractMgrService listening on TCP port " + port);

            // Runs until stopped (Ctrl+C or the process is ended).
            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            serIpTcpServerChannel.Close();
        }
    }
}
