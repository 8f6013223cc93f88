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
            Assert.Contains("at WebPage_WorkFlow_ChooseFreeWorkFlowEmp.Page_Load",
                site.PostBack("WorkFlow/WorkFlow/FreeWorkFlowTrans.aspx", "BtnSubmitApp=x"));
        }
    }
}
