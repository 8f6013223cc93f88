using System.Data;
using System.Net;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    /// <summary>
    /// The contract-draft pages opened on the web site as the README starts it, and the caption rule the report grids
    /// share (TranslateDataSet).
    /// </summary>
    [Collection("web site")]
    public class DraftPageTests : SiteTest
    {
        public DraftPageTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void DraftPageWithoutItsOneTimeLinkGoesToTheErrorPage()
        {
            // EMFormatDraft: no DraftGUID is no valid user, so the item-part page of a layout cell sends the browser to ErrorMsg.aspx
            using (HttpWebResponse answer = site.Get("WebPage/FormatHTDraft/LayOutCellItemPart.aspx"))
                Assert.Equal("/WebPage/ErrorMsg.aspx", answer.ResponseUri.AbsolutePath);
        }

        [Fact]
        public void DraftPageWhoseOneTimeLinkCannotBeCheckedGoesToTheErrorPage()
        {
            // EMFormatDraft: the check of the link asks the application server, which is not running here; the failed
            // check rejects the request as a link found unknown does
            using (HttpWebResponse answer = site.Get("WebPage/FormatHTDraft/LayOutCellItemPart.aspx?DraftGUID=d1"))
                Assert.Equal("/WebPage/ErrorMsg.aspx", answer.ResponseUri.AbsolutePath);
        }

        [Fact]
        public void ReportCaptionsComeFromTheFirstMatchingFieldAndAnEmptySetChangesNothing()
        {
            DataSet report = new DataSet();
            DataTable t = report.Tables.Add("R");
            t.Columns.Add("Amount");
            t.Columns.Add("Note").Caption = "note";

            DataSet none = new DataSet();
            none.Tables.Add("L").Columns.Add("FieldName");
            none.Tables[0].Columns.Add("FieldCaption");
            TranslateDataSet.ModifyDataSetCaption_Language(report, none);
            Assert.Equal("Amount", t.Columns["Amount"].Caption);

            DataSet lang = none.Clone();
            lang.Tables[0].Rows.Add("Amount", "金额");
            lang.Tables[0].Rows.Add("Amount", "数额");
            TranslateDataSet.ModifyDataSetCaption_Language(report, lang);
            Assert.Equal("金额", t.Columns["Amount"].Caption);
            Assert.Equal("note", t.Columns["Note"].Caption);
        }
    }
}
