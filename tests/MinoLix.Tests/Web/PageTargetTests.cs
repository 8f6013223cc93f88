using System;
using System.Net;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// Pages the code reaches by a path relative to the page it runs in, reached as that code reaches them.
    /// </summary>
    [Collection("web site")]
    public class PageTargetTests : SiteTest
    {
        public PageTargetTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void FreeWorkFlowTransSubmitTransfersToChooseFreeWorkFlowEmpInItsFolder()
        {
            // the submit button's handler: Server.Transfer("ChooseFreeWorkFlowEmp.aspx?appType=审批"), which resolves in
            // WorkFlow/WorkFlow/; the handler's catch swallows a "file not found", and the page answers with itself.
            // Without a workflow's context the target's load fails and sends its error to the prompt page.
            string path = "WorkFlow/WorkFlow/FreeWorkFlowTrans.aspx";
            string body = "__VIEWSTATE=" + Uri.EscapeDataString(site.ViewState(path)) + "&BtnSubmitApp=x";
            using (HttpWebResponse answer = site.Send(path, body, "application/x-www-form-urlencoded", true))
                Assert.Contains("at WebPage_WorkFlow_ChooseFreeWorkFlowEmp.Page_Load", WebSiteTests.Site.Text(answer));
        }
    }
}
