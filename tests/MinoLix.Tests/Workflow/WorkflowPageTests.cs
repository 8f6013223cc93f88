using System;
using System.Net;
using System.Text;
using MinoLix.Tests.Server;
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

        // a workflow step's parameters as WFUrlParamTransition reads them (user u7, function 101, record k1), escaped for a URL
        static string WorkflowXmlParam()
        {
            string user = Base64("u7");
            return Uri.EscapeDataString(Base64("<root><UserID>" + user + "</UserID><GNID>" + Base64("101") + "</GNID><PKInfo>"
                + Base64("k1") + "</PKInfo><PrincipalID>" + user + "</PrincipalID><PostID>" + Base64("p1") + "</PostID></root>"));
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
        public void WorkflowPagesAndHandlersRunToTheServerOrTheDatabase()
        {
            // the step editor of a user whose language the config loader stored (Server/WorkFlowLanguage.xml) takes
            // its captions, then asks the server for the step
            site.Open("WorkFlow/WorkFlowConfig/LoadPage.aspx?userID=" + Uri.EscapeDataString(Base64("u7"))
                + "&lanType=" + Uri.EscapeDataString(Base64("Chinese")));
            Assert.Contains("workFlowConService_Proxy.ViewFlowStep",
                site.Open("WorkFlow/WorkFlowConfig/EditFlowStep.aspx?userID=u7&workFlowID=3&flowStepID=2", null, HttpStatusCode.InternalServerError));

            // the execute handler gets its parameters from XmlParam through SoaHttpHandlerFactory, then asks the state
            Assert.Contains("WorkFlowRemAssistant_Proxy.GetWorkFlowOperateState",
                site.Open("WorkFlowExecuteHandler.ashx?XmlParam=" + WorkflowXmlParam(), null, HttpStatusCode.InternalServerError));

            // the launch handler reads the data's approval records first
            Assert.Contains("WorkFlowAssistantDAO.RetrieveSimpleApproveRecord", site.Open("WorkFlowLaunchHandler.ashx?GNID=101&PKInfo="
                + Uri.EscapeDataString(Base64("k1")) + "&UserID=" + Uri.EscapeDataString(Base64("u7")) + "&PostID=&PrincipalID=&FirstUserID=",
                null, HttpStatusCode.InternalServerError));

            // the module's workflow settings page reads the session first
            Assert.Contains("EMSessionPage.ObtainEMSession", site.Open("AlviNo/OtherModule/ConfigFunctionModuleAttribute/DetailConfig.aspx",
                null, HttpStatusCode.InternalServerError));

            // the pages the handlers transfer to, opened without their context, log the lack and show their form
            Assert.Matches("<input[^>]*id=\"HidAppType\"[^>]*value=\"审批\"", site.Open("WorkFlow/WorkFlow/OperateWorkFlow.aspx"));
            Assert.Contains("审批人选择下一步提交方式", site.Open("WorkFlow/WorkFlow/FreeWorkFlowTrans.aspx"));
            Assert.Contains("id=\"BtnStartFixWf\"", site.Open("WorkFlow/WorkFlow/ChooseWorkFlowType.aspx"));
            Assert.Contains("id=\"WorkFlowResultDiv\"", site.Open("WorkFlow/WorkFlow/WorkFlowResult.aspx"));
        }

        [Fact]
        public void WorkflowHandlersRoutedThroughTheFactoryTakeTheirParametersFromXmlParam()
        {
            // SoaHttpHandlerFactory fills Context.Items from XmlParam before the handler (or the page it transfers to) reads it
            string xmlParam = WorkflowXmlParam();
            Assert.Matches("<input[^>]*id=\"SourceIDHid\"[^>]*value=\"k1\"", site.Open("WorkFlowHistoryHandler.ashx?XmlParam=" + xmlParam));
            Assert.Contains("WorkFlowRemEngine_Proxy.DeleteAppMoot",
                site.Open("DelAppMootHandler.ashx?XmlParam=" + xmlParam, "r1", HttpStatusCode.InternalServerError));
            Assert.Contains("WorkFlowRemEngine_Proxy.AddExpertMindRec", site.Open("ChooseExpertMindEmpHandler.ashx?XmlParam=" + xmlParam,
                "<R><UserIdList>u8</UserIdList><TimeSpan>2</TimeSpan></R>", HttpStatusCode.InternalServerError));
            Assert.Contains("WorkFlowRemAssistant_Proxy.GetWorkFlowOperateState", site.Open("RemindDeleteHandler.ashx?mainName=insertAlert&XmlParam="
                + xmlParam, null, HttpStatusCode.InternalServerError));
        }

        [Fact]
        public void ApprovalResultAndMindTemplatePagesRunTheHandlerOfThePostedButton()
        {
            // the approval page's submit-as-free-workflow button first turns the record's flow into a free one: the
            // DAO's update, with no database here (Page_Load alone logs what fails and answers 200)
            Assert.Contains("WorkFlowAssistantDAO.ModifyAppWFType", site.PostBack("WorkFlow/WorkFlow/OperateWorkFlow.aspx",
                "btnSubmitFreeWF=x", HttpStatusCode.InternalServerError));

            // the result page's server button of resume-workflow reads the next node's people and opens their chooser
            Assert.Contains("ChooseEmpForFixWF('", site.PostBack("WorkFlow/WorkFlow/WorkFlowResult.aspx", "__EVENTTARGET=SrvbtnResumeWF&__EVENTARGUMENT="
                + "&HidNextNodeEmpInfo=" + Uri.EscapeDataString("<Root><IsPositionApp>false</IsPositionApp></Root>"), HttpStatusCode.OK));

            // the mind template's save asks the application server (on the port Web.config names) to add the template;
            // its store fails without the database, and the page answers with its failure script
            using (RunningServer.OnPort(8090))
                Assert.Contains("SaveMindfailedHandle();", site.PostBack("WebPage/WorkFlow/MindTemplateMaintenance.aspx",
                    "hidOperateSign=add&txtMindType=t&ValueHidd=m&btnSaveMind=x", HttpStatusCode.OK));
        }

        [Fact]
        public void ExpertMindPageAlertsTheServersErrorAndHidesItsDialogWhenTheMindsCannotBeRead()
        {
            // the page takes the captions of its user's language (stored by the config loader), then asks the application
            // server (on the port Web.config names) for the experts' minds; the read fails without the database, and the
            // page shows the server's message and hides its dialog
            site.Open("WorkFlow/WorkFlowConfig/LoadPage.aspx?userID=" + Uri.EscapeDataString(Base64("u7"))
                + "&lanType=" + Uri.EscapeDataString(Base64("Chinese")));
            string xmlParam = Uri.EscapeDataString(Base64("<root><UserId>" + Base64("u7") + "</UserId><GNID>" + Base64("101")
                + "</GNID><PKInfo>" + Base64("k1") + "</PKInfo></root>"));
            using (RunningServer.OnPort(8090))
                Assert.Contains("<script>alert(\"系统运行出错，请联系系统管理员！\");window.parent.HideYM();</script>",
                    site.Open("WorkFlow/WorkFlow/ChooseExpertMindMember.aspx?XmlParam=" + xmlParam));
        }

        [Theory]
        // the abnormal-approval page of a logged-in user, opened with its GUID
        [InlineData("ContractSoftWare/WorkFlow/ExceptionSPHQOperator.aspx?exceMode=add&sourceID=k1&GNID=101&GUID=g1", null)]
        // the abnormal-approval page's deletion of the flow's steps, posted with the page's GUID
        [InlineData("ExpSPHQHandler.ashx", "<root><funCode>101</funCode><sourceID>k1</sourceID><ExecMode>deleteExceptionSPHQ</ExecMode>"
            + "<GUID>g1</GUID></root>")]
        // the download of an expert's attachment, posted with the page's GUID
        [InlineData("PublicEventHandler.ashx", "<root><operateType>DownloadAnnex</operateType><recordId>r1</recordId><GUID>g1</GUID></root>")]
        // the workflow settings' copy of a flow, and its search of the flows, posted with the page's GUID
        [InlineData("WorkFlowConHandler.ashx", "<root><funName>CopyWorkFlow</funName><workFlowID>3</workFlowID><GUID>g1</GUID></root>")]
        [InlineData("WorkFlowConHandler.ashx", "<root><funName>SearchWorkFlow</funName><type>all</type><GUID>g1</GUID></root>")]
        public void WorkflowPagesAndHandlersReadTheSessionOfTheirGuidBeforeTheFlow(string path, string body)
        {
            // the session is read from the application server (not running here) before anything is asked of the flow
            string text = site.Open(path, body, HttpStatusCode.InternalServerError);
            Assert.Contains("EMLoaderGUID.LoadGUID", text);
            Assert.Contains("GeneralService_Proxy.ReadEMSessionXML", text);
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
