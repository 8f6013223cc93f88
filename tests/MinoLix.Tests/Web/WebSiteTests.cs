using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// The web site (068_MinoLix/src with its Web.config and bin) run by the ASP.NET runtime in its own
    /// application domain, as fastcgi-mono-server4 runs it.
    /// </summary>
    public class WebSiteTests : IClassFixture<WebSiteTests.Site>
    {
        /// <summary>Lives in the site's domain; answers requests through HttpRuntime.</summary>
        public class SiteHost : MarshalByRefObject
        {
            public SiteHost()
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.DynamicDirectory);
                typeof(ApplicationHost).GetMethod("SetHostingEnvironment", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, null);
            }

            public override object InitializeLifetimeService()
            {
                return null;
            }

            public Answer Get(string page, string query)
            {
                return Post(page, query, null);
            }

            public Answer Post(string page, string query, string body)
            {
                StringWriter output = new StringWriter();
                Request request = new Request(page, query, output);
                if (body != null) request.Body = System.Text.Encoding.UTF8.GetBytes(body);
                HttpRuntime.ProcessRequest(request);
                request.Done.WaitOne(60000);
                return new Answer { Status = request.Status, Headers = request.Headers, Body = output.ToString(), Bytes = request.Bytes };
            }

            public string Login(string user, string passwordMd5)
            {
                // by name: Mono keeps one table of resolved references per assembly image, so this test assembly
                // must not resolve MinoLix in the site's domain (the test domain would then get the site's copy)
                Type centerType = Type.GetType("MinoLix.LoginLogic.LoginCenter, MinoLix", true);
                Type tokenType = Type.GetType("MinoLix.LoginLogic.Token, MinoLix", true);
                object center = Activator.CreateInstance(centerType);
                object token = Activator.CreateInstance(tokenType, user, passwordMd5, "127.0.0.1");
                tokenType.GetProperty("AppGuid").SetValue(token, Guid.NewGuid().ToString());
                bool ok = (bool)centerType.GetMethod("LoginFromContract").Invoke(center, new[] { token });
                return ok ? "logged in" : (string)centerType.GetProperty("errMsg").GetValue(center);
            }
        }

        [Serializable]
        public class Answer
        {
            public int Status;
            public string Headers;
            public string Body;
            public int Bytes;
        }

        class Request : SimpleWorkerRequest
        {
            public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
            public int Status;
            public string Headers = "";
            public int Bytes;

            public byte[] Body;

            public Request(string page, string query, TextWriter output) : base(page, query, output) { }

            public override string GetHttpVerbName() { return Body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return Body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return Body != null; }
            public override string GetKnownRequestHeader(int index)
            {
                if (Body != null && index == HeaderContentLength) return Body.Length.ToString();
                if (Body != null && index == HeaderContentType) return "text/xml; charset=utf-8";
                return base.GetKnownRequestHeader(index);
            }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
            public override void SendKnownResponseHeader(int index, string value) { Headers += GetKnownResponseHeaderName(index) + ": " + value + "\n"; }
            public override void SendUnknownResponseHeader(string name, string value) { Headers += name + ": " + value + "\n"; }
            public override void SendResponseFromMemory(byte[] data, int length) { Bytes += length; base.SendResponseFromMemory(data, length); }
            public override void EndOfRequest() { base.EndOfRequest(); Done.Set(); }
        }

        static readonly string SiteRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "068_MinoLix", "src"));

        /// <summary>One site domain for the tests of the class (Mono mixes up two domains loading the same bin).</summary>
        public class Site : IDisposable
        {
            readonly string temp = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            public readonly SiteHost Host;

            public Site()
            {
                string dir = SiteRoot + "/";
                AppDomainSetup setup = new AppDomainSetup();
                setup.ApplicationBase = dir;
                setup.ConfigurationFile = Path.Combine(dir, "Web.config");
                setup.PrivateBinPath = Path.Combine(dir, "bin");
                setup.PrivateBinPathProbe = "*";
                setup.DisallowCodeDownload = true;
                setup.ApplicationName = "site";
                setup.DynamicBase = temp;
                setup.CachePath = temp;
                AppDomain domain = AppDomain.CreateDomain("site", null, setup);
                domain.SetData(".appDomain", "*");
                domain.SetData(".appPath", dir);
                domain.SetData(".appVPath", "/");
                domain.SetData(".appId", "site");
                domain.SetData(".domainId", "site");
                domain.SetData(".hostingVirtualPath", "/");
                domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.CodeBase));
                domain.SetData("DataDirectory", Path.Combine(dir, "App_Data"));
                domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
                Host = (SiteHost)domain.CreateInstanceFromAndUnwrap(typeof(SiteHost).Assembly.Location, typeof(SiteHost).FullName);
            }

            public void Dispose()
            {
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
        }

        readonly Site site;

        public WebSiteTests(Site site)
        {
            this.site = site;
        }

        SiteHost Host()
        {
            return site.Host;
        }

        [Fact]
        public void LoginCheckCodeImageSetsTheCodeItDraws()
        {
            Answer answer = Host().Get("CheckCode.aspx", "");
            Assert.Equal(200, answer.Status);
            Assert.Contains("Content-Type: image/Gif", answer.Headers);
            Assert.Matches("Set-Cookie: CheckCode=[1-9A-Z]{5}", answer.Headers);
            Assert.True(answer.Bytes > 0);
        }

        [Fact]
        public void BizHandlerUrlRunsTheHandlerNamedByBizType()
        {
            // EMBizHandler.ashx (Web.config) -> FacadeHandler -> HandlerFactory -> BillTempletHandler; a detail row of a
            // template that was never stored cannot be deleted
            Answer answer = Host().Post("EMBizHandler.ashx", "bizType=BillTempletHandler",
                "<root><operatorType>deldetaildate</operatorType><AppGuidStore>none</AppGuidStore>"
                + "<DetailTableName>明细</DetailTableName><DetailIndex>0</DetailIndex></root>");
            Assert.Equal(200, answer.Status);
            Assert.Equal("删除失败！", answer.Body);
        }

        [Fact]
        public void WrongLoginEndsInTheDataAccessErrorWithoutSqlServer()
        {
            // the login form's path: the password is checked against popedom straight through the data access,
            // whose DBConfig.xml (the working folder's) names a SQL Server that does not run here
            string message = Host().Login("nobody", "");
            Assert.NotEqual("logged in", message);
            Assert.Contains("Snix_Connect", message);
        }
    }
}
