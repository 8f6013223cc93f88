using System;
using System.Net;
using MinoLix.Tests.Server;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Login
{
    /// <summary>
    /// The login page (Default.aspx, class _Default on EMContractSOABasePage) on the running web site.
    /// </summary>
    [Collection("web site")]
    public class LoginPageTests : SiteTest
    {
        public LoginPageTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void LoginPageTakesItsTitleAndHidesTheCheckCodeAsWebConfigSays()
        {
            string page = site.Open("Default.aspx");
            // CompanyTitle is empty, so the code's own default title; ShowCheckedCode is false, so no code row
            Assert.Matches("<title>\\s*示例办公平台\\s*</title>", page);
            Assert.Contains("id=\"txtUser\"", page);
            Assert.DoesNotContain("txtchecked", page);
        }

        // posts the login form as its button does; the page answers without redirecting when the login fails
        string Login(string user)
        {
            string page = site.PostBack("Default.aspx", "__EVENTTARGET=&__EVENTARGUMENT=&txtUser=" + user
                + "&txtpwdmd5=&sel_Ch=Chinese&sel_OpenPageMode=_self&sel_funTree=nav&sel_OpenFunMode=Tab&btn_Login="
                + Uri.EscapeDataString("登录"));
            Assert.DoesNotContain("转到主页失败", page);
            Assert.Contains("id=\"txtUser\"", page);
            return page;
        }

        [Fact]
        public void EmptyLoginStaysOnTheLoginPageWithTheLoginCentreMessage()
        {
            // no application server answers here: LoginFromContract fails, and the page alerts its errMsg
            Assert.Matches("^<script type='text/javascript'>alert\\('[^']+'\\)</script>", Login(""));
        }

        [Fact]
        public void LoginReachesTheApplicationServerWhoseLicenceCheckRefusesIt()
        {
            // the server on the port Web.config names (TcpPort 8090); it grants no licence seat, so the login's
            // before-check refuses the user before the password is looked at
            using (RunningServer.OnPort(8090))
                Assert.Contains("alert('对不起，用户登录已经超过最大授权数目", Login("admin"));
        }
    }
}
