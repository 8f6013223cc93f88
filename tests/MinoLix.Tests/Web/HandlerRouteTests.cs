using System.Collections.Generic;
using System.Net;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// The handlers reached by their own .ashx at the site root, on the web site as the README starts it.
    /// </summary>
    [Collection("web site")]
    public class HandlerRouteTests : SiteTest
    {
        public HandlerRouteTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void EveryHandlerAnswersFromItsAshx()
        {
            // asked with no parameters, each handler gives its own answer or its own error (no session, SQL Server or
            // application server here); a missing .ashx answers 404, a Class the site cannot load answers 500
            // "Type X not found." from SimpleWebHandlerParser, which also reports a directive it cannot parse
            string[] handlers = { "AdvSearchHandler", "AppendFileHandler", "ApplyBackHandler", "BillTempletHandler",
                "ConfigBtnTitlePageControlHandler", "ConfigButtonTitleHandler", "DControlHandler", "DataStatHamdler",
                "DetailDvindicationHandler", "EMAuditHandler", "EMBookSort", "EMPostHandler",
                "EMShortcutFunAndAddConfigHandler", "ExpSPHQHandler", "ExtendButtonHandler", "FeedBackHandler",
                "FunctionModuleDefFieldsHandler", "GlobalConfigurationHandler", "GridCalculateConfigHandler",
                "GridColumnCaptionConfigHandler", "GroupBoxHandler", "GroupCollectHandler", "HistoryVerHander",
                "ImportHistoryDataHandler", "JsonHandler", "ManageReportTempHandler", "RelatedRecordHandler",
                "MultiSearchFieldPanelConfigHandler", "PlanTaskCalculationHandler", "RandomChooseExpertHandler",
                "SecuritySignHandler", "TabPageConfigHandler", "TransferReadHandler", "UpdatePwdHandler",
                "UserAndRoleManagerHandler", "WebControlEMGridPager", "WorkFlowWatchHandler", "WorkSupplyHandler",
                "ZenvaLorHandler" };
            List<string> unreached = new List<string>();
            foreach (string handler in handlers)
                using (HttpWebResponse answer = site.Get(handler + ".ashx"))
                    if (answer.StatusCode == HttpStatusCode.NotFound
                        || WebSiteTests.Site.Text(answer).Contains("SimpleWebHandlerParser"))
                        unreached.Add(handler + " " + (int)answer.StatusCode);
            Assert.Empty(unreached);
        }
    }
}
