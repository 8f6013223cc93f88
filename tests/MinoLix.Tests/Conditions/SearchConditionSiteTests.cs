using System.Net;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Conditions
{
    /// <summary>
    /// The search-condition handlers on the web site as the README starts it (no application server behind it): each
    /// builds its XmlCondition and takes it to the server, whose call fails to connect.
    /// </summary>
    [Collection("web site")]
    public class SearchConditionSiteTests : SiteTest
    {
        public SearchConditionSiteTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Theory]
        // the after-condition of a changed approval (NOT IN the current positions, 在职标志 = 1) is saved on the server
        [InlineData("PublicEventHandler.ashx", "<root><operateType>ApplyChangeSetAfterCondition</operateType><CurrentApproveUserID>u1</CurrentApproveUserID>"
            + "<CurrentApprovePositionID>P1</CurrentApprovePositionID><PreStepApproveUser>u2,u3</PreStepApproveUser><Principle>u4</Principle></root>",
            "CommonModelRem_Proxy.SaveXmlConditionToDB")]
        // the members of the chosen department (部门编号 IN the value) are asked of the server
        [InlineData("chooseMultiMemberV2.ashx", "<root><main>KeyFieldVal,D1</main><selectmode>department</selectmode></root>",
            "CommonModelRem_Proxy.GetDSByXmlCondition")]
        // the employee search for the user or the person in charge becomes a search GUID after the old one is read
        [InlineData("AssistanceHandler.ashx", "<root><operatorWay>GetCiteEmpConditionGUID</operatorWay><UserID>u1</UserID><GUID>g1</GUID>"
            + "<ZRRID>u2</ZRRID></root>", "Assistance.GetCiteEmpConditionGUID")]
        public void HandlerTakesItsBuiltConditionToTheServer(string path, string body, string call)
        {
            using (HttpWebResponse answer = site.Send(path, body))
            {
                string text = WebSiteTests.Site.Text(answer);
                Assert.Contains("Connection refused", text);
                Assert.Contains(call, text);
            }
        }

        [Fact]
        public void AdvancedSearchHandlerTakesTheUserFromTheSessionOfThePagesGuid()
        {
            // the order conditions kept for the user of the page's session (read from the application server, not
            // running here) before the grid's store is asked
            string text = site.Open("AdvSearchHandler.ashx", "<root><FunId>101</FunId><OldGuid>g1</OldGuid>"
                + "<SchemeVindMode>GetOrderXml</SchemeVindMode></root>", HttpStatusCode.InternalServerError);
            Assert.Contains("EMLoaderGUID.LoadGUID", text);
            Assert.Contains("GeneralService_Proxy.ReadEMSessionXML", text);
        }

        [Fact]
        public void MemberChooserLogsItsServerErrorAndShowsItsForm()
        {
            // its load catches the failed server call and logs it; the chooser's form and condition captions stand
            string text = site.Open("ChooseMutliMember.aspx");
            Assert.Contains("id=\"HidMainCondition\"", text);
            Assert.Contains("var r_272=\"等于\"", text);
        }
    }
}
