using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    /// <summary>
    /// The bookmark-template handler (BookmarkHandler.ashx) on the web site as the README starts it.
    /// </summary>
    [Collection("web site")]
    public class BookmarkHandlerTests : SiteTest
    {
        public BookmarkHandlerTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void ChoosingATemplateAnswersErrorWithTheReasonWhenTheDatabaseCannotStoreIt()
        {
            // BookmarkHandler -> BMTemplateBLL.ChooseTemplate -> BMTemplateDAL: the delete/insert of EMBMTemplateChosen
            // fails without SQL Server, and the handler answers "ERROR" followed by the exception text
            string text = site.Open("BookmarkHandler.ashx?ExecMode=ChooseTemplate&TemplateID=t1&SourceID=s1&GNID=7");
            Assert.StartsWith("ERROR", text);
            Assert.Contains("Exception", text);
        }

        [Fact]
        public void SavingTheFilledTemplateToAFieldAnswersErrorWhenTheTemplateCannotBeFilled()
        {
            // BookmarkHandler -> EmBookMarkBiz.GetFilledFile: the template's bookmarks cannot be read without SQL Server,
            // and the handler answers "ERROR" followed by the exception text, so the page can tell the save failed
            string text = site.Open("BookmarkHandler.ashx?ExecMode=SaveToField&TemplateID=t1&SourceID=s1&GNID=7&UserID=u1&ImgFieldName=f1");
            Assert.StartsWith("ERROR", text);
        }
    }
}
