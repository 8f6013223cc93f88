using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.PagesGR
{
    /// <summary>Pages G-R opened on the running site (the web tests' own host, started for this class).</summary>
    [Collection("web site")]
    public class PagesGRTests : SiteTest
    {
        public PagesGRTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void OfficeCompareTitleNamesTheSavedVersionAndItsDecodedUser()
        {
            // HistoryComPares.aspx.cs: the title gets the save time as given and the user decoded from Base64
            Assert.Contains("与文档对比--版本保存时间：2020-01-02--版本保存人：张三",
                site.Open("WebPage/Office/OfficeWordcComPares.aspx?sj=2020-01-02&user=5byg5LiJ"));
        }

        [Fact]
        public void MessagePageSetsThePromptHeightWithoutAPrompt()
        {
            string page = site.Open("MessageInfo.aspx");
            Assert.Contains("prilelor--提示信息", page);
            Assert.Contains("<div id=\"divPromptInfo\" style=\"height:525px;\"></div>", page);
        }
    }
}
