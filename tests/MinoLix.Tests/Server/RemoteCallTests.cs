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
        static ICiteEmployeeService CiteEmployeeService(RunningServer server)
        {
            BinMessage message = new BinMessage();
            message.UseCompression = true;
            message.MaxMessageSize = 50 * 1024 * 1024;
            IpTcpClientChannel channel = new IpTcpClientChannel();
            channel.Port = server.Port;
            channel.Hostname = "127.0.0.1";
            channel.Timeout = 120;
            return CoCiteEmployeeService.Create(message, channel);
        }

        [Fact]
        public void CallRunsTheServiceOnTheServerAndBringsBackItsAnswer()
        {
            using (RunningServer server = new RunningServer())
            {
                ICiteEmployeeService service = CiteEmployeeService(server);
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
