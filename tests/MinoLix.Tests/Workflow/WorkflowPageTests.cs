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

        // a page or handler that runs to the application server or the database, neither of which runs for the web tests
        static string Fails(WebSiteTests.Site site, string path)
        {
            using (HttpWebResponse answer = site.Get(path))
            {
                Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
                return WebSiteTests.Site.Text(answer);
            }
        }

        [Fact]
        public void WorkflowPagesAndHandlersRunToTheServerOrTheDatabase()
        {
            // the step editor of a user whose language the config loader stored (Server/WorkFlowLanguage.xml) takes
            // its captions, then asks the server for the step
            Open(site, "WorkFlow/WorkFlowConfig/LoadPage.aspx?userID=" + Uri.EscapeDataString(Base64("u7"))
                + "&lanType=" + Uri.EscapeDataString(Base64("Chinese")));
            Assert.Contains("workFlowConService_Proxy.ViewFlowStep",
                Fails(site, "WorkFlow/WorkFlowConfig/EditFlowStep.aspx?userID=u7&workFlowID=3&flowStepID=2"));

            // the execute handler gets its parameters from XmlParam through SoaHttpHandlerFactory, then asks the state
            string user = Base64("u7");
            string xmlParam = Base64("<root><UserID>" + user + "</UserID><GNID>" + Base64("101") + "</GNID><PKInfo>"
                + Base64("k1") + "</PKInfo><PrincipalID>" + user + "</PrincipalID><PostID>" + Base64("p1") + "</PostID></root>");
            Assert.Contains("WorkFlowRemAssistant_Proxy.GetWorkFlowOperateState",
                Fails(site, "WorkFlowExecuteHandler.ashx?XmlParam=" + Uri.EscapeDataString(xmlParam)));

            // the launch handler reads the data's approval records first
            Assert.Contains("WorkFlowAssistantDAO.RetrieveSimpleApproveRecord", Fails(site, "WorkFlowLaunchHandler.ashx?GNID=101&PKInfo="
                + Uri.EscapeDataString(Base64("k1")) + "&UserID=" + Uri.EscapeDataString(user) + "&PostID=&PrincipalID=&FirstUserID="));

            // the module's workflow settings page reads the session first
            Assert.Contains("EMSessionPage.ObtainEMSession", Fails(site, "AlviNo/OtherModule/ConfigFunctionModuleAttribute/DetailConfig.aspx"));

            // the pages the handlers transfer to, opened without their context, log the lack and show their form
            Assert.Matches("<input[^>]*id=\"HidAppType\"[^>]*value=\"审批\"", Open(site, "WorkFlow/WorkFlow/OperateWorkFlow.aspx"));
            Assert.Contains("审批人选择下一步提交方式", Open(site, "WorkFlow/WorkFlow/FreeWorkFlowTrans.aspx"));
            Assert.Contains("id=\"BtnStartFixWf\"", Open(site, "WorkFlow/WorkFlow/ChooseWorkFlowType.aspx"));
            Assert.Contains("id=\"WorkFlowResultDiv\"", Open(site, "WorkFlow/WorkFlow/WorkFlowResult.aspx"));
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
