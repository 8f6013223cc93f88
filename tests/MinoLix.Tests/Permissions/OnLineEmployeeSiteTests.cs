using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>The on-line users handler of the user management pages, asked on the running site.</summary>
    [Collection("web site")]
    public class OnLineEmployeeSiteTests : SiteTest
    {
        public OnLineEmployeeSiteTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Theory]
        // taking a user offline goes to the application server; when that fails the handler answers with the failure
        // (the site's server is not started here) instead of its "1"
        [InlineData("unLine", false)]
        // an operation it does not know is answered with "1" and reaches no server
        [InlineData("other", true)]
        public void HandlerAnswersOneOrTheFailureOfTheServerCall(string operatorType, bool done)
        {
            string text = site.Open("OnLineEmployeeHandle.ashx",
                "<root><operatorType>" + operatorType + "</operatorType><userID>u1</userID></root>");
            Assert.Equal(done, text == "1");
            Assert.NotEqual("", text);
        }
    }
}
