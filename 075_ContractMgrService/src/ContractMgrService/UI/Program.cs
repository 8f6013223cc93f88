using System;
using System.Threading;
using System.Xml;
using MinoLix.Util.Xml;
using RemObjects.SDK;
using RemObjects.SDK.Server;


namespace ContractMgrService.UI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The port as ServerOption.Load and ContractBaseSever.ValidateTCP read it: TcpPort in
            // DBConfig.xml of the working folder, 8090 when missing or empty.
            XmlDocument document = new XmlDocument();
            document.Load("DBConfig.xml");
            string strTcpPort = XmlOperator.GetInnerText(document, "TcpPort");
            int port = string.IsNullOrEmpty(strTcpPort) ? 8090 : int.Parse(strTcpPort);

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
