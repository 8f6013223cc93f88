using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MinoLix.BL.ROService.CiteEmployeeServer;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using Xunit;

namespace MinoLix.Tests.Server
{
    /// <summary>
    /// ContractMgrService.exe started as the README starts it (a folder holding its DBConfig.xml), called over
    /// loopback through a proxy made the way AccessROServer makes one.
    /// </summary>
    public class RemoteCallTests
    {
        sealed class RunningServer : IDisposable
        {
            readonly string dir = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
            readonly Process process;
            public readonly int Port;

            public RunningServer(string isEncrypt, string connectionString)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "DBConfig.xml"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><DBConnection><IsEncrypt>" + isEncrypt
                    + "</IsEncrypt><ConnectionString>" + connectionString + "</ConnectionString></DBConnection><TcpPort>"
                    + Port + "</TcpPort></root>");
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ContractMgrService.exe");
                // the server opens its window, so it runs on a virtual display, in a process group of its own
                // the server opens its window, so it runs on a virtual display
                ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + exe + "\"");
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

            public ICiteEmployeeService CiteEmployeeService()
            {
                BinMessage message = new BinMessage();
                message.UseCompression = true;
                message.MaxMessageSize = 50 * 1024 * 1024;
                IpTcpClientChannel channel = new IpTcpClientChannel();
                channel.Port = Port;
                channel.Hostname = "127.0.0.1";
                channel.Timeout = 120;
                return CoCiteEmployeeService.Create(message, channel);
            }

            public void Dispose()
            {
                // xvfb-run's children (the server and the display) first, then xvfb-run itself
                if (!process.HasExited) { Process.Start("pkill", "-TERM -P " + process.Id).WaitForExit(); process.Kill(); }
                process.WaitForExit();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CallRunsTheServiceOnTheServerAndBringsBackItsAnswer()
        {
            using (RunningServer server = new RunningServer("false", "Data Source=127.0.0.1;Initial Catalog=CM"))
            {
                ICiteEmployeeService service = server.CiteEmployeeService();
                string dataXml, errMsg;

                // no condition: no query, an empty answer
                Assert.True(service.GetCitedEmployeeInfo("员工编号,姓名", "", out dataXml, out errMsg));
                Assert.Equal("", dataXml);
                Assert.Equal("", errMsg);

                // a condition that is no XML fails on the server before any query and says why
                Assert.False(service.GetCitedEmployeeInfo("员工编号", "<不是XML", out dataXml, out errMsg));
                Assert.Equal("", dataXml);
                Assert.NotEqual("", errMsg);
            }
        }
    }
}
