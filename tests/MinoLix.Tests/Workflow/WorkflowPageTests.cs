using System;
using System.Text;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Workflow
{
    /// <summary>
    /// Workflow pages and handlers opened on the web site as the README starts it (the web tests' host).
    /// </summary>
    [Collection("web site")]
    public class WorkflowPageTests : SiteTest
    {
        public WorkflowPageTests(WebSiteTests.Site site) : base(site)
        {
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
            string html = site.Open("WebPage/WorkFlow/MindTemplateMaintenance.aspx?XmlParam=" + Uri.EscapeDataString(xmlParam));
            Assert.Contains("意见维护模板", html);
            Assert.Matches("<input[^>]*id=\"hidUesrId\"[^>]*value=\"u7\"", html);
        }

        [Fact]
        public void ErrorHandlerSendsItsMessageToThePromptPageInTheNonSoaSetting()
        {
            // ContidionSoaWorkFlow: the workflow pages run in the non-SOA setting, whose messages go to PromptInfo.aspx
            string html = site.Open("ErrorHandler.ashx");
            Assert.Contains("action=\"/WorkFlow/PromptInfo.aspx\"", html);
            Assert.Contains("<div id=\"divPromptInfo\"></div>", html);
        }
    }
}
