using System;
using System.Net;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// The handlers of the import, export, return-date, hand-over and chart pages, bound in their markup. Only the
    /// hand-over grid is reachable here: the other pages (EMSessionPage, and the charts on EMSessionNotCheckUserPage) stop
    /// at the session read, which asks the application server before any handler runs.
    /// </summary>
    [Collection("web site")]
    public class ImportPageBindingTests : SiteTest
    {
        public ImportPageBindingTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void HandOverGridPagerRunsItsPageIndexChangingHandler()
        {
            // a pager click (GridView1, Page$2) on the post back of the hand-over log; the handler rebinds the grid,
            // asking the application server for the hand-over record
            string path = "WebPage/BatchRemove/HandOverIfrGrid.aspx";
            string body = "__VIEWSTATE=" + Uri.EscapeDataString(site.ViewState(path))
                + "&__EVENTTARGET=GridView1&__EVENTARGUMENT=" + Uri.EscapeDataString("Page$2");
            using (HttpWebResponse answer = site.Send(path + "?Id=3", body, "application/x-www-form-urlencoded", true))
            {
                Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
                string page = WebSiteTests.Site.Text(answer);
                Assert.Contains("at WebPage_BatchRemove_HandOverIfrGrid.GridView1_PageIndexChanging", page);
                Assert.Contains("BatchOperateServerService_Proxy.GetHandOverXml", page);
            }
        }
    }
}
