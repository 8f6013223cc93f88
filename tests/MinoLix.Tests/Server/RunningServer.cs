using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RemObjects.SDK;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>
    /// A test class calling the services of one running server, its class fixture.
    /// </summary>
    public abstract class ServerTest : IClassFixture<RunningServer>
    {
        protected readonly RunningServer server;

        protected ServerTest(RunningServer server)
        {
            this.server = server;
        }
    }

    /// <summary>
    /// ContractMgrService.exe started as the README starts it, in a folder holding its DBConfig.xml (a SQL Server on
    /// 127.0.0.1 that is not there), on a free loopback port.
    /// </summary>
    public sealed class RunningServer : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        readonly Process process;
        public readonly int Port;

        public RunningServer() : this(FreePort())
        {
        }

        internal static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // a fixture may have one public constructor only
        public static RunningServer OnPort(int port)
        {
            return new RunningServer(port);
        }

        RunningServer(int port)
        {
            Port = port;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "DBConfig.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><DBConnection><IsEncrypt>false</IsEncrypt>"
                + "<ConnectionString>Data Source=127.0.0.1;Initial Catalog=CM;Connect Timeout=1</ConnectionString>"
                + "</DBConnection><TcpPort>" + Port + "</TcpPort></root>");
            // the server opens its window, so it runs on a virtual display
            ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ContractMgrService.exe") + "\"");
            start.RedirectStandardError = true;
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("ContractMgrService listening")) Dispose();
            Assert.Equal("ContractMgrService listening on TCP port " + Port, line);
        }

        public T Proxy<T>(Func<IMessage, IClientChannel, T> create)
        {
            IpTcpClientChannel channel = new IpTcpClientChannel();
            channel.Hostname = "127.0.0.1";
            channel.Port = Port;
            channel.Timeout = 120;
            return create(new BinMessage(), channel);
        }

        public void Dispose()
        {
            // xvfb-run's children (the server and the display) first; xvfb-run then ends by itself
            if (!process.HasExited) Process.Start("pkill", "-TERM -P " + process.Id).WaitForExit();
            if (!process.WaitForExit(20000)) process.Kill();
            Directory.Delete(dir, true);
        }
    }
}
