using System.IO;
using System.Net;
using System.Text;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.PagesMisc
{
    /// <summary>
    /// Plan tasks, messages, business replies, the to-do list and its SOA service, and other session pages, opened
    /// on the web site as the README starts it: no application server (Web.config's 127.0.0.1:8090) and no SQL
    /// Server answer there, so each goes as far as its first call to one of them and answers that call's error.
    /// </summary>
    [Collection("web site")]
    public class PagesMiscTests : SiteTest
    {
        public PagesMiscTests(WebSiteTests.Site site) : base(site)
        {
        }

        // a session page reads its session through the application server first (EMSessionPage.Page_Load)
        void OpensToItsSessionRead(string path, string pageClass)
        {
            string page = site.Open(path, null, HttpStatusCode.InternalServerError);
            Assert.Contains("<h1>System.Net.Sockets.SocketException</h1>", page);
            Assert.Contains("at EMSessionPage.Page_Load", page);
            Assert.Contains("at " + pageClass + ".Page_Load", page);
        }

        // a SOAP call as a WCF client makes it to a service of SVC/
        string Soap(string service, string contract, string operation, string arguments)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(site.Url + "SVC/" + service);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + contract + "/" + operation + "\"";
            byte[] body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><"
                + operation + " xmlns=\"http://tempuri.org/\">" + arguments + "</" + operation + "></s:Body></s:Envelope>");
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            try
            {
                using (HttpWebResponse answer = (HttpWebResponse)request.GetResponse()) return WebSiteTests.Site.Text(answer);
            }
            catch (WebException e)
            {
                if (e.Response == null) throw;
                using (HttpWebResponse answer = (HttpWebResponse)e.Response) return WebSiteTests.Site.Text(answer);
            }
        }

        [Fact]
        public void PlanTasksReachTheirPlanConfigurationAndCalendar()
        {
            // EMBizHandler.ashx -> PlanTaskCalculationHandler -> PlanTaskCalculator: the calculator's failure comes back
            // as the handler's "ERROR" text
            Assert.StartsWith("ERRORSnix_Connect", site.Open("EMBizHandler.ashx?bizType=PlanTaskCalculationHandler",
                "<root><FunCode>7</FunCode></root>", HttpStatusCode.OK));
            // the Gantt client's service: its DAO reads the non-working days when it is made
            string fault = Soap("ProjectNodePlanService.svc", "IProjectNodePlanService", "IsConfiged", "<gnid>7</gnid>");
            Assert.Contains("<faultstring xml:lang=\"\">Snix_Connect", fault);
            Assert.Contains("at ProjectNodePlanDAO..ctor", fault);
            OpensToItsSessionRead("WebPage/ProjectTree/ProjectTree.aspx", "WebPage_ProjectTree_ProjectTree");
        }

        [Fact]
        public void MessageBoxAsksTheDataAccessForTheUsersNewMessages()
        {
            string page = site.Open("PublicHandler.ashx", "<root><ExecMode>SelectNewMessage</ExecMode><UserCode>u1</UserCode></root>",
                HttpStatusCode.InternalServerError);
            Assert.Contains("Snix_Connect", page);
            Assert.Contains("at MessagesDAL.GetNewMessages", page);
        }

        [Fact]
        public void BusinessReplyPagesReachTheReplyData()
        {
            OpensToItsSessionRead("WebPage/BizRevert/BizRevertPage.aspx?funId=5&sourceId=UzE=",
                "ContractSoftWare.BizRevert.WebPage_BizRevert_BizRevertPage");
        }

        [Theory]
        // the reply handler's submit, confirm and download, posted with the page's GUID: the user of its session (read
        // from the application server, not running here) is asked before the reply data
        [InlineData("<root><ExecMode>RevertsubmitData</ExecMode><FunId>5</FunId><SourceId>S1</SourceId><revertMan>u1</revertMan>"
            + "<revertSay>ok</revertSay><fileGuid></fileGuid><docName></docName><GUID>g1</GUID></root>")]
        [InlineData("<root><ExecMode>RevertFlag</ExecMode><FunId>5</FunId><SourceId>S1</SourceId><revertMan>u1</revertMan><GUID>g1</GUID></root>")]
        [InlineData("<root><ExecMode>downField</ExecMode><FunId>5</FunId><SourceId>S1</SourceId><revertMan>u1</revertMan><GUID>g1</GUID></root>")]
        public void BusinessReplyHandlerTakesTheUserFromTheSessionOfThePagesGuid(string body)
        {
            string text = site.Open("EMBizRevertHandle.ashx", body, HttpStatusCode.InternalServerError);
            Assert.Contains("EMLoaderGUID.LoadGUID", text);
            Assert.Contains("GeneralService_Proxy.ReadEMSessionXML", text);
            Assert.DoesNotContain("BusinessRevertDal", text);
        }

        [Fact]
        public void BusinessReplyDownloadPageTakesTheUserFromTheSessionOfItsGuid()
        {
            // the session of the GUID (read from the application server, not running here) is asked before the reply data
            string text = site.Open("WebPage/BizRevert/downLoadFieldPage.aspx?FunId=5&SourceId=S1&revertMan=u1&GUID=g1", null,
                HttpStatusCode.InternalServerError);
            Assert.Contains("EMLoaderGUID.LoadGUID", text);
            Assert.Contains("GeneralService_Proxy.ReadEMSessionXML", text);
            Assert.DoesNotContain("BusinessRevertDal", text);
        }

        [Theory]
        [InlineData("ContractSoftWare/OtherModule/On_LineEmployee/On_LineEmployee.aspx", "ContractSoftWare_OtherModule_On_LineEmployee_On_LineEmployee")]
        [InlineData("EMSoft/DataController/GuanLianGongNong_NewRelation.aspx", "EMSoft_DataController_GuanLianGongNong_NewRelation")]
        [InlineData("WebPage/ConfigFunctionModuleDefaultField/DetailConfig.aspx", "WebPage_ConfigFunctionModuleDefaultField_DetailConfig")]
        [InlineData("WebPage/ConfigFunctionModuleDefaultField/FunctionModuleShowPage.aspx", "WebPage_ConfigFunctionModuleDefaultField_FunctionModuleShowPage")]
        [InlineData("WebPage/DataStatisticor/FlashSearchCondition.aspx?ProjectID=3", "WebPage_DataStatisticor_FlashSearchCondition")]
        [InlineData("WebPage/WorkSupply/WorkDetail.aspx", "WebPage_WorkSupply_WorkDetail")]
        public void SessionPageOpensToItsSessionRead(string path, string pageClass)
        {
            OpensToItsSessionRead(path, pageClass);
        }

        [Fact]
        public void ToDoListPageLooksUpTheUserOfItsLoginName()
        {
            Assert.Contains("at MinoLix.ToDoList.Bravolor.RemindBLL.GetUserId", site.Open("ToDoListPage.aspx", null,
                HttpStatusCode.InternalServerError));
        }

        [Theory]
        // the to-do list of a login name (RemindBLL) reaches the data access
        [InlineData("GetWaitProcessList", "<loginName>zs</loginName><count>5</count>", "Snix_Connect")]
        // an employee without a name is refused before any data is asked
        [InlineData("OAEmployeeOperat", "<operatType>add</operatType><xml>&lt;Employee&gt;&lt;登录名&gt;zs&lt;/登录名&gt;&lt;/Employee&gt;</xml>",
            "姓名不能为空！")]
        public void SoaServiceAnswersTheOutsideSystemsCall(string operation, string arguments, string fault)
        {
            Assert.Contains("<faultstring xml:lang=\"\">" + fault, Soap("SOAService.svc", "ISOAService", operation, arguments));
        }
    }
}
