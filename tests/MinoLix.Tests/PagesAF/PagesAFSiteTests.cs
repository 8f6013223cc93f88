using System.Net;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.PagesAF
{
    /// <summary>
    /// Pages A-F opened on the web site as the README starts it (the web tests' host, one site at a time).
    /// </summary>
    [Collection("web site")]
    public class PagesAFSiteTests : SiteTest
    {
        public PagesAFSiteTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void WorkFlowExceptionLoadPageKeepsTheQueryInItsHiddenFields()
        {
            string html = site.Open("WorkFlow/ExceptionSPHQOperate/LoadPage.aspx?GNID=12&exceMode=reject&sourceID=S-7&UserID=u9");
            Assert.Matches("<input[^>]*id=\"HidGnid\"[^>]*value=\"12\"", html);
            Assert.Matches("<input[^>]*id=\"HidType\"[^>]*value=\"reject\"", html);
            Assert.Matches("<input[^>]*id=\"HidKeyValue\"[^>]*value=\"S-7\"", html);
            Assert.Matches("<input[^>]*id=\"HidUserID\"[^>]*value=\"u9\"", html);
        }

        [Fact]
        public void ErrorInfoShowsTheDecodedMessageAsText()
        {
            // errorInfo is URL-decoded once more by the page, then written as text (HTML-encoded)
            string html = site.Open("ErrorInfo.aspx?errorInfo=" + WebUtility.UrlEncode(WebUtility.UrlEncode("无权限 <b>")));
            Assert.Contains("<div id=\"divInfo\">无权限 &lt;b&gt;</div>", html);
        }

        [Fact]
        public void AboutPageWithoutTheServicesAssemblyShowsNoVersion()
        {
            string html = site.Open("WebPage/Main/AboutSoftPage.aspx");
            Assert.Contains("<div id=\"div_Title\">示例管理软件系列之 协同合同管理平台 CMExpert </div>", html);
            Assert.Contains("<div id=\"div_email\">Mail:info@vendor.example</div>", html);
        }
    }
}
