using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MinoLix.LoginLogic;
using MinoLix.Tests.Server;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// The web site started as the README starts it (068_MinoLix/host/start-site.sh: fastcgi-mono-server4 behind
    /// nginx, on free loopback ports, its pid and log files in a temporary folder), asked over HTTP, then stopped.
    /// </summary>
    [CollectionDefinition("web site")]
    public class WebSiteCollection : ICollectionFixture<WebSiteTests.Site>
    {
    }

    /// <summary>
    /// A test class on the one web site, the "web site" collection's fixture.
    /// </summary>
    public abstract class SiteTest
    {
        protected readonly WebSiteTests.Site site;

        protected SiteTest(WebSiteTests.Site site)
        {
            this.site = site;
        }
    }

    [Collection("web site")]
    public class WebSiteTests : SiteTest
    {
        public class Site : IDisposable
        {
            static readonly string HostDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "068_MinoLix", "host"));

            readonly string runDir = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            readonly Process script;
            public readonly string Url;

            public Site()
            {
                int sitePort = RunningServer.FreePort();
                Url = "http://127.0.0.1:" + sitePort + "/";
                ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(HostDir, "start-site.sh") + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.EnvironmentVariables["SITE_PORT"] = sitePort.ToString();
                start.EnvironmentVariables["FCGI_PORT"] = RunningServer.FreePort().ToString();
                start.EnvironmentVariables["RUN_DIR"] = runDir;
                script = Process.Start(start);
                // the first page compiles the site: wait for an answer, at most two minutes
                DateTime until = DateTime.Now.AddMinutes(2);
                while (true)
                {
                    try
                    {
                        // 502 while nginx is up and fastcgi-mono-server4 not yet
                        using (HttpWebResponse answer = Get("CheckCode.aspx"))
                            if (answer.StatusCode != HttpStatusCode.BadGateway) break;
                    }
                    catch (WebException)
                    {
                    }
                    if (DateTime.Now > until || script.HasExited)
                    {
                        Dispose();
                        throw new TimeoutException("the web site did not answer");
                    }
                    System.Threading.Thread.Sleep(500);
                }
            }

            public HttpWebResponse Send(string path, string body)
            {
                return Send(path, body, "text/xml; charset=utf-8", true);
            }

            // body posted as the given content type (a get without a body); followRedirect false shows a redirect itself
            public HttpWebResponse Send(string path, string body, string contentType, bool followRedirect)
            {
                // fastcgi-mono-server4 (Mono 6.8) now and then answers a request with nothing (nginx: 502, "unexpected
                // FastCGI record: 3"; fastcgi.log: "Unable to reset abort because no abort was requested"): a pool thread
                // that ran an earlier page's Response.Redirect/End keeps a stale thread abort, raised at the next wait on
                // it. Asked again, the request runs clean.
                HttpWebResponse response = SendOnce(path, body, contentType, followRedirect);
                if (response.StatusCode != HttpStatusCode.BadGateway) return response;
                response.Close();
                return SendOnce(path, body, contentType, followRedirect);
            }

            HttpWebResponse SendOnce(string path, string body, string contentType, bool followRedirect)
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + path);
                request.Timeout = 120000;
                request.AllowAutoRedirect = followRedirect;
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    request.Method = "POST";
                    request.ContentType = contentType;
                    using (Stream stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
                }
                try
                {
                    return (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e)
                {
                    if (e.Response == null) throw;
                    return (HttpWebResponse)e.Response;
                }
            }

            public HttpWebResponse Get(string path)
            {
                return Send(path, null);
            }

            public static string Text(HttpWebResponse response)
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) return reader.ReadToEnd();
            }

            // the text of the page at path (body, when given, posted as Send posts it); the answer must have the status
            public string Open(string path, string body = null, HttpStatusCode status = HttpStatusCode.OK)
            {
                using (HttpWebResponse answer = Send(path, body))
                {
                    Assert.Equal(status, answer.StatusCode);
                    return Text(answer);
                }
            }

            // the view state of the page's form, to post the form back
            public string ViewState(string path)
            {
                return Regex.Match(Open(path), "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            }

            // the page's form posted back as the browser posts it (its view state and the given fields); the answer must have
            // the status
            public string PostBack(string path, string fields, HttpStatusCode status = HttpStatusCode.OK)
            {
                string form = "__VIEWSTATE=" + Uri.EscapeDataString(ViewState(path)) + "&" + fields;
                using (HttpWebResponse answer = Send(path, form, "application/x-www-form-urlencoded", false))
                {
                    Assert.Equal(status, answer.StatusCode);
                    return Text(answer);
                }
            }

            static void Signal(string pidFile)
            {
                if (!File.Exists(pidFile)) return;
                Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + File.ReadAllText(pidFile).Trim()) { UseShellExecute = false });
                kill.WaitForExit();
            }

            public void Dispose()
            {
                // nginx ends on TERM, then the script ends fastcgi-mono-server4
                Signal(Path.Combine(runDir, "nginx.pid"));
                if (!script.WaitForExit(20000))
                {
                    Signal(Path.Combine(runDir, "fastcgi.pid"));
                    if (!script.HasExited) script.Kill();
                }
                Directory.Delete(runDir, true);
            }
        }

        public WebSiteTests(Site site) : base(site)
        {
        }

        [Fact]
        public void LoginCheckCodeImageKeepsTheCodeItDrawsInTheSession()
        {
            // the login page compares the typed code with the session's; the browser gets the session cookie, not the code
            using (HttpWebResponse answer = site.Get("CheckCode.aspx"))
            {
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                Assert.Equal("image/Gif", answer.ContentType);
                Assert.Contains("ASP.NET_SessionId=", answer.Headers["Set-Cookie"]);
                Assert.DoesNotContain("CheckCode=", answer.Headers["Set-Cookie"]);
            }
        }

        [Fact]
        public void BizHandlerUrlRunsTheHandlerNamedByBizTypeInAnyFolder()
        {
            // EMBizHandler.ashx (Web.config) -> FacadeHandler -> HandlerFactory -> BillTempletHandler; a detail row of a
            // template that was never stored cannot be deleted
            Assert.Equal("删除失败！", site.Open("WebPage/FormatBookmark/EMBizHandler.ashx?bizType=BillTempletHandler",
                "<root><operatorType>deldetaildate</operatorType><AppGuidStore>none</AppGuidStore>"
                + "<DetailTableName>明细</DetailTableName><DetailIndex>0</DetailIndex></root>"));
        }

        [Fact]
        public void WcfServiceAnswersAtItsSvcUrl()
        {
            Assert.Contains("soapAction=\"http://tempuri.org/IEMMoreSearch/GetComboBoxData\"", site.Open("SVC/EMMoreSearch.svc?wsdl"));
        }

        [Fact]
        public void LoginAsksTheLicenceBeforeThePassword()
        {
            // the login form's path: the before-check asks the application server for a free licence seat first;
            // with no server settings here it fails there, before the password reaches the data access
            LoginCenter center = new LoginCenter();
            Token token = new Token("nobody", "", "127.0.0.1");
            token.AppGuid = Guid.NewGuid().ToString();
            Assert.False(center.LoginFromContract(token));
            Assert.DoesNotContain("Snix_Connect", center.errMsg);
            Assert.NotNull(center.ipTcpChannelStand);
        }
    }
}
