/*
 * Drives LoginCenter with chosen settings and a local listener. Each login runs in a new AppDomain
 * whose configuration file is written to a temp path with the given appSettings, so LoginCenter
 * reads only those settings. Probe is created in that domain and used by reference from the test;
 * it returns the result, the message, and the channel and message settings as strings. A loopback
 * TcpListener on a free port counts the connections a login makes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MinoLix.Common;
using MinoLix.LoginLogic;
using Xunit;

namespace MinoLix.Tests.Login
{
    public class LoginTests
    {
        /// <summary>Runs LoginCenter in a domain of its own, whose configuration file holds the given settings.</summary>
        public class Probe : MarshalByRefObject
        {
            /// <summary>
            /// This runs inside the new domain, where static fields are separate, so the connection
            /// string must be set here and not by the caller.
            /// </summary>
            public string[] Login(string user, string password)
            {
                SysConfig.DbConnectionStr = Connection;
                LoginCenter center = new LoginCenter();
                bool ok = center.Login(new Token(user, password, "127.0.0.1"));
                // The fixed order (result, message, host, port, compression, max size) is what
                // callers index as r[0] to r[5].
                return new[]
                {
                    ok.ToString(), center.errMsg, center.ipTcpChannelStand.Hostname, center.ipTcpChannelStand.Port.ToString(),
                    center.binMessageStand.UseCompression.ToString(), center.binMessageStand.MaxMessageSize.ToString()
                };
            }
        }

        const string Connection = "Data Source=127.0.0.1;Initial Catalog=CM";

        static string[] LoginWithSettings(string appSettings)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            // The test's own directory is the application base so the new domain can load this
            // assembly to create Probe.
            AppDomain domain = AppDomain.CreateDomain("login", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = config });
            try
            {
                Probe probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
                return probe.Login("zhangsan", "pw");
            }
            finally
            {
                // The domain is unloaded and the temp file deleted even when the login throws.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void LoginFirstAsksTheServerAtTheConfiguredAddress()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            int calls = 0;
            // Accepts one connection, counts it and blocks reading a byte, so the client never
            // gets an answer; the SocketException raised when Stop ends a pending accept is
            // swallowed.
            Thread accept = new Thread(() =>
            {
                try
                {
                    using (TcpClient client = server.AcceptTcpClient())
                    {
                        Interlocked.Increment(ref calls);
                        client.GetStream().ReadByte();
                    }
                }
                catch (SocketException) { }
            });
            accept.Start();
            try
            {
                string[] r = LoginWithSettings("<add key=\"RoServerIP\" value=\"127.0.0.1\"/><add key=\"TcpPort\" value=\"" + port + "\"/>");
                // the licence check goes to the server named by the settings, compressed, with a 50 MiB cap;
                // a server that answers nothing fails the login with a message
                Assert.Equal(new[] { "False", "127.0.0.1", port.ToString(), "True", "52428800" }, new[] { r[0], r[2], r[3], r[4], r[5] });
                Assert.False(string.IsNullOrEmpty(r[1]));
                // A bounded wait keeps a login that never connects from hanging the test; calls
                // must then show exactly one connection.
                accept.Join(5000);
                Assert.Equal(1, calls);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LoginWithoutServerPortFailsBeforeAnyCall()
        {
            string[] r = LoginWithSettings("<add key=\"RoServerIP\" value=\"127.0.0.1\"/>");
            Assert.Equal("False", r[0]);
            Assert.False(string.IsNullOrEmpty(r[1]));
            // With no TcpPort setting the channel's port stays 0, so the failure came before any
            // connection.
            Assert.Equal("0", r[3]);
        }

        [Fact]
        public void LoginFromContractWithoutTokenIsRefused()
        {
            // The connection string is static and shared with the other tests in this domain, so
            // it is set only around construction and restored afterwards.
            string old = SysConfig.DbConnectionStr;
            SysConfig.DbConnectionStr = Connection;
            LoginCenter center;
            try
            {
                center = new LoginCenter();
            }
            finally
            {
                SysConfig.DbConnectionStr = old;
            }
            // the password check refuses it; this path makes no licence call
            Assert.False(center.LoginFromContract(null));
            Assert.Contains("登录参数为空", center.errMsg);
            // The channel field staying null is how the test sees that no channel was set up.
            Assert.Null(center.ipTcpChannelStand);
        }
    }
}
