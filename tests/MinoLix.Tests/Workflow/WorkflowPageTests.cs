using System;
using System.Net;
using System.Text;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Workflow
{
    /// <summary>
    /// Workflow pages and handlers opened on the web site as the README starts it (the web tests' host).
    /// </summary>
    [Collection("web site")]
    public class WorkflowPageTests
    {
        readonly WebSiteTests.Site site;

        public WorkflowPageTests(WebSiteTests.Site site)
        {
            this.site = site;
        }

        static string Open(WebSiteTests.Site site, string path)
        {
            using (HttpWebResponse answer = site.Get(path))
            {
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                return WebSiteTests.Site.Text(answer);
            }
        }

        static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        [Fact]
        public void MindTemplatePageTakesTheUserFromItsXmlParam()
        {
            // EMSOABasePage decodes XmlParam (Base64 of XML whose values are Base64 again); the page keeps the user
            string xmlParam = Base64("<root><UserID>" + Base64("u7") + "</UserID></root>");
            string html = Open(site, "WebPage/WorkFlow/MindTemplateMaintenance.aspx?XmlParam=" + Uri.EscapeDataString(xmlParam));
            Assert.Contains("意见维护模板", html);
            Assert.Matches("<input[^>]*id=\"hidUesrId\"[^>]*value=\"u7\"", html);
        }

        [Fact]
        public void ErrorHandlerSendsItsMessageToThePromptPageInTheNonSoaSetting()
        {
            // ContidionSoaWorkFlow: the workflow pages run in the non-SOA setting, whose messages go to PromptInfo.aspx
            string html = Open(site, "ErrorHandler.ashx");
            Assert.Contains("action=\"/WorkFlow/PromptInfo.aspx\"", html);
            Assert.Contains("<div id=\"divPromptInfo\"></div>", html);
        }
    }
}
