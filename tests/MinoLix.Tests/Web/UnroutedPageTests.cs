using System.Net;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// Session pages whose markup came in after their code-behinds, opened at the paths their class names spell: with
    /// no application server here each reaches its own load, where the session read fails.
    /// </summary>
    [Collection("web site")]
    public class UnroutedPageTests : SiteTest
    {
        public UnroutedPageTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Theory]
        [InlineData("ContractSoftWare/OtherModule/UserManager/PopedomShowPage.aspx", "ContractSoftWare_OtherModule_UserManager_PopedomShowPage")]
        [InlineData("AlviNo/OtherModule/BussinessCooperation/OtherCooperation/FeedBack/EditFeedBackPage.aspx",
            "EM.Member.memberservice.feedback.AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_EditFeedBackPage")]
        [InlineData("AlviNo/OtherModule/BussinessCooperation/OtherCooperation/FeedBack/FeedBackPage.aspx",
            "EM.Member.memberservice.feedback.AlviNo_OtherModule_BussinessCooperation_OtherCooperation_FeedBack_FeedBackPage")]
        [InlineData("AlviNo/OtherModule/ConfigFunctionModuleAttribute/ConfigFunctionModuleAttributeOperator.aspx",
            "EM.Option.FunctionModuleManage.AlviNo_OtherModule_ConfigFunctionModuleAttribute_ConfigFunctionModuleAttributeOperator")]
        [InlineData("EMSoft/OtherModule/OutPutReport/OutPutReportOperator.aspx", "EMSoft_OtherModule_OutPutReport_OutPutReportOperator")]
        [InlineData("EMSoft/popedom/IndividualityConfiguration/Default.aspx", "EMSoft_popedom_IndividualityConfiguration_Default")]
        [InlineData("WebPage/OutPutReport/Telbevik.aspx", "WebPage_OutPutReport_Telbevik")]
        public void PageOpensToItsOwnLoad(string path, string pageClass)
        {
            // the page's load calls EMSessionPage's, which asks the application server for the session
            string page = site.Open(path, null, HttpStatusCode.InternalServerError);
            Assert.Contains("<h1>System.Net.Sockets.SocketException</h1>", page);
            Assert.Contains("at EMSessionPage.Page_Load", page);
            Assert.Contains("at " + pageClass + ".Page_Load", page);
        }
    }
}
